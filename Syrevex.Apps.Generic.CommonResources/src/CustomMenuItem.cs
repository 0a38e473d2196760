using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Menu item that carries an integer parameter (a view number or position) to its click handler.
    /// </summary>
    public class CustomMenuItem : MenuItem
    {
        public CustomMenuItem(int parameter, RoutedEventHandler click)
        {
            Parameter = parameter;
            Click += click;
        }

        public int Parameter { get; private set; }
    }
}

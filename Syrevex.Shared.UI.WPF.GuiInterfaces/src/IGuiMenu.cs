/*
 * A menu is at once a button and a control container. It has a button-type string, an integer
 * SelectedItem that can be set or bound, a bindable item source, and opening and closing events.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void MenuEvent(object sender, RoutedEventArgs e);

    public interface IGuiMenu : IGuiControl, IGuiControlContainer, IGuiButton
    {
        String ButtonType { get; set; }

        int SelectedItem { get; set; }
        void BindSelectedItem(object source, string path);

        void BindItemSource(object source, String path);

        event MenuEvent MenuOpening;

        event MenuEvent MenuClosing;
    }
}

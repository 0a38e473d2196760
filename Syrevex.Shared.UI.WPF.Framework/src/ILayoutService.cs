/*
 * Gives the startup URI and main window for an application layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework 
{
    public interface ILayoutService 
    {
        Uri StartupUri { get; }
        Window MainWindow { get; }
    }
}

/*
 * Write-only hook for placing a UIElement as the main window's content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework {
    public interface IMainWindow {
        UIElement Content { set; }
    }
}

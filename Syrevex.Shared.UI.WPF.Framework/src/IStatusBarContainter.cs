/*
 * Write-only slot through which a StatusBar is passed to its container.
 */
using System.Windows.Controls.Primitives;

namespace Syrevex.Shared.UI.WPF.Framework {
    public interface IStatusBarContainter {
        StatusBar StatusBar { set; }
    }
}

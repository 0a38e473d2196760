/*
 * Write-only settings for a dock area's location, width, height and splitter orientation.
 */
using System.Windows.Controls;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework 
{
    public interface IDockArea 
    {
        int AreaLocation { set; }
        int Width { set; }
        int Height { set; }
        Orientation SplitterOrientation { set; }
    }
}

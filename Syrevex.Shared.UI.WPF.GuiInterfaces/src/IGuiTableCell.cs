/*
 * Table cell that stores its value, its own row and column numbers, an edit flag and font
 * settings. Foreground and Background are each paired with a separate Use flag.
 */
using System;
using System.Windows.Media;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTableCell
    {
        Object Value { get; set; }

        int Row { get; set; }

        int Column { get; set; }

        bool AllowEdit { get; set; }

        Color Foreground { get; set; }

        bool UseForeground { get; set; }

        Color Background { get; set; }

        bool UseBackground { get; set; }

        FontFamily FontFamily { get; set; }

        double FontSize { get; set; }

        FontWeight FontWeight { get; set; }

        FontStyle FontStyle { get; set; }
    }
}

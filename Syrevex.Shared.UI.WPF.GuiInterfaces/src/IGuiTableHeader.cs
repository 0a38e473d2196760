/*
 * Column header with a label, a width stored as a double, and its own font family, size, weight
 * and style.
 */
using System;
using System.Windows.Media;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTableHeader
    {
        String Label { get; set; }

        double ColumnWidth { get; set; }

        FontFamily FontFamily { get; set; }

        double FontSize { get; set; }

        FontWeight FontWeight { get; set; }

        FontStyle FontStyle { get; set; }

    }
}

/*
 * Holds one table cell's value, its position and how it is drawn.
 */
using System.Windows;
using System.Windows.Media;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using FontFamily = System.Windows.Media.FontFamily;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// One cell of a table shown by a DataGridProxy. Fonts start as the system message font.
    /// </summary>
    sealed class DataGridCell : IGuiTableCell
    {
        /// <summary>
        /// Fonts start at the system message font so that cells the caller leaves alone still look
        /// normal. Colours stay at their defaults and are used only when UseForeground or
        /// UseBackground is set.
        /// </summary>
        public DataGridCell()
        {
            FontFamily = SystemFonts.MessageFontFamily;
            FontSize = SystemFonts.MessageFontSize;
            FontWeight = FontWeights.Normal;
            FontStyle = FontStyles.Normal;
        }

        public object Value { get; set; }
        /// <summary>
        /// Row and Column are reported unchanged in DataGridProxy's CellValueChanged events.
        /// </summary>
        public int Row { get; set; }
        public int Column { get; set; }
        public bool AllowEdit { get; set; }
        public Color Foreground { get; set; }
        public bool UseForeground { get; set; }
        public Color Background { get; set; }
        public bool UseBackground { get; set; }
        public FontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public FontWeight FontWeight { get; set; }
        public FontStyle FontStyle { get; set; }
    }
}

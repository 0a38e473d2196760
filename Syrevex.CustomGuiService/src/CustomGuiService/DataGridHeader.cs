/*
 * Stores the text, column width and font settings for one table column header as plain values,
 * with the font starting from the system caption font.
 */
using System.Windows;
using System.Windows.Media;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using FontFamily = System.Windows.Media.FontFamily;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// A TableHeader that maps to a WPF DataGridHeader for representation.
    /// </summary>
    sealed class DataGridHeader : IGuiTableHeader
    {
        #region Constructors

        public DataGridHeader( )
        {
            _fontFamily = SystemFonts.CaptionFontFamily;
            _fontSize = SystemFonts.CaptionFontSize;
            // Only the weight ignores the caption settings and is fixed at Normal; family, size
            // and style copy the system caption values.
            _fontWeight = FontWeights.Normal;
            _fontStyle = SystemFonts.CaptionFontStyle;
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// _label stays null and _columnWidth stays zero until their setters are called.
        /// </summary>
        string _label;
        double _columnWidth;
        FontFamily _fontFamily;
        double _fontSize;
        FontWeight _fontWeight;
        FontStyle _fontStyle;

        #endregion

        #region IGuiTableHeader Members

        /// <summary>
        /// These setters store what they are given without checks, so null labels or negative
        /// widths are kept as they are.
        /// </summary>
        public string Label { get { return _label; } set { _label = value; } }
        public double ColumnWidth { get { return _columnWidth; } set { _columnWidth = value; } }
        public FontFamily FontFamily { get { return _fontFamily; } set { _fontFamily = value; } }
        public double FontSize { get { return _fontSize; } set { _fontSize = value; } }
        public FontWeight FontWeight { get { return _fontWeight; } set { _fontWeight = value; } }
        public FontStyle FontStyle { get { return _fontStyle; } set { _fontStyle = value; } }

        #endregion
    }
}

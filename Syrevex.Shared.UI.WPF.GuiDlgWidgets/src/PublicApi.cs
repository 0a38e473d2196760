using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using Majestic12;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;
using Syrevex.Shared.Interop.Embedded;
using Syrevex.Shared.UI;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
	public enum GDComboBoxMode
	{
		ComboBoxWithText,
		ComboBoxWithImage,
		ImageComboBox,
	};

	public partial class OptionsDlg : Syrevex.Shared.Interop.Embedded.WpfExtDialog {
	}

	/// <summary>
	/// This enum chooses how element edges snap to device pixels.
	/// </summary>
	public enum PixelSnapType
	{
		None,       // Normal behavior; the layout of XAML elements aligns to 
		// the logical grid.
		Closest,    // XAML element boundaries align to the physical pixel grid 
		// that is closest to a particular element.
		TopLeft,    // XAML element boundaries align to the physical pixel grid 
		// that is closest to the upper left corner of a particular element.
	}

	/// <summary>
	/// Panel children that implement this interface can opt out of padding by setting DontPad.
	/// </summary>
	public interface ISpreadPanelSpecialChild
	{
		bool DontPad { get; set; }
	}

	public interface IToolTipHelper
	{
		string ToolTip { get; }
	}

	public interface IHtmlProcessor
	{
		void OnOpenTag(HTMLchunk oChunk);
		void OnCloseTag(HTMLchunk oChunk);
		void OnText(HTMLchunk oChunk);
		void OnScript(HTMLchunk oChunk);
		void OnComment(HTMLchunk oChunk);
	}

	public interface IDisplayValueCalculator
	{
		//  These are the outermost entry points for GDUnitTextBox to use
		//  the abstract display-value calculations. For length, this sits
		//  between the text box itself and the LCalc class.  Other possible
		//  implementaions could be angles, where we don't have a IDisplayValuePrinter.
		double convertToDisplayUnits(double value);
		/// <summary>
		/// isMin selects which bound of a range the display value is computed for.
		/// </summary>
		double computeDisplayValue(double value, bool isMin);
	}

	public enum StretchMode
	{
		None,
		PaddingOnly,
		Full,
	}

	/// <summary>
	/// These are widths in device-independent units. Maximum is -1, a value outside the positive
	/// range, so it must be checked for before it is used as a width.
	/// </summary>
	public enum TextWidths
	{
		Small = 60,
		Medium = 80,
		Large = 100,
		ExtraLarge = 120,
		ExtraExtraLarge = 130,
		ExtraExtraExtraLarge = 180,
		Maximum = -1
	};

	/// <summary>
	/// The explicit values allow these to be stored or compared as integers, so existing numbers
	/// must not be renumbered.
	/// </summary>
	public enum ValidatorTypes
	{
		NoValidator = 0,
		IntValidator = 1,
		FloatValidator = 2,
		FloatWithUnitsValidator = 3,
		LengthValidator = 4,
	};

	public enum HtmlTagType
	{
		Bold,
		Italic,
		Underline,
		Paragraph,
		Break,
		Div,
		Header1,
		Header2,
		Header3,
		Anchor,
		Center,
		Superscript,
		Subscript,
		Other,
	}

	/// <summary>
	/// This records what committed a text box value. The explicit numbers keep existing values
	/// stable when new reasons are added.
	/// </summary>
	public enum ValueChangeReason
	{
		Unknown = 0,
		ReturnPressed = 1,
		LostFocus = 2,
		WheelChange = 3,
		ArrowChange = 4,
		RMBChange = 5,
		ValidatorChange = 6
	};

	public delegate void TextBoxValidationError(object sender, RoutedEventArgs e);

	public delegate void LengthValidEventHandler(
	object sender, LengthValidEventArgs args);

	public enum TreeListViewSortMode
	{
		Disabled,
		ProgrammaticOnly,
		ProgrammaticOrHeaderClick,
	}
}

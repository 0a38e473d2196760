using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// The combo box inside GDComboBox's template (PART_ComboBox).
    /// </summary>
    public class ComboBoxExt : ComboBox
    {
    }
}

/*
 * A dock panel with a header that can be read back and a tab placement that can only be set.
 */
namespace Syrevex.Shared.UI.WPF.Framework {
    public interface IDockedPanel {
        string Header { get; set; }
        int TabPlacement { set; }
    }
}

/*
 * A dockable tile that wraps a ContentControl and carries visibility, header text, pinning,
 * scrolling, closing and menu options, bindings and custom commands.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Syrevex.Shared.UI.WPF.Framework {
    public interface IDockedTile {
        bool Visible { get; set; }
        void MakeActive();
        string HeaderName { get; set; }
        string TabHeaderName { get; set; }
        /// <summary>
        /// Get-only, so callers fill the existing control rather than replace it.
        /// </summary>
        ContentControl Control { get; }
        void AddBinding(Binding b);
        bool IsPinned { get; set; }
        bool UseScrollViewer { get; set; }
        void AddCustomCommand(ICommand command, object content);
        bool ShowHideMenuItem { get; set; }
        bool Closable { get; set; }
    }
}

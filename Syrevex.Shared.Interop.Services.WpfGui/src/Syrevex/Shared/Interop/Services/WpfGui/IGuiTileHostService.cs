using System.Collections.Generic;
using System.Windows.Controls;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// Keeps the controls that host tiles (option pages, panels), by name.
    /// </summary>
    public interface IGuiTileHostService
    {
        /// <summary>
        /// The control registered under the name, or null.
        /// </summary>
        ContentControl GetControlFor(string name);
        void SetControlFor(string name, ContentControl control);
    }

    /// <summary>
    /// The service registered for IGuiTileHostService (one instance).
    /// </summary>
    public class GuiTileHostService : IGuiTileHostService
    {
        private readonly Dictionary<string, ContentControl> _controls = new Dictionary<string, ContentControl>();

        public ContentControl GetControlFor(string name)
        {
            ContentControl control;
            return name != null && _controls.TryGetValue(name, out control) ? control : null;
        }

        public void SetControlFor(string name, ContentControl control)
        {
            _controls[name] = control;
        }
    }
}

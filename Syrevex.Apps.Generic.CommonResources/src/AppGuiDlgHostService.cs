/*
 * Supplies the modal dialog host by looking it up in the component services registry on every read
 * of ModalHost; any value assigned to it is discarded.
 */
using System.Windows.Forms;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.Interop.Services.Wpf;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class AppGuiDlgHostService : GuiDlgHostService
    {
        public override ContentControl ModalHost
        {
            get
            {
                ComponentManager cm = ComponentManager.GetInstance();
                // This is a direct cast: it throws if the registered object is not a
                // ContentControl, and a null result passes through as null.
                ContentControl retObj = (ContentControl)cm.ServicesRegistry.GetServiceFor(typeof(IModalDialogHost));
                return retObj;
            }
            set
            {
                // ignore attempts to set ModalHost
            }
        }
    }

}

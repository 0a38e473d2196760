using System.Windows.Controls;
using System.Xml;

using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
    public partial class GAMLTileReader
    {
        /// <summary>
        /// An OptionDialog names (Ref) the tile that hosts an options page: a ContentControl is
        /// registered under that name with the tile host service, where the options dialog and the
        /// tile factory find it.
        /// </summary>
        protected virtual void ReadOptionDialog(XmlNode optionNode, IGAMLUtils utils)
        {
            string refName = utils.GetAttribute(optionNode, "Ref", true);
            IGuiTileHostService hostService = Svc<IGuiTileHostService>.Value;
            if (hostService != null && hostService.GetControlFor(refName) == null)
            {
                hostService.SetControlFor(refName, new ContentControl());
            }
        }
    }
}

/*
 * Declares a write-only Parent property that takes an IGuiControl.
 */
using Syrevex.Shared.UI.WPF.GuiInterfaces; 

namespace Syrevex.CustomGuiService
{
   public interface IParentable
   {
      IGuiControl Parent { set; }
   }
}

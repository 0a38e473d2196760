/*
 * Declares a read-only ControlObject property that returns an untyped object.
 */
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
   public interface IGuiControlInternal
   {
      object ControlObject { get; }
   }

}

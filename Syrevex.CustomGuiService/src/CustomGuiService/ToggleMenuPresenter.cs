/*
 * Subclasses MenuToolPresenter unchanged, giving ToggleMenu its own presenter type.
 */
using Infragistics.Windows.Ribbon;
namespace Syrevex.CustomGuiService
{
   public class ToggleMenuPresenter:MenuToolPresenter
   {
   }
}

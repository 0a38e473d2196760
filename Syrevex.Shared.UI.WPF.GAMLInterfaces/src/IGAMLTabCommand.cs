/*
 * Lets an implementer be handed an IGuiCommand through a write-only property.
 */
namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    public interface IGAMLTabCommand
    {
        IGuiCommand Command { set; }
    }
}

/*
 * Defines the delegate and event data for IGuiRibbon.OnContextRemoved, carrying the removed
 * context through the base class.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void ContextRemoved(object sender, ContextRemovedEventArgs e);

    public class ContextRemovedEventArgs : ContextEventArgs
    {
        public ContextRemovedEventArgs(IGuiContext context)
            : base(context)
        {
        }
    }
}

/*
 * Defines the delegate and event data that IGuiRibbon.OnContextAdded uses, carrying the added
 * context.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void ContextAdded(object sender, ContextAddedEventArgs e);

    public class ContextAddedEventArgs : ContextEventArgs
    {
        public ContextAddedEventArgs(IGuiContext context)
            : base(context)
        {
        }
    }
}

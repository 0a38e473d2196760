/*
 * Defines the delegate and event data for OnControlRemoved on control containers and tab groups,
 * carrying the removed control through the base class.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void ControlRemoved(object sender, ControlRemovedEventArgs e);

    public class ControlRemovedEventArgs : ControlEventArgs
    {
        public ControlRemovedEventArgs(IGuiControl control)
            : base(control)
        {
        }
    }        
}

/*
 * Defines the delegate and event data for OnControlAdded on control containers and tab groups,
 * carrying the added control.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void ControlAdded(object sender, ControlAddedEventArgs e);

    public class ControlAddedEventArgs : ControlEventArgs
    {
        public ControlAddedEventArgs(IGuiControl control)
            : base(control)
        {
        }
    }        
}

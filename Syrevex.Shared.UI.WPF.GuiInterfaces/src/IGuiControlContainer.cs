/*
 * Holds child controls that can be added, removed by instance or by name, looked up by name and
 * listed through Controls. Each addition and removal raises an event.
 */
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiControlContainer
    {
        void AddControl(IGuiControl control);

        void RemoveControl(IGuiControl control);

        void RemoveControl(string name);

        IGuiControl GuiControl(string name);
        
        IList<IGuiControl> Controls { get; }

        event ControlAdded OnControlAdded;

        event ControlRemoved OnControlRemoved;
    }
}

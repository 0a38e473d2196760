/*
 * Tab group that repeats the members of IGuiControlContainer without implementing that interface.
 * It adds command, text and id strings and a write-only compression priority.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTabGroup : IGuiControl
    {
        void AddControl(IGuiControl control);

        void RemoveControl(IGuiControl control);

        void RemoveControl(string name);

        IGuiControl GuiControl(string name);

        IList<IGuiControl> Controls { get; }

        String Command { get; set; }

        String Text { get; set; }

        String Id { get; set; }

        int CompressionPriority { set; }

        event ControlAdded OnControlAdded;

        event ControlRemoved OnControlRemoved;
    }
}

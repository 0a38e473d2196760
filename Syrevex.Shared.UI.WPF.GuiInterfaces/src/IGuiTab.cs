/*
 * Tab that holds tab groups, which can be added plainly or after a named group, removed by
 * instance or name, looked up and listed. It also has text and add and remove events.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTab : IGuiControl
    {
        void AddGroup(IGuiTabGroup tabGroup);
        void AddGroup(IGuiTabGroup tabGroup, String after);
        void RemoveGroup(IGuiTabGroup tabGroup);
        void RemoveGroup(string name);
        IGuiTabGroup Group(string name);
        IList<IGuiTabGroup> Groups { get; }

        String Text { get; set; }

        event TabGroupAdded OnTabGroupAdded;
        event TabGroupRemoved OnTabGroupRemoved;

        /// <summary>
        /// Besides a source and a path, this takes a text and a switchOnActive flag.
        /// </summary>
        void BindActiveContext(object source, string path, string text, bool switchOnActive);

        bool StickyContext { get; set; }
    }
}

/*
 * Holds tabs that can be added plainly, after a named tab, or at an index through InsetTab. Tabs
 * can be removed by instance or name, looked up and listed, and each change raises an event.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTabContainer
    {
        void AddTab(IGuiTab tab);
        void AddTab(IGuiTab tab, String after);
        void InsetTab(int index, IGuiTab tab);
        void RemoveTab(IGuiTab tab);
        void RemoveTab(String tab);
        IGuiTab Tab(String name);
        IList<IGuiTab> Tabs { get; }

        event TabAdded OnTabbAdded;
        event TabRemoved OnTabRemoved;
    }
}

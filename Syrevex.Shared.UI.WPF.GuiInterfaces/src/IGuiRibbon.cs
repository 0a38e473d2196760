/*
 * Ribbon contract that is a tab container and also tracks the selected tab, a QATControls list and
 * a list of contexts. Contexts can be added plainly or after a named one, and removed by instance
 * or name. Events report tab selection and context changes.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiRibbon : IGuiTabContainer
    {
        IGuiTab SelectedTab { get; set; }

        void AddContext(IGuiContext context);
        void AddContext(IGuiContext context, string after);
        void RemoveContext(IGuiContext context);

        void RemoveContext(String contextName);

        IGuiContext Context(string name);

        IList<IGuiContext> Contexts { get; }

        IList<IGuiControl> QATControls { get; }

        event TabSelectionChanged OnTabSelectionChanged;

        event ContextAdded OnContextAdded;

        event ContextRemoved OnContextRemoved;

        bool IsPopupOpen { get; }

        void FocusToRibbonFilter();
    }
}

/*
 * Collects the visible tab groups and controls whose text contains a search string, passed in as
 * the data argument, ignoring case. Results accumulate in the groups and controls lists until
 * Clear is called. Each Visit returns true for hidden items, the tab named "Home", the application
 * menu and every match, and false otherwise; the walker calling these methods decides what that
 * value means.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    public class RibbonSearcher : IGuiTreeVisitor
    {
        /// <summary>
        /// Call this before each new search, since every Visit appends to the lists without
        /// clearing them.
        /// </summary>
        public void Clear()
        {
            groups.Clear();
            controls.Clear();
        }

        public List<IGuiTabGroup> Groups
        {
            get { return groups; }
        }

        public List<IGuiControl> Controls
        {
            get { return controls; }
        }

        #region IGuiTreeVisitor Members

        public bool Visit(IGuiRibbon ribbon, object data)
        {
            return false;
        }

        public bool Visit(IGuiTab tab, object data)
        {
            if (tab.Name == "Home")
                return true;
            return !tab.IsVisible;
        }

        public bool Visit(IGuiTabGroup tabGroup, object data)
        {
            if (!tabGroup.IsVisible)
                return true;

            // Data must be a string. Otherwise searchStr is null and IndexOf throws
            // ArgumentNullException. For example, "print" matches a group whose text is "Print
            // Setup" at index 0.
            string searchStr = data as string;
            if (tabGroup.Text.IndexOf(searchStr, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                groups.Add(tabGroup);
                return true;
            }
            return false;
        }

        public bool Visit(IGuiControl control, object data)
        {
            if (!control.IsVisible) 
                return true;

            string searchStr = data as string;
            // A matching button inside a menu or a toolbar layout is reported as that parent
            // rather than as the button itself. No duplicate check is done, so two matching
            // buttons in one menu add that menu twice.
            if (control is IGuiButton)
            {
                IGuiButton btn = control as IGuiButton;
                if (btn.Text != null && btn.Text.IndexOf(searchStr, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    if (control.Parent is IGuiMenu)
                        controls.Add(control.Parent);
                    else if (control.Parent is ControlLayoutProxy &&
                                 (control.Parent as ControlLayoutProxy).Type == ControlLayoutType.ToolBar)
                    {
                        controls.Add(control.Parent);
                    }
                    else
                        controls.Add(control);

                    return true;
                }
            }
            else if (control is IGuiComboBox)
            {
                // Combo boxes are matched on Caption, and only a toolbar parent replaces them;
                // menu parents are not checked.
                IGuiComboBox btn = control as IGuiComboBox;
                if (btn.Caption != null && btn.Caption.IndexOf(searchStr, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    if (control.Parent is ControlLayoutProxy &&
                                 (control.Parent as ControlLayoutProxy).Type == ControlLayoutType.ToolBar)
                    {
                        controls.Add(control.Parent);
                    }
                    else
                        controls.Add(control);
                    return true;
                }
            }
            return false;
        }

        public bool Visit(IGuiAppMenu menu, object data)
        {
            return true;
        }
        #endregion
        private List<IGuiTabGroup> groups = new List<IGuiTabGroup>();
        private List<IGuiControl> controls = new List<IGuiControl>();
    }
}

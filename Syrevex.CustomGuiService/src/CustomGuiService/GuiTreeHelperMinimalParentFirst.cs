/*
 * Walks the ribbon GUI tree parent first, passing each node and a caller-supplied data object to
 * an IGuiTreeVisitor. A true result from the visitor stops the walk from going below that node,
 * while its siblings are still visited. The order is the ribbon, its own tabs, the tabs of each
 * context, then the application menu's menu items and footer items. The ribbon and menu are
 * fetched from ComponentServices on each Visit call.
 */
using Syrevex.Shared.Core;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    public class GuiTreeHelperMinimalParentFirst :
        IGuiTreeHelperMinimalParentFirst
    {
        /// <summary>
        /// Used by every Handle method, so it must be assigned through the constructor or Visitor
        /// before Visit is called.
        /// </summary>
        private IGuiTreeVisitor _visitor;

        public GuiTreeHelperMinimalParentFirst()
        {
        }

        public GuiTreeHelperMinimalParentFirst(IGuiTreeVisitor visitor)
        {
            _visitor = visitor;
        }

        public IGuiTreeVisitor Visitor
        {
            get
            {
                return _visitor;
            }
            set
            {
                _visitor = value;
            }
        }

        public void Visit(object data)
        {
            var ribbon = ComponentServices.Svc<IGuiRibbon>.Value;

            HandleRibbon(ribbon, data);
        }

        private void HandleRibbon(IGuiRibbon ribbon, object data)
        {
            // The menu is handled from inside this method, so a true result here also skips the
            // application menu.
            if (_visitor.Visit(ribbon, data))
            {
                return;
            }

            foreach (var tab in ribbon.Tabs)
            {
                HandleTab(tab, data);
            }

            // Contextual tabs come after all regular tabs, grouped by context.
            foreach (var context in ribbon.Contexts)
            {
                foreach (var tab in context.Tabs)
                {
                    HandleTab(tab, data);
                }
            }

            HandleMenu(data);
        }

        private void HandleTab(IGuiTab tab, object data)
        {
            if (_visitor.Visit(tab, data))
            {
                return;
            }

            foreach (var group in tab.Groups)
            {
                HandleGroup(@group, data);
            }
        }

        private void HandleGroup(IGuiTabGroup group, object data)
        {
            if (_visitor.Visit(group, data))
            {
                return;
            }

            foreach (var control in group.Controls)
            {
                HandleControl(control, data);
            }
        }

        private void HandleControl(IGuiControl guiControl, object data)
        {
            if (_visitor.Visit(guiControl, data))
            {
                return;
            }

            // Only containers are descended into, recursing through HandleControlContainer so
            // controls nested at any depth are reached.
            if (guiControl is IGuiControlContainer)
            {
                HandleControlContainer(guiControl as IGuiControlContainer, data);
            }
        }

        /// <summary>
        /// Does not visit the container itself; HandleControl visits it first, and the menu's item
        /// collections are treated as plain lists.
        /// </summary>
        private void HandleControlContainer(IGuiControlContainer container, object data)
        {
            foreach (var guiControl in container.Controls)
            {
                HandleControl(guiControl, data);
            }
        }

        private void HandleMenu(object data)
        {
            var menu = ComponentServices.Svc<IGuiAppMenu>.Value;

            if (_visitor.Visit(menu, data))
            {
                return;
            }

            // Menu items are walked before footer items.
            HandleControlContainer(menu.MenuItems, data);
            HandleControlContainer(menu.FooterItems, data);
        }
    }
}

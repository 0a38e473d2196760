/*
 * Visitor with one Boolean-returning overload each for a ribbon, tab, tab group, control and app
 * menu. Every overload also receives a data object.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTreeVisitor
    {
        Boolean Visit(IGuiRibbon ribbon, Object data);
        Boolean Visit(IGuiTab tab, Object data);
        Boolean Visit(IGuiTabGroup tabGroup, Object data);
        Boolean Visit(IGuiControl control, Object data);
        Boolean Visit(IGuiAppMenu menu, Object data);
    }
}

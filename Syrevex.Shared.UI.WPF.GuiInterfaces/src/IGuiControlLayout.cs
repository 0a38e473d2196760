/*
 * A layout is a control that also contains controls. Its kind is one of five ControlLayoutType
 * values.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public enum ControlLayoutType
    {
        Vertical,
        Horizontal,
        Group,
        ButtonGroup,
        ToolBar
    }

    public interface IGuiControlLayout : IGuiControl, IGuiControlContainer
    {
        ControlLayoutType Type { get; set; }
    }
}

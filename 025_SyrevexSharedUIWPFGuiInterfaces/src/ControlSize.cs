namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    /// <summary>
    /// Size a control is drawn at within its group.
    /// </summary>
    public enum ControlSize { Large, Small, SmallImage };
}

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    /// <summary>
    /// Size a control is drawn at within its group.
    /// </summary>
    /// The ribbon names a size by what it shows (ControlFullHeight, ...); the GAML and add-ins by its size.
    public enum ControlSize { Large, Small, SmallImage, Normal, ImageOnly,
        ControlFullHeight = Large, Control2PartHalfHeight = Normal, ControlNoText = ImageOnly, Medium = Normal };
}

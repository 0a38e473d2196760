namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Side of a docked panel where its tabs stand (IDockedPanel.TabPlacement).
    /// </summary>
    public enum TabPlacementType
    {
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// Where a dock area stands (IDockArea.AreaLocation).
    /// </summary>
    public enum AreaLocationType
    {
        Left,
        Top,
        Right,
        Bottom,
        Floating,
        FloatingOnly
    }
}

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset light rig direction types
    /// </summary>
    public enum LightRigDirectionType
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }
}

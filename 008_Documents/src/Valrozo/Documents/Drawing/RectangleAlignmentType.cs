namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Where a shadow or a tile is aligned; the values are those of the algn attribute.
    /// </summary>
    public enum RectangleAlignmentType
    {
        TopLeft = 0,
        Top = 1,
        TopRight = 2,
        Left = 3,
        Center = 4,
        Right = 5,
        BottomLeft = 6,
        Bottom = 7,
        BottomRight = 8
    }
}

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// A border of a cell style: the two diagonals and the four edges.
    /// </summary>
    public enum XlsBorderType
    {
        DiagonalDown = 5,
        DiagonalUp = 6,
        Left = 7,
        Top = 8,
        Bottom = 9,
        Right = 10,
    }
}

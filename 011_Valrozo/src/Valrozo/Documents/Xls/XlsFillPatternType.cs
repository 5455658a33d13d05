namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// The fill pattern of a cell style (XF fls, [MS-XLS] 2.5.88); the values are those of the style's pattern.
    /// </summary>
    public enum XlsFillPatternType
    {
        None = 0,
        Solid = 1,
        Percent50 = 2,
        Percent75 = 3,
        Percent25 = 4,
        DarkHorizontal = 5,
        DarkVertical = 6,
        DarkDownwardDiagonal = 7,
        DarkUpwardDiagonal = 8,
        DarkGrid = 9,
        DarkTrellis = 10,
        Horizontal = 11,
        Vertical = 12,
        LightDownwardDiagonal = 13,
        LightUpwardDiagonal = 14,
        LightGrid = 15,
        LightTrellis = 16,
        Percent12 = 17,
        Percent6 = 18,
    }
}

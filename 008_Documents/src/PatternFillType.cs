/// <summary>The values of the prst attribute of PatternFillElement2 (tokens as the schema spells them).</summary>
internal enum PatternFillType
{
    /// <summary>
    /// The members run from 0 to 53 with no gaps, in the order listed. Each EnumValue string is the
    /// short token, and the member name spells it out, so "pct5" is Percent5 with value 0.
    /// </summary>
    [EnumValue("pct5")]
    Percent5 = 0,
    [EnumValue("pct10")]
    Percent10 = 1,
    [EnumValue("pct20")]
    Percent20 = 2,
    [EnumValue("pct25")]
    Percent25 = 3,
    [EnumValue("pct30")]
    Percent30 = 4,
    [EnumValue("pct40")]
    Percent40 = 5,
    [EnumValue("pct50")]
    Percent50 = 6,
    [EnumValue("pct60")]
    Percent60 = 7,
    [EnumValue("pct70")]
    Percent70 = 8,
    [EnumValue("pct75")]
    Percent75 = 9,
    [EnumValue("pct80")]
    Percent80 = 10,
    [EnumValue("pct90")]
    Percent90 = 11,
    /// <summary>
    /// The twelve percentage members take 0 to 11; line patterns follow. In these tokens "lt"
    /// becomes Light, "dk" Dark, "nar" Narrow and "dash" Dashed, so "dkVert" is DarkVertical = 17.
    /// </summary>
    [EnumValue("horz")]
    Horizontal = 12,
    [EnumValue("vert")]
    Vertical = 13,
    [EnumValue("ltHorz")]
    LightHorizontal = 14,
    [EnumValue("ltVert")]
    LightVertical = 15,
    [EnumValue("dkHorz")]
    DarkHorizontal = 16,
    [EnumValue("dkVert")]
    DarkVertical = 17,
    [EnumValue("narHorz")]
    NarrowHorizontal = 18,
    [EnumValue("narVert")]
    NarrowVertical = 19,
    [EnumValue("dashHorz")]
    DashedHorizontal = 20,
    [EnumValue("dashVert")]
    DashedVertical = 21,
    [EnumValue("cross")]
    Cross = 22,
    /// <summary>
    /// The diagonal tokens use "dn" and "up" for Downward and Upward and "wd" for Wide, so
    /// "wdDnDiag" is WideDownwardDiagonal = 29.
    /// </summary>
    [EnumValue("dnDiag")]
    DownwardDiagonal = 23,
    [EnumValue("upDiag")]
    UpwardDiagonal = 24,
    [EnumValue("ltDnDiag")]
    LightDownwardDiagonal = 25,
    [EnumValue("ltUpDiag")]
    LightUpwardDiagonal = 26,
    [EnumValue("dkDnDiag")]
    DarkDownwardDiagonal = 27,
    [EnumValue("dkUpDiag")]
    DarkUpwardDiagonal = 28,
    [EnumValue("wdDnDiag")]
    WideDownwardDiagonal = 29,
    [EnumValue("wdUpDiag")]
    WideUpwardDiagonal = 30,
    [EnumValue("dashDnDiag")]
    DashedDownwardDiagonal = 31,
    [EnumValue("dashUpDiag")]
    DashedUpwardDiagonal = 32,
    [EnumValue("diagCross")]
    DiagonalCross = 33,
    /// <summary>
    /// "sm" and "lg" become Small and Large in the member names, so "lgGrid" is LargeGrid = 37.
    /// </summary>
    [EnumValue("smCheck")]
    SmallCheck = 34,
    [EnumValue("lgCheck")]
    LargeCheck = 35,
    [EnumValue("smGrid")]
    SmallGrid = 36,
    [EnumValue("lgGrid")]
    LargeGrid = 37,
    [EnumValue("dotGrid")]
    DotGrid = 38,
    [EnumValue("smConfetti")]
    SmallConfetti = 39,
    [EnumValue("lgConfetti")]
    LargeConfetti = 40,
    [EnumValue("horzBrick")]
    HorizontalBrick = 41,
    [EnumValue("diagBrick")]
    DiagonalBrick = 42,
    /// <summary>
    /// "Dmnd" in these tokens is Diamond in the names, so "dotDmnd" is DottedDiamond = 45.
    /// </summary>
    [EnumValue("solidDmnd")]
    SolidDiamond = 43,
    [EnumValue("openDmnd")]
    OpenDiamond = 44,
    [EnumValue("dotDmnd")]
    DottedDiamond = 45,
    [EnumValue("plaid")]
    Plaid = 46,
    [EnumValue("sphere")]
    Sphere = 47,
    [EnumValue("weave")]
    Weave = 48,
    [EnumValue("divot")]
    Divot = 49,
    [EnumValue("shingle")]
    Shingle = 50,
    [EnumValue("wave")]
    Wave = 51,
    [EnumValue("trellis")]
    Trellis = 52,
    /// <summary>
    /// ZigZag = 53 is the last and highest value, which gives 54 members in all.
    /// </summary>
    [EnumValue("zigZag")]
    ZigZag = 53
}

/// <summary>
/// Ten options tied to EnumValue texts and numbered 0 to 9, None first at 0 and ResizeHandles last
/// at 9; listing order differs from numeric order.
/// </summary>
internal enum OrgChartOption
{
    [EnumValue("animOne")]
    AnimOne = 7,

    [EnumValue("animLvl")]
    AnimLvl = 8,

    [EnumValue("bulEnabled")]
    BulEnabled = 4,

    [EnumValue("chMax")]
    ChMax = 2,

    [EnumValue("chPref")]
    ChPref = 3,

    [EnumValue("dir")]
    Dir = 5,

    [EnumValue("hierBranch")]
    HierBranch = 6,

    [EnumValue("none")]
    None = 0,

    [EnumValue("orgChart")]
    OrgChart = 1,

    [EnumValue("resizeHandles")]
    ResizeHandles = 9,
}

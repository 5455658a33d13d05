/// <summary>
/// Four axis tokens. AxisRow is 0, then column, page and values.
/// </summary>
internal enum PivotAxis
{
    [EnumValue("axisCol")]
    AxisColumn = 1,
    [EnumValue("axisPage")]
    AxisPage = 2,
    [EnumValue("axisRow")]
    AxisRow = 0,
    [EnumValue("axisValues")]
    AxisValues = 3
}

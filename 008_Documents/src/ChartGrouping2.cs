/// <summary>
/// Three grouping tokens. Line is 0, Column 1 and Stacked 2.
/// </summary>
internal enum ChartGrouping2
{
    [EnumValue("column")]
    Column = 1,
    [EnumValue("line")]
    Line = 0,
    [EnumValue("stacked")]
    Stacked = 2
}

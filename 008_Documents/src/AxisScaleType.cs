/// <summary>
/// Eight scale kinds tied to EnumValue texts; the numbers 0 to 7 each appear once but do not follow
/// the listing order.
/// </summary>
internal enum AxisScaleType
{
    [EnumValue("autoMax")]
    AutoMax = 7,

    [EnumValue("autoMin")]
    AutoMin = 6,

    [EnumValue("formula")]
    Formula = 4,

    [EnumValue("max")]
    Max = 2,

    [EnumValue("min")]
    Min = 3,

    [EnumValue("num")]
    Num = 0,

    [EnumValue("percent")]
    Percent = 1,

    [EnumValue("percentile")]
    Percentile = 5,
}

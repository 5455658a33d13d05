/// <summary>
/// Trendline kinds numbered 0 to 5, where each EnumValue token is the spelling used in the XML for
/// its member.
/// </summary>
internal enum TrendlineType2
{
    [EnumValue("exp")]
    Exponential = 0,

    [EnumValue("linear")]
    Linear = 1,

    [EnumValue("log")]
    Logarithmic = 2,

    [EnumValue("movingAvg")]
    MovingAverage = 3,

    [EnumValue("poly")]
    Polynomial = 4,

    [EnumValue("power")]
    Power = 5,
}

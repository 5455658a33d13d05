/// <summary>
/// Days, Months and Years numbered 0 to 2, with EnumValue texts.
/// </summary>
internal enum TimeUnit
{
    [EnumValue("days")]
    Days = 0,

    [EnumValue("months")]
    Months = 1,

    [EnumValue("years")]
    Years = 2,
}

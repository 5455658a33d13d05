/// <summary>
/// Five error-bar kinds numbered 0 to 4 in the alphabetical order of their texts.
/// </summary>
internal enum ErrorBarType2
{
    [EnumValue("cust")]
    Cust = 0,

    [EnumValue("fixedVal")]
    FixedVal = 1,

    [EnumValue("percentage")]
    Percentage = 2,

    [EnumValue("stdDev")]
    StdDev = 3,

    [EnumValue("stdErr")]
    StdErr = 4,
}

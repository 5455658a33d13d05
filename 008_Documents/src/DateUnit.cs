/// <summary>The values of the dateTimeGrouping attribute of DateGroupItem (tokens as the schema spells them).</summary>
internal enum DateUnit
{
    [EnumValue("year")]
    Year = 0,

    [EnumValue("month")]
    Month = 1,

    [EnumValue("day")]
    Day = 2,

    [EnumValue("hour")]
    Hour = 3,

    [EnumValue("minute")]
    Minute = 4,

    [EnumValue("second")]
    Second = 5,
}

/// <summary>
/// Four label positions, High at 0 and None at 3, each with an EnumValue text.
/// </summary>
internal enum LabelPosition
{
    [EnumValue("high")]
    High = 0,

    [EnumValue("low")]
    Low = 1,

    [EnumValue("nextTo")]
    NextTo = 2,

    [EnumValue("none")]
    None = 3,
}

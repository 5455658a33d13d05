/// <summary>
/// Two directions tied to EnumValue texts: Bar is 0, Col is 1.
/// </summary>
internal enum BarDirection2
{
    [EnumValue("bar")]
    Bar = 0,

    [EnumValue("col")]
    Col = 1,
}

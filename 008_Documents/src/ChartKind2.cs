/// <summary>
/// Two chart kinds with EnumValue texts, where Pie is 0 and Bar is 1.
/// </summary>
internal enum ChartKind2
{
    [EnumValue("bar")]
    Bar = 1,

    [EnumValue("pie")]
    Pie = 0,
}

/// <summary>
/// Seven layouts numbered 0 to 6, with Canvas at 0, each tied to a lower-case EnumValue text.
/// </summary>
internal enum DiagramLayout
{
    [EnumValue("bullseye")]
    Bullseye = 6,

    [EnumValue("canvas")]
    Canvas = 0,

    [EnumValue("cycle")]
    Cycle = 3,

    [EnumValue("orgchart")]
    Orgchart = 1,

    [EnumValue("radial")]
    Radial = 2,

    [EnumValue("stacked")]
    Stacked = 4,

    [EnumValue("venn")]
    Venn = 5,
}

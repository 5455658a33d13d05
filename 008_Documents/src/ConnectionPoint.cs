/// <summary>
/// Eleven points tied to EnumValue codes such as tL or bCtr and numbered 0 to 10: Auto is 0, Radial
/// is 10, and the rest do not follow listing order.
/// </summary>
internal enum ConnectionPoint
{
    [EnumValue("auto")]
    Auto = 0,

    [EnumValue("bCtr")]
    BCtr = 1,

    [EnumValue("bL")]
    BL = 6,

    [EnumValue("bR")]
    BR = 7,

    [EnumValue("ctr")]
    Ctr = 2,

    [EnumValue("midL")]
    MidL = 3,

    [EnumValue("midR")]
    MidR = 4,

    [EnumValue("radial")]
    Radial = 10,

    [EnumValue("tCtr")]
    TCtr = 5,

    [EnumValue("tL")]
    TL = 8,

    [EnumValue("tR")]
    TR = 9,
}

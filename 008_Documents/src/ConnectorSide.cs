/// <summary>
/// Four from-side values numbered 0 to 3, each with its EnumValue text.
/// </summary>
internal enum ConnectorSide
{
    [EnumValue("fromB")]
    FromB = 3,

    [EnumValue("fromL")]
    FromL = 0,

    [EnumValue("fromR")]
    FromR = 1,

    [EnumValue("fromT")]
    FromT = 2,
}

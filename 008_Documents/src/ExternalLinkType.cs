/// <summary>
/// Four link kinds. Worksheet is 0, then External, Consolidation and Scenario.
/// </summary>
internal enum ExternalLinkType
{
    [EnumValue("consolidation")]
    Consolidation = 2,
    [EnumValue("external")]
    External = 1,
    [EnumValue("scenario")]
    Scenario = 3,
    [EnumValue("worksheet")]
    Worksheet = 0
}

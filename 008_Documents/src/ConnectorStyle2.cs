/// <summary>
/// Four connector styles. None is 0, then Straight, Elbow and Curved.
/// </summary>
internal enum ConnectorStyle2
{
    [EnumValue("curved")]
    Curved = 3,
    [EnumValue("elbow")]
    Elbow = 2,
    [EnumValue("none")]
    None = 0,
    [EnumValue("straight")]
    Straight = 1
}

/// <summary>
/// Four fill sources with tokens. Value is 0, then CellColor, FontColor and Icon.
/// </summary>
internal enum DataBarFill
{
    [EnumValue("cellColor")]
    CellColor = 1,
    [EnumValue("fontColor")]
    FontColor = 2,
    [EnumValue("icon")]
    Icon = 3,
    [EnumValue("value")]
    Value = 0
}

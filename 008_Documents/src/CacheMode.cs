/// <summary>
/// Three cache modes numbered 0 to 2, each with an EnumValue text.
/// </summary>
internal enum CacheMode
{
    [EnumValue("integrated")]
    Integrated = 0,

    [EnumValue("none")]
    None = 1,

    [EnumValue("stored")]
    Stored = 2,
}

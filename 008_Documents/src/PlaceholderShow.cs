/// <summary>
/// Three display tokens. All is 0, Placeholders 1 and None 2.
/// </summary>
internal enum PlaceholderShow
{
    [EnumValue("all")]
    All = 0,
    [EnumValue("none")]
    None = 2,
    [EnumValue("placeholders")]
    Placeholders = 1
}

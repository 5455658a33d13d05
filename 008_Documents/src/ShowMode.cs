/// <summary>
/// Three show tokens. Automatic is 0, Middle 1 and None 2.
/// </summary>
internal enum ShowMode
{
    [EnumValue("automatic")]
    Automatic = 0,
    [EnumValue("middle")]
    Middle = 1,
    [EnumValue("none")]
    None = 2
}

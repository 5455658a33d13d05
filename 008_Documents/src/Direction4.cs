/// <summary>
/// Two directions with tokens, Normal as 0 and Reverse as 1.
/// </summary>
internal enum Direction4
{
    [EnumValue("norm")]
    Normal = 0,
    [EnumValue("rev")]
    Reverse = 1
}

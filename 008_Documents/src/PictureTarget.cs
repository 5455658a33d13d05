/// <summary>
/// Texts bg and sp map to Background at 1 and Shape at 0.
/// </summary>
internal enum PictureTarget
{
    [EnumValue("bg")]
    Background = 1,

    [EnumValue("sp")]
    Shape = 0,
}

/// <summary>
/// Margin, Page and Text frames numbered 0 to 2, with EnumValue texts.
/// </summary>
internal enum ReferenceFrame
{
    [EnumValue("margin")]
    Margin = 0,

    [EnumValue("page")]
    Page = 1,

    [EnumValue("text")]
    Text = 2,
}

/// <summary>
/// Three caption modes numbered 0 to 2 in the order single, multi, extended. Single is 0 and
/// therefore the default.
/// </summary>
enum CaptionMode
{
    [EnumValue("extended")]
    Extended = 2,
    [EnumValue("multi")]
    Multi = 1,
    [EnumValue("single")]
    Single = 0,
}

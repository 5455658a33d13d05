/// <summary>
/// Three repeat tokens numbered 0 to 2. Span is 0 and the default, Cycle is 1 and Repeat is 2.
/// </summary>
enum RepeatMode
{
    [EnumValue("cycle")]
    Cycle = 1,
    [EnumValue("repeat")]
    Repeat = 2,
    [EnumValue("span")]
    Span = 0,
}

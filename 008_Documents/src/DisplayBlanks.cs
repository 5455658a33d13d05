/// <summary>
/// Three tokens mapped to 0 to 2. Span is 0 and is the default, matching RepeatMode, where "span"
/// is also 0.
/// </summary>
enum DisplayBlanks
{
    [EnumValue("gap")]
    Gap = 1,
    [EnumValue("span")]
    Span = 0,
    [EnumValue("zero")]
    Zero = 2,
}

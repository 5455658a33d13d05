/// <summary>
/// Three marker shapes. Flat is 0, Square 1 and Round 2.
/// </summary>
internal enum MarkerShape
{
    [EnumValue("flat")]
    Flat = 0,
    [EnumValue("round")]
    Round = 2,
    [EnumValue("square")]
    Square = 1
}

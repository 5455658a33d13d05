/// <summary>
/// Five output tokens numbered 0 to 4. None is 4, not 0, so the default value is Email rather than
/// None.
/// </summary>
enum OutputDevice
{
    [EnumValue("email")]
    Email = 0,
    [EnumValue("hqprint")]
    HqPrint = 3,
    [EnumValue("none")]
    None = 4,
    [EnumValue("print")]
    Print = 2,
    [EnumValue("screen")]
    Screen = 1,
}

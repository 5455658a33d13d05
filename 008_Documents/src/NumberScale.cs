/// <summary>
/// Nine scale tokens numbered 0 to 8 in order of size, from Hundreds at 0 up to Trillions at 8.
/// Comparing values therefore compares magnitude: Millions (4) exceeds Thousands (1).
/// </summary>
enum NumberScale
{
    [EnumValue("billions")]
    Billions = 7,
    [EnumValue("hundredMillions")]
    HundredMillions = 6,
    [EnumValue("hundreds")]
    Hundreds = 0,
    [EnumValue("hundredThousands")]
    HundredThousands = 3,
    [EnumValue("millions")]
    Millions = 4,
    [EnumValue("tenMillions")]
    TenMillions = 5,
    [EnumValue("tenThousands")]
    TenThousands = 2,
    [EnumValue("thousands")]
    Thousands = 1,
    [EnumValue("trillions")]
    Trillions = 8,
}

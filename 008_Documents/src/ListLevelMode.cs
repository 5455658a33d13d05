/// <summary>
/// Three tokens mapped to 0 to 2. One is 0 and the default, LvlOne is 1 and LvlAtOnce is 2.
/// </summary>
enum ListLevelMode
{
    [EnumValue("lvlAtOnce")]
    LvlAtOnce = 2,
    [EnumValue("lvlOne")]
    LvlOne = 1,
    [EnumValue("one")]
    One = 0,
}

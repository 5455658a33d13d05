/// <summary>
/// Maps three modes to integers and EnumValue tokens. Auto is 0 and therefore the default, while
/// Arr and NoArr take 1 and 2.
/// </summary>
enum ArrayMode
{
    [EnumValue("arr")]
    Arr = 1,
    [EnumValue("auto")]
    Auto = 0,
    [EnumValue("noArr")]
    NoArr = 2,
}

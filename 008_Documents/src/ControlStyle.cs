/// <summary>
/// Three control styles numbered 0 to 2. The ComboEdit token "comboedit" is all lowercase, so it
/// cannot be derived from the member name by lowercasing only its first letter.
/// </summary>
enum ControlStyle
{
    [EnumValue("combo")]
    Combo = 0,
    [EnumValue("comboedit")]
    ComboEdit = 1,
    [EnumValue("simple")]
    Simple = 2,
}

/// <summary>
/// Three alignment tokens where Center, not Left, is 0.
/// </summary>
internal enum LabelAlignmentValue
{
    [EnumValue("ctr")]
    Center = 0,
    [EnumValue("l")]
    Left = 1,
    [EnumValue("r")]
    Right = 2
}

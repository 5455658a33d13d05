/// <summary>
/// Pairs three modes with integers and EnumValue tokens. Selection is 0, so default(ActiveCellMode)
/// is Selection and not the first-declared Data.
/// </summary>
enum ActiveCellMode
{
    [EnumValue("data")]
    Data = 1,
    [EnumValue("field")]
    Field = 2,
    [EnumValue("selection")]
    Selection = 0,
}

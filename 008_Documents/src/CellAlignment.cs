/// <summary>
/// Horizontal alignment with no EnumValue tokens. Center, not Left, is 0 and is therefore the
/// default value.
/// </summary>
enum CellAlignment
{
    Center = 0,
    Left = 1,
    Right = 2,
}

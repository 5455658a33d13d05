/// <summary>
/// The drop style of a combo box control (x:DropStyle): a = Combo, b = ComboEdit, c = Simple, the
/// order in which the converters test their names.
/// </summary>
internal enum Level3Option
{
    a,
    b,
    c
}

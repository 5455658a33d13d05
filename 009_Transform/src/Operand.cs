/// <summary>
/// One property value of the format tree.
/// </summary>
internal struct Operand
{
}

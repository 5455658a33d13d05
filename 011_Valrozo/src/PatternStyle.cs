/// <summary>
/// The text orientation a drawing text box's XML names, read through <see cref="ArwRegistry"/> and
/// taken as the TxO rotation (<see cref="Pattern"/>); the members carry their position.
/// </summary>
internal enum PatternStyle
{
	a, b, c, d, e, f, g,
}

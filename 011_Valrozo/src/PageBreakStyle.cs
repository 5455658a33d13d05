/// <summary>
/// The style of a horizontal page break (<see cref="RangeReference.Style"/>): the members carry their position; a
/// break starts with <see cref="b"/> and nothing sets another.
/// </summary>
internal enum PageBreakStyle
{
	a = 0,
	b = 1,
}

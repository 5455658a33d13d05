/// <summary>
/// Values 0 to 4 by position.
/// </summary>
internal enum AlignmentKind2
{
	Kind0,
	Kind1,
	Kind2,
	Kind3,
	Kind4,
	b = Kind1,
	c = Kind2,
	d = Kind3,
	e = Kind4,
	// The kinds of a hyperlink's target.
	Url = Kind1,
	File = Kind2,
	Email = Kind3,
	Internal = Kind4,
	Local = Kind4,
}

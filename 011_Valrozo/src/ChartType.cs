/// <summary>
/// Values 0 to 5 by position.
/// </summary>
internal enum ChartType
{
	Type0,
	Type1,
	Type2,
	Type3,
	Type4,
	Type5,
	a = Type0,
	b = Type1,
	c = Type2,
	d = Type3,
	e = Type4,
	f = Type5,
	/// <summary>The type of a property value (<see cref="NamedItem.ValueKind"/>).</summary>
	Boolean = Type0,
	Date = Type1,
	Float = Type2,
	Int = Type3,
	String = Type4,
	Unsigned = Type5,
}

/// <summary>
/// Declares small int-backed enums and two interfaces for worksheet code. Several enums give a
/// second name to a value already declared, so the alias and its target are equal and convert to
/// the same int. Edges holds 1, 2, 4 and 8, each a single bit, so any bitwise OR of them is a
/// distinct number from 1 to 15.
/// </summary>
internal enum Edges : int
{
	Value2 = 2,
	Value4 = 4,
	Value1 = 1,
	Value8 = 8,
}

internal enum Sign2 : int
{
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
}

internal enum Pattern : int
{
	/// <summary>
	/// Mixed is the only negative member, and default(Pattern) is Value0, not Mixed.
	/// </summary>
	Mixed = -2,
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
	Value3 = 3,
	/// <summary>
	/// b, c and d share values with Value1 to Value3, so Enum.ToString on 1, 2 or 3 may return
	/// either name; compare values, not names.
	/// </summary>
	b = Value1,
	c = Value2,
	d = Value3,
}

internal interface IWorksheetPart : IContextProvider, IDisposableResource
{
	void Add(string name, IVisualElement element);

	void Reset();

	IVisualElement Fetch(int index);

	void Assign(int row, int column, IVisualElement element);

	string Caption { get; set; }

	string Name { get; }

	/// <summary>Whether the part holds text in its own runs.</summary>
	bool IsReady { get; }

	/// <summary>Ends a change and gives the part's text back to what holds it.</summary>
	void Finish();

	/// <summary>Drops the formatting runs of the text; the text stays.</summary>
	void b();
}

internal enum Rank : int
{
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
	Value3 = 3,
	Value4 = 4,
	Value5 = 5,
	Value6 = 6,
	Value7 = 7,
	Value8 = 8,
	Value9 = 9,
	Value10 = 10,
	Value11 = 11,
	Value12 = 12,
	Value13 = 13,
	Value14 = 14,
	Value15 = 15,
	Value16 = 16,
	a = Value0,
	b = Value1,
	c = Value2,
	d = Value3,
	e = Value4,
	f = Value5,
	g = Value6,
	h = Value7,
	i = Value8,
	j = Value9,
	k = Value10,
	l = Value11,
	m = Value12,
	n = Value13,
	o = Value14,
	p = Value15,
	q = Value16,
}

internal enum Step : int
{
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
	Value3 = 3,
	Value4 = 4,
	/// <summary>
	/// c, Value2 and Bottom are all 2, and Top through Distributed map to 0 through 4 in order.
	/// </summary>
	c = Value2,
	Top = Value0,
	Center = Value1,
	Bottom = Value2,
	Justify = Value3,
	Distributed = Value4,
}

internal enum Priority : int
{
	Value2 = 2,
	Value7 = 7,
	Value4 = 4,
	Value5 = 5,
	Value1 = 1,
	Value3 = 3,
	Value6 = 6,
}

internal enum Tone : int
{
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
	Value3 = 3,
	Value4 = 4,
	Value5 = 5,
	Value6 = 6,
	Value7 = 7,
	Value8 = 8,
	Value9 = 9,
	Value10 = 10,
	Value11 = 11,
	Value12 = 12,
	Value13 = 13,
	Value14 = 14,
	Value15 = 15,
	Value16 = 16,
}

internal interface ISheetItem : IStyledNode
{
	/// <summary>
	/// Each pair is two overloaded methods rather than a C# property: Label("x") sets the value and
	/// Label() reads it.
	/// </summary>
	string Label();
	void Label(string value);

	bool IsEnabled();
	void IsEnabled(bool value);

	int Sequence();
	void Sequence(int value);

	bool IsVisible();
	void IsVisible(bool value);

	int Weight();
	void Weight(int value);
}

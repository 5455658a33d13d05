/*
 * Declares more int-backed enums, three interfaces and a holder of string-to-int tables. Lookups
 * keeps its 24 dictionaries in static fields, so all users of the class share one copy of each
 * table. No table exists until some code assigns it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Value5 has three names (Value5, f and Path), and Value4 also answers to e.
/// </summary>
internal enum Phase : int
{
	Ended = 0,
	Empty2 = 1,
	Terminated = 2,
	Failed = 3,
	Value4 = 4,
	Value5 = 5,
	e = Value4,
	f = Value5,
	/// <summary>The gradient from the centre (a path).</summary>
	Path = Value5,
}

internal enum Toggle : int
{
	Off = 0,
	On = 1,
	a = Off,
}

internal enum Level : int
{
	Value0 = 0,
	Blank = 1,
	Value2 = 2,
	Value3 = 3,
	Empty2 = 4,
	a = Value0,
	c = Value2,
	d = Value3,
	Text = Value2,
}

internal enum Mode : int
{
	Value0 = 0,
	/// <summary>
	/// Value255 is the largest member. Casting any other int to Mode gives an unnamed value rather
	/// than an error, because enum casts do not check range.
	/// </summary>
	Value255 = 255,
	Value1 = 1,
	Default = Value0,
}

/// <summary>
/// An interface can only extend interfaces, so CellRange is an interface here, and an implementer
/// must supply its members as well as Handle.
/// </summary>
internal interface IPairHandler : CellRange
{
	void Handle(int first, int second);
}

internal class Lookups
{
	/// <summary>
	/// Like every static reference field, each table starts as null, so a lookup before assignment
	/// throws NullReferenceException.
	/// </summary>
	internal static Dictionary<string, int> TokenTable01;
	internal static Dictionary<string, int> TokenTable02;
	internal static Dictionary<string, int> TokenTable03;
	internal static Dictionary<string, int> TokenTable04;
	internal static Dictionary<string, int> TokenTable05;
	internal static Dictionary<string, int> TokenTable06;
	internal static Dictionary<string, int> TokenTable07;
	internal static Dictionary<string, int> TokenTable08;
	internal static Dictionary<string, int> TokenTable09;
	internal static Dictionary<string, int> TokenTable10;
	internal static Dictionary<string, int> TokenTable11;
	internal static Dictionary<string, int> TokenTable12;
	internal static Dictionary<string, int> TokenTable13;
	internal static Dictionary<string, int> TokenTable14;
	internal static Dictionary<string, int> TokenTable15;
	internal static Dictionary<string, int> TokenTable16;
	internal static Dictionary<string, int> TokenTable17;
	internal static Dictionary<string, int> TokenTable18;
	internal static Dictionary<string, int> TokenTable19;
	internal static Dictionary<string, int> TokenTable20;
	internal static Dictionary<string, int> TokenTable21;
	internal static Dictionary<string, int> TokenTable22;
	internal static Dictionary<string, int> TokenTable23;
	internal static Dictionary<string, int> TokenTable24;
}

internal interface IListEntries
{
	IList<IDisplayTarget> Entries { get; }

	Tone Mode { set; }

	bool Enabled { get; set; }

	bool Pinned { set; }

	bool Visible { get; set; }
}

internal enum Direction : int
{
	Default2 = 7,
	Value1 = 1,
	Value3 = 3,
	Value0 = 0,
	Value2 = 2,
	b = Value1,
	c = Value3,
	d = Value0,
	e = Value2,
}

/// <summary>
/// IEnumerable is the non-generic form, so a foreach over an IRowSet yields object items that the
/// caller must cast.
/// </summary>
internal interface IRowSet : IEnumerable
{
	CellFormula Resolve(CellFormula formula);

	CellFormula Find(string name);

	CellFormula FindIn(string name, CellRange range);

	CellFormula FindPath(string name, string path);

	/// <summary>The name of that name, or null.</summary>
	CellFormula d(string name);

	void Remove(string name);

	void RemoveAt(int index);

	void Clear();

	int Count { get; }

	CellFormula NotifyEntries(int index);

	bool ContainsName(string name);

	Worksheet Parts();
}

internal enum Style : int
{
	/// <summary>
	/// No member is 0, so default(Style) and an unset field of this type hold a value with no name.
	/// </summary>
	DiagonalDown = 5,
	DiagonalUp = 6,
	Bottom2 = 9,
	Left2 = 7,
	Right2 = 10,
	Top2 = 8,
}

internal enum Flavor : int
{
	Value5 = 5,
	Value0 = 0,
	Value6 = 6,
	b = Value0,
	Auto = Value0,
}

/// <summary>
/// Most values lie between 61440 (0xF000) and 61466, a few between 61720 and 61728, and Unknown is
/// 65535 (0xFFFF), so every value fits in 16 bits. PictureStore, DrawingGroup and Properties reuse
/// values already named.
/// </summary>
internal enum CommandId : int
{
	AlignRule = 61459,
	Anchor = 61454,
	ArcRule = 61460,
	Bse = 61447,
	BStoreContainer = 61441,
	CalloutRule = 61463,
	ChildAnchor = 61455,
	ClientAnchor = 61456,
	ClientData = 61457,
	ClientRule = 61461,
	ClientTextbox = 61453,
	Clsid = 61462,
	ColorMru = 61722,
	ColorScheme = 61728,
	ConnectorRule = 61458,
	DeletedPspl = 61725,
	Dg = 61448,
	DgContainer = 61442,
	Dgg = 61446,
	DggContainer = 61440,
	OleObject = 61727,
	Opt = 61451,
	RegroupItems = 61720,
	Selection = 61721,
	SolverContainer = 61445,
	Sp = 61450,
	SpContainer = 61444,
	Spgr = 61449,
	SpgrContainer = 61443,
	SplitMenuColors = 61726,
	Textbox = 61452,
	Unknown = 65535,
	i = ClientData,
	k = ClientTextbox,
	q = Dg,
	r = DgContainer,
	z = Sp,
	aa = SpContainer,
	ab = Spgr,
	ac = SpgrContainer,
	BlipEmf = 61466,
	PictureStore = BStoreContainer,
	DrawingGroup = Dgg,
	Properties = Opt,
}

/*
 * Value sets and interfaces shared across the library. Every enum numbers its members explicitly,
 * and many add letter or descriptive aliases that share a value with a numbered member.
 */
using System;

/// <summary>
/// ManifestSerializer writes nothing for Value0 and looks up a name by the integer of any other
/// value. The numbers carry the meaning, not the declared order.
/// </summary>
internal enum Operation : int
{
	Value101 = 101,
	Value103 = 103,
	Value102 = 102,
	Value104 = 104,
	Value105 = 105,
	Value0 = 0,
	Value107 = 107,
	Value109 = 109,
	Value110 = 110,
}

/// <summary>
/// Flags lets Value1 and Value2 combine, so 3 means both are set and None means neither.
/// </summary>
[Flags]
internal enum Options : int
{
	None = 0,
	Value1 = 1,
	Value2 = 2,
	/// <summary>
	/// a, b and c are the same values as None, Value1 and Value2, so they compare equal and combine
	/// freely with them.
	/// </summary>
	a = None,
	b = Value1,
	c = Value2,
}

internal interface IChartLayout
{
	int Left { get; set; }

	int Top { get; set; }

	int Width { get; set; }

	int Height { get; set; }

	bool IsLocked { get; set; }

	bool IsPrinting { get; set; }

	int Scale { get; set; }

	int Offset { get; set; }

	bool IsSelected { get; set; }

	Valrozo.Documents.Xls.XlsBubbleSize BubbleSize { get; set; }

	Valrozo.Documents.Xls.XlsSplitType SplitType { get; set; }

	int Spacing { get; set; }
}

internal enum Anchor : int
{
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
	Value3 = 3,
	a = Value0,
	b = Value1,
	c = Value2,
	d = Value3,
}

internal enum Position2 : int
{
	Value2 = 2,
	Value1 = 1,
	b = Value1,
	// The page orientation: portrait (SETUP fPortrait set), landscape (fPortrait cleared).
	Normal = Value1,
	Rotated = Value2,
	/// <summary>
	/// Default resolves through Normal to 1.
	/// </summary>
	Default = Normal,
}

internal enum Tier : int
{
	Backward = 0,
	Forward = 1,
	Standard = 2,
	/// <summary>
	/// Above has value 0, so it equals Backward.
	/// </summary>
	Above = Backward,
}

/// <summary>
/// The indexer returns merged parts by position; Count bounds the valid index range.
/// </summary>
internal interface IRangeCollection
{
	void Resize(int first, int second);

	void Merge(IWorksheetPart2 first, IWorksheetPart2 second);

	void Unmerge(IWorksheetPart2 first, IWorksheetPart2 second);

	int Count { get; }

	IWorksheetPart2 a(int index);
}

internal interface ICellStyle
{
	bool IsBordered { get; set; }

	bool IsShaded { get; set; }

	bool IsFilled { get; set; }

	bool IsWrapped { get; set; }
}

internal enum Stage : int
{
	Value0 = 0,
	Value1 = 1,
	Value2 = 2,
	Value3 = 3,
	Value4 = 4,
	Value5 = 5,
	Value6 = 6,
	Value7 = 7,
	a = Value0,
	b = Value1,
	c = Value2,
	d = Value3,
	e = Value4,
	f = Value5,
	g = Value6,
	h = Value7,
	/// <summary>
	/// Each value from 0 to 7 has three names. Enum.ToString on such a value may return any of
	/// them, so code should compare values, not names.
	/// </summary>
	General = Value0,
	Left = Value1,
	Center = Value2,
	Right = Value3,
	Fill = Value4,
	Justify = Value5,
	CenterAcrossSelection = Value6,
	Distributed = Value7,
}

internal enum Category : int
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
	Value17 = 17,
	Value18 = 18,
	/// <summary>
	/// Only 0 and 6 have letter aliases here.
	/// </summary>
	a = Value0,
	g = Value6,
}

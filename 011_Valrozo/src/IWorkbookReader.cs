using System.Drawing;

/// <summary>A range of cells seen as areas: <see cref="CellRange2"/>.</summary>
internal interface IWorkbookReader
{
	/// <summary>The areas, 0-based.</summary>
	Rectangle[] GetRegions();

	/// <summary>Number of cells.</summary>
	int Version();

	/// <summary>The same areas in another workbook, the sheets looked up by name in the map.</summary>
	CellRange Read(object owner, System.Collections.Hashtable names, Document2 document);

	/// <summary>The factory of the range's objects (its <see cref="OwnerContext"/>).</summary>
	object j();

	/// <summary>The sheet of the range.</summary>
	Worksheet ed();

	/// <summary>Removes the conditional formats of the range's areas.</summary>
	void Reset();
}

using System;
using System.Collections;

/// <summary>
/// The declarations of <see cref="CellRange2"/> that are lost: the sheet and workbook a range belongs to,
/// its bounds, the constructor, and the checks its members begin with.
/// </summary>
internal partial class CellRange2 : CellRange
{
	/// <summary>The worksheet.</summary>
	protected Worksheet engine;

	/// <summary>The workbook.</summary>
	protected Document2 sheet;

	/// <summary>Bounds, 1-based: first and last column, first row (<c>RowEnd</c>) and last row (<c>RowStart</c>).</summary>
	protected int ColumnStart;
	protected int ColumnEnd;
	protected int RowEnd;
	protected int RowStart;

	/// <summary>The view of a single cell's format, made on first use.</summary>
	protected BoundWrapper cursor;

	/// <summary>The rich-text writer of the range's text, made on first use.</summary>
	protected EditSession output;

	/// <summary>The format view attached from a conditional format.</summary>
	protected CellView format;

	private static Rank[] PrimaryTypes;
	private static Rank[] SecondaryTypes;
	private static CellRange2.CellKind[] ModeOptions;

	/// <summary>The records of the range's cells, read once by the members that go through all of them.</summary>
	private ArrayList cellCache;
	private bool cacheLoaded;

	internal CellRange2(OwnerContext owner, object worksheet, int firstColumn, int firstRow, int lastColumn, int lastRow)
	{
		this.engine = (Worksheet)worksheet;
		this.sheet = this.engine.GetWorkbook();
		this.ColumnStart = Math.Min(firstColumn, lastColumn);
		this.ColumnEnd = Math.Max(firstColumn, lastColumn);
		this.RowEnd = Math.Min(firstRow, lastRow);
		this.RowStart = Math.Max(firstRow, lastRow);
	}

	/// <summary>A range without bounds yet; <see cref="BoundStub"/> places it on one cell after another.</summary>
	internal CellRange2(OwnerContext owner, Worksheet worksheet)
		: this(owner, worksheet, 1, 1, 1, 1)
	{
	}

	/// <summary>First row.</summary>
	internal int TopRow()
	{
		return this.RowEnd;
	}

	/// <summary>First column.</summary>
	internal int LeftColumn()
	{
		return this.ColumnStart;
	}

	/// <summary>Throws when the range's sheet has been removed from its workbook.</summary>
	internal void CheckValid()
	{
		if (this.engine == null || this.engine.disposed)
		{
			throw new ObjectDisposedException(Module.Decode("", 3));
		}
	}

	internal void EnsureValid()
	{
		this.CheckValid();
	}

	/// <summary>Checks the range and brings its sheet's parts up to date.</summary>
	internal void l()
	{
		this.CheckValid();
		this.engine.Refresh();
	}
}

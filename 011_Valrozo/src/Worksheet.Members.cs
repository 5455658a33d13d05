using System;
using System.Collections;
using System.Drawing;

/// <summary>Makes the format handle of a column or row at an index when it has none.</summary>
internal delegate CellHandle CellFactory(int index);

/// <summary>
/// The autofilter state that ranges of a sheet were given (<see cref="CellRange2.SetFlag"/>): true, false, or none,
/// by the area of the range.
/// </summary>
internal class FilterState
{
	private Hashtable states = new Hashtable();

	internal void a(IWorkbookReader range, bool? state)
	{
		object key = FilterState.KeyOf(range);
		if (state == null)
		{
			this.states.Remove(key);
			return;
		}
		this.states[key] = state.Value;
	}

	internal bool? GetState(IWorkbookReader range)
	{
		object state = this.states[FilterState.KeyOf(range)];
		return state == null ? (bool?)null : (bool)state;
	}

	internal void Reset()
	{
		this.states.Clear();
	}

	private static object KeyOf(IWorkbookReader range)
	{
		Rectangle[] regions = range.GetRegions();
		return regions.Length == 0 ? Rectangle.Empty : regions[0];
	}
}

/// <summary>Members of <see cref="Worksheet"/> that its callers reach under names the pieces lack.</summary>
internal partial class Worksheet
{
	/// <summary>The shared strings were renumbered (old index to new): the string cells follow.</summary>
	internal void b(IDictionary map)
	{
		this.cellStore.GetRows().ApplyMap(map);
	}

	/// <summary>Builds the sheet's parts from its kept records, as every member that reads it does first.</summary>
	internal void EnsureLoaded()
	{
		this.Refresh();
	}

	void IActivatable.GetColumns()
	{
		this.Refresh();
	}

	object IValueConverter.Convert(object owner)
	{
		return this.Clone4(owner, true);
	}

	/// <summary>A validation equal to one already kept takes its areas.</summary>
	private void MergeNodes(RecordTable3 existing, RecordTable3 node)
	{
		existing.AddItems(node.Records());
	}

	/// <summary>The default font changed: the standard widths and heights follow it.</summary>
	private void OnDefaultFontChanged(object sender, EventArgs e)
	{
		this.go();
	}

	private void a(object sender, EventArgs e)
	{
		this.OnDefaultFontChanged(sender, e);
	}

	/// <summary>Scrolls the window so that <paramref name="row"/> is its top row.</summary>
	internal void ScrollBy(int row)
	{
		this.SetScrollOffsetY(row);
	}

	/// <summary>The size of a cell's text in its font, in points; the rotation of its format turns it.</summary>
	private SizeF MeasureCellContent(long key, bool vertical, RichTextDocument document, bool wrap)
	{
		CellAddress cell = this.cellStore.l(key);
		if (cell == null)
		{
			return SizeF.Empty;
		}
		int rotation;
		FontItem font = this.ResolveOwner(cell, out rotation);
		string text = this.GetDisplayText(CellRange2.GetRowPart(key), CellRange2.LowWord(key));
		SizeF size = font.MeasureTextSize(text ?? string.Empty);
		if (rotation != 0)
		{
			float extent = this.MeasureRotated(size, rotation, vertical);
			return vertical ? new SizeF(size.Width, extent) : new SizeF(extent, size.Height);
		}
		return size;
	}

	/// <summary>The default cell format, whose font the column widths are measured in.</summary>
	internal CellFormat5 Descriptor()
	{
		return base.ownerWorkbook.GetCellFormats().a(base.ownerWorkbook.GetDefaultStyleIndex());
	}

	/// <summary>Whether the next entry of a sorted list is <paramref name="value"/>; the position moves past it.</summary>
	private static bool ConsumeIndex(System.Collections.Generic.List<int> list, ref int position, int value)
	{
		if (list == null || position >= list.Count || list[position] != value)
		{
			return false;
		}
		position++;
		return true;
	}

	/// <summary>The width of a column, in the units <see cref="GetRowIndex"/> gives it.</summary>
	private void SetRowValue(int column, int width)
	{
		this.ApplyColumnWidthPixels(column, width);
	}

	/// <summary>A blank cell.</summary>
	internal void a(int row, int column) { this.SetBlank(row, column); }

	/// <summary>An error value typed as text ("#N/A", ...).</summary>
	internal void c(int row, int column, string text, bool parse) { this.SetErrorValue(row, column, text); }

	/// <summary>A hidden column shown again takes a width.</summary>
	private void LinkRows(int column, double width) { this.ApplyColumnWidth(column, width); }

	/// <summary>The SORT records, which stand after the column information.</summary>
	internal ArrayList e()
	{
		if (this.bands == null)
		{
			this.bands = new ArrayList();
		}
		return this.bands;
	}

	/// <summary>A sheet of an Office Open XML package reads its part before its cells move.</summary>
	internal void a(DocumentPackage package)
	{
		this.Refresh();
	}

	/// <summary>An empty range of several areas of this sheet.</summary>

	/// <summary>The areas of both ranges as one range.</summary>
	internal CellRange Union(CellRange first, CellRange second)
	{
		IItemCollection union = this.GetRenderSettings();
		union.Add(first);
		union.Add(second);
		return union;
	}
}

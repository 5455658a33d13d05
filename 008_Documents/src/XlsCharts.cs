using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

/// <summary>The kinds of chart a sheet can hold, each made from its chart template.</summary>
internal enum ChartKind
{
	/// <summary>Bars (horizontal).</summary>
	a = 0,

	/// <summary>Doughnut.</summary>
	b = 1,

	/// <summary>Columns.</summary>
	c = 2,

	/// <summary>Lines.</summary>
	e = 4,

	/// <summary>Bubbles.</summary>
	g = 6,

	/// <summary>Pie.</summary>
	h = 7,

	/// <summary>Area.</summary>
	i = 8,

	/// <summary>Radar.</summary>
	j = 9,

	/// <summary>Scatter.</summary>
	k = 10,

	/// <summary>Surface.</summary>
	l = 11
}

/// <summary>A chart placed on a sheet: its drawing shape and its chart (d).</summary>
internal class ChartObjectPart
{
	private readonly DrawingShape shape;

	public ChartObjectPart(DrawingShape shape)
	{
		this.shape = shape;
	}

	public ChartSheetSource d()
	{
		return this.shape.Chart;
	}
}

/// <summary>
/// The chart substream of a chart on a sheet: its page setup, its units and its chart formats
/// (flh), which the series are added to, between BOF and EOF.
/// </summary>
internal class ChartSheetSource
{
	public ResourceDirectory flh;

	public ChartSheetSource(ResourceDirectory formats)
	{
		this.flh = formats;
	}

	public static ResourceDirectory Formats(ChartKind kind, ResourceContext context)
	{
		switch (kind)
		{
		case ChartKind.a:
			return new FilterList(context);
		case ChartKind.b:
			return new TagList2(context);
		case ChartKind.e:
			return new SortList(context);
		case ChartKind.g:
			return new RowCollection(context);
		case ChartKind.h:
			return new GroupList(context);
		case ChartKind.i:
			return new LayoutList(context);
		case ChartKind.j:
			return new StyleList(context);
		case ChartKind.k:
			return new ColumnCollection(context);
		case ChartKind.l:
			return new MarkerList(context);
		default:
			return new SelectionList(context);
		}
	}

	public IEnumerable<BiffRecord> Records(Filter2 context)
	{
		yield return ChartRecords.Make(0x0809, new byte[] { 0x00, 0x06, 0x20, 0x00, 0xBB, 0x0D, 0xCC, 0x07, 0, 0, 0, 0, 0x06, 0x03, 0, 0 });
		yield return ChartRecords.Make(0x0014, new byte[0]);
		yield return ChartRecords.Make(0x0015, new byte[0]);
		yield return ChartRecords.Make(0x0083, new byte[2]);
		yield return ChartRecords.Make(0x0084, new byte[2]);
		byte[] setup = new byte[34];
		setup[2] = 100;
		setup[4] = setup[6] = setup[8] = 1;
		setup[10] = 0x06;
		BitConverter.GetBytes(0.3).CopyTo(setup, 16);
		BitConverter.GetBytes(0.3).CopyTo(setup, 24);
		setup[32] = 1;
		yield return ChartRecords.Make(0x00A1, setup);
		yield return ChartRecords.Make(0x0033, new byte[] { 0x03, 0x00 });
		yield return ChartRecords.Make(0x1001, new byte[2]);
		foreach (BiffRecord record in this.flh.EnumerateEntryChunks(context))
		{
			if (record != null)
			{
				yield return record;
			}
		}
		yield return ChartRecords.Make(0x000A, new byte[0]);
	}
}

internal partial class SheetSource
{
	/// <summary>A chart of the kind between the cells, with no series yet.</summary>
	public ChartObjectPart AddChart(ushort firstRow, ushort firstColumn, ushort lastRow, ushort lastColumn, ChartKind kind)
	{
		DrawingShape shape = new DrawingShape();
		shape.Row1 = firstRow;
		shape.Column1 = firstColumn;
		shape.Row2 = lastRow;
		shape.Column2 = lastColumn;
		shape.Chart = new ChartSheetSource(ChartSheetSource.Formats(kind, new ResourceContext(this.Owner)));
		this.Source.GetShapes().Add(shape);
		return new ChartObjectPart(shape);
	}
}

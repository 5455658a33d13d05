/*
 * Translates indexes from a source into the current workbook's style, fill and border indexes, and
 * converts colors to and from indexes in the shared palette. The dictionaries map source indexes
 * to target indexes. Document must be set before CurrentWorkbook or the workbook lookups are used,
 * and CellContext must be set before GetSheetItem is called.
 */
using Valrozo.Documents.Spreadsheets;

using System;
using System.Collections.Generic;

internal class SpreadsheetStyleMapper
{
	public SpreadsheetStyleMapper()
	{
		this.StyleMap = new Dictionary<int, int>();
		this.FillMap = new Dictionary<int, int>();
		this.FormatMap = new Dictionary<int, int>();
	}

	#region Public Instance Properties
	public SpreadsheetDocument Document
	{
		get
		{
			return document;
		}
		set
		{
			document = value;
		}
	}

	public Workbook CurrentWorkbook
	{
		get
		{
			return this.Document.Workbook;
		}
	}

	public WorkbookPart CellContext
	{
		get
		{
			return cellContext;
		}
		set
		{
			cellContext = value;
		}
	}

	public void HandleRow(Column2 column, Row row)
	{
	}

	public Dictionary<int, int> FillMap
	{
		get
		{
			return fillMap;
		}
		private set
		{
			fillMap = value;
		}
	}

	public Dictionary<int, int> StyleMap
	{
		get
		{
			return styleMap;
		}
		private set
		{
			styleMap = value;
		}
	}

	private SpreadsheetDocument document;

	private WorkbookPart cellContext;

	private Dictionary<int, int> fillMap;

	private Dictionary<int, int> styleMap;

	private Dictionary<int, int> formatMap;

	private Dictionary<int, int> borderMap;
	#endregion

	#region Public Instance Methods
	public Dictionary<int, int> FormatMap
	{
		get
		{
			return formatMap;
		}
		private set
		{
			formatMap = value;
		}
	}

	public Dictionary<int, int> BorderMap
	{
		get
		{
			return borderMap;
		}
		private set
		{
			borderMap = value;
		}
	}

	/// <summary>
	/// A null index, or one that is not in StyleMap, falls back to style 0. For example, if the map
	/// holds 7→3, then 7 gives 3 and 9 gives 0. Each value is cast to ushort.
	/// </summary>
	public ushort MapStyleIndex(ushort? styleIndex)
	{
		ushort index = 0;
		if (styleIndex == null || !this.StyleMap.ContainsKey((int)styleIndex.Value))
		{
			index = 0;
		}
		else
		{
			index = (ushort)this.StyleMap[(int)styleIndex.Value];
		}
		return index;
	}

	/// <summary>
	/// Gives 0 for a null color, a color without a value, or a color the palette lacks, so 0 also
	/// means "not found".
	/// </summary>
	public int ToColorIndex(Color color)
	{
		bool flag = color != null;
		if (flag)
		{
			bool flag2 = color.Value != null && color.Value != null;
			if (flag2)
			{
				int? num = ColorPalette.Shared.IndexOf(color);
				bool flag3 = num == null && num == null;
				if (flag3)
				{
					return 0;
				}
				return num.Value;
			}
		}
		return 0;
	}

	public Color FromColorIndex(int index)
	{
		return ColorPalette.Shared.ColorAt(index);
	}

	public void ApplyStylesheet(CellSource source, Valrozo.Documents.Spreadsheets.Cell cell)
	{
		// Every cell gets the workbook's stylesheet, and source is not read.
		cell.Stylesheet = this.CurrentWorkbook.StyleSheeet;
	}

	public int? GetFillIndex(Fill fill)
	{
		return this.CurrentWorkbook.GetFillIndex(fill);
	}

	public int? GetBorderIndex(CellBorder border)
	{
		return this.CurrentWorkbook.GetBorderIndex(border);
	}

	public FontPart GetSheetItem(int index)
	{
		// Indexes 0–3 pass through unchanged and 4 maps to d(0). A higher index shifts down by one
		// while index-1 is below e(), so 6 reads d(5); otherwise it falls back to d(0).
		return (index < 4) ? this.CellContext.b().d().av().d(index) : ((index == 4) ? this.CellContext.b().d().av().d(0) : ((index - 1 < this.CellContext.b().d().av().e()) ? this.CellContext.b().d().av().d(index - 1) : this.CellContext.b().d().av().d(0)));
	}
	#endregion
}

/// <summary>
/// The members of <see cref="Worksheet"/> the SpreadsheetML 2003 reader and writer call: the default row height
/// (DEFAULTROWHEIGHT, in points), the standard column width (DEFCOLWIDTH, in the unit of the column widths), the
/// protection, the tab colour, the panes' selections and split, and the zoom.
/// </summary>
internal partial class Worksheet
{
	internal double GetDefaultRowHeight() { return this.cp(); }

	internal void SetDefaultRowHeight(double points) { this.Header.SetCurrentIndex((int)(points * 20)); }

	/// <summary>Whether the default row height was set apart from the default font.</summary>
	internal void SetCustomRowHeight(bool value) { this.Header.SetIndexDirty(value); }

	internal double GetDefaultColumnWidth() { return this.bo(); }

	internal double GetStandardWidth() { return this.bo(); }

	internal void SetDefaultColumnWidth(double width) { this.zoomFactor = width; }

	internal bool IsProtected() { return this.IsSheetProtected(); }

	internal void SetProtected(bool value) { this.sheetProtected = value; }

	internal Alignment2 GetTabColorIndex() { return this.GetBaseBinding(); }

	/// <summary>The selections of the window's panes (SELECTION records).</summary>
	internal System.Collections.ArrayList GetPaneSelections()
	{
		this.Refresh();
		return this.dirtyFrames;
	}

	/// <summary>The zoom of the sheet's window in percent.</summary>
	internal int GetZoom() { return this.gq(); }

	/// <summary>The horizontal position of the split of the window (PANE x).</summary>
	internal void u(int x)
	{
		this.Refresh();
		if (this.Comments == null)
		{
			this.InitializeStyles();
		}
		this.Comments.SetOffset0(x);
	}

	/// <summary>The selection records of the window's panes, to which the 2003 reader adds.</summary>
	internal System.Collections.ArrayList ae()
	{
		return this.GetPaneSelections();
	}

	/// <summary>
	/// The bounds of the used columns (DIMENSIONS colMic and colMac); the 2003 table reader sets them to the width of
	/// the sheet before it reads the table's columns and rows, which track only the used rows.
	/// </summary>
	internal void SetFirstIndex(int column) { this.SetFirstColumn(column); }

	internal void SetLastIndex(int column) { this.SetLastColumn(column); }

	/// <summary>The workbook, whose file format bounds the sheet's rows and columns.</summary>
	internal Document2 GetLimits() { return base.ownerWorkbook; }
}

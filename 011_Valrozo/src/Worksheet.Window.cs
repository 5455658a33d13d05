using System.Collections;

/// <summary>
/// The sheet's window options (WINDOW2): whether the sheet is selected and active, gridlines, headings, zero values,
/// frozen panes and the tab colour. The readers set them and the writers read them through one record.
/// </summary>
internal partial class Worksheet
{
	private LayoutNode window;

	internal LayoutNode GetWindow()
	{
		if (this.window == null)
		{
			ArrayList kept = this.Kept(Worksheet.Window2Id);
			this.window = kept.Count > 0 ? (LayoutNode)kept[0] : (LayoutNode)RecordFactory2.Create(RecordKind2.Code574);
		}
		return this.window;
	}

	/// <summary>
	/// Freezes the panes above and left of the range's first cell (PANE x and y, WINDOW2 fFrozen and
	/// fFrozenNoSplit); at the first cell the panes are unfrozen.
	/// </summary>
	internal void e(CellRange range)
	{
		this.Refresh();
		int column = range.FirstColumn() - 1;
		int row = range.FirstRow() - 1;
		bool frozen = row > 0 || column > 0;
		if (!frozen)
		{
			this.Comments = null;
		}
		else
		{
			if (this.Comments == null)
			{
				this.InitializeStyles();
			}
			this.Comments.SetOffset0(column);
			this.Comments.SetOffset2(row);
		}
		this.GetWindow().k(frozen);
		this.GetWindow().f(frozen);
	}

	internal LayoutNode GetPaneLayout() { return this.GetWindow(); }
	internal LayoutNode GetSelectionState() { return this.GetWindow(); }
}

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

	internal LayoutNode gw() { return this.GetWindow(); }
	internal LayoutNode GetPaneLayout() { return this.GetWindow(); }
	internal LayoutNode GetSelectionState() { return this.GetWindow(); }
}

/// <summary>The members the range renderer (<see cref="ReportRenderer"/>) calls on a worksheet under its own names.</summary>
internal static class RenderCalls
{
	/// <summary>The height of a row in pixels.</summary>
	internal static int s(this Worksheet sheet, int row) { return sheet.GetRowHeightInPixels(row); }

	/// <summary>Whether the grid has the default colour.</summary>
	internal static bool gi(this Worksheet sheet) { return sheet.GetSelectionState().UsesDefaultGridColor(); }

	/// <summary>The palette index of the grid colour.</summary>
	internal static Alignment2 gv(this Worksheet sheet) { return (Alignment2)sheet.GetSelectionState().GetGridColor(); }
}

/// <summary>The members the conditional format list of a range (<see cref="RecordList2"/>) calls on the range.</summary>
internal static class RangeReaderCalls
{
	/// <summary>Brings the range up to date with its sheet.</summary>
	internal static void Reset(this IWorkbookReader range) { ((CellBase)range).Refresh(); }

	/// <summary>The context of the range's sheet.</summary>
	internal static OwnerContext j(this IWorkbookReader range) { return ((CellRange2)range).ed().Owner(); }

	/// <summary>The range's sheet.</summary>
	internal static Worksheet ed(this IWorkbookReader range) { return ((CellRange2)range).ed(); }
}

/// <summary>The legend of a colour scale rule, as its synced wrapper reaches it.</summary>
internal static class RuleCalls
{
	internal static CommentInfo dj(this CellFormat2 rule) { return rule.Comment(); }
}

/// <summary>The text of a text box and its font, as the control reader sets a caption.</summary>
internal static class TextBoxCalls
{
	/// <summary>The text of the text box.</summary>
	internal static RichTextDocument f(this PropertyStore textBox) { return textBox.Store(); }

	/// <summary>The font of a text.</summary>
	internal static IVisualElement di(this RichTextDocument text) { return text.Caption(); }
}

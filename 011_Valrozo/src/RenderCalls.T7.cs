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

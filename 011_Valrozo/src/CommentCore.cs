/// <summary>
/// A cell comment as the comment collections and the public comment reach it: the comment shape
/// (<see cref="CanvasPanel"/>) or the comments of a range (<see cref="CompositeNode"/>). Its
/// <see cref="ISheetItem"/> members are the author (Label), the automatic size, the cell (Sequence the
/// column, Weight the row), the visibility; the cell is also <see cref="ec"/> (column) and
/// <see cref="ee"/> (row), both 1-based.
/// </summary>
internal interface CommentCore : IDeepCopyable, ISheetItem
{
	int ec();

	int ee();

	/// <summary>The text.</summary>
	string p();

	/// <summary>The rich text.</summary>
	IWorksheetPart o();
}

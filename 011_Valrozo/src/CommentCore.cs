/// <summary>
/// A cell comment as the comment collections and the public comment reach it: the comment shape
/// (<see cref="CanvasPanel"/>) or the comments of a range (<see cref="CompositeNode"/>). The cell is
/// <see cref="ec"/> (column) and <see cref="ee"/> (row), both 1-based.
/// </summary>
internal interface CommentCore
{
	/// <summary>The author.</summary>
	string Label();

	bool IsEnabled();

	int Sequence();

	void Sequence(int value);

	bool IsVisible();

	void IsVisible(bool value);

	int Weight();

	void Weight(int value);

	int ec();

	int ee();

	/// <summary>The text.</summary>
	string p();

	/// <summary>The rich text.</summary>
	IWorksheetPart o();
}

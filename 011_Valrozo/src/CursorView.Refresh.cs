/// <summary>The view of a cell format after one of its parts (the fill) was edited.</summary>
internal partial class CursorView
{
	/// <summary>The edit ends; like the format, the view has no change notification of its own.</summary>
	internal void Refresh()
	{
		this.EndUpdate();
	}
}

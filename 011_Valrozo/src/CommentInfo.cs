/// <summary>
/// Items exposes a list, and RemoveAt removes an entry by index.
/// </summary>
internal interface CommentInfo
{
	void RemoveAt(int index);
	System.Collections.Generic.IList<IColored> Items();
}

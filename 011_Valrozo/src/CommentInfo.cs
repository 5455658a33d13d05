/// <summary>
/// Items exposes a list, and SelectPalette fills it with the preset scale of that many colours.
/// </summary>
internal interface CommentInfo
{
	void SelectPalette(int index);
	System.Collections.Generic.IList<IColored> Items();
}

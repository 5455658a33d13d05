/*
 * Extends ItemBase with one boolean flag, false until SetFlagged is called and read back through
 * IsFlagged.
 */
using System.Drawing;

internal class FlaggedItem : ItemBase
{
	internal FlaggedItem(PageContext2 context, int first, int second, RectangleF bounds, string name) : base(context, first, second, bounds, name)
	{
	}

	public bool IsFlagged()
	{
		return this.flagged;
	}

	public void SetFlagged(bool value)
	{
		this.flagged = value;
	}

	private bool flagged;
}

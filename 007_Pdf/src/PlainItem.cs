/*
 * Adds nothing to ItemBase, only passing every constructor argument straight to its base.
 */
using System.Drawing;

internal class PlainItem : ItemBase
{
	internal PlainItem(PageContext2 context, int first, int second, RectangleF bounds, string name) : base(context, first, second, bounds, name)
	{
	}
}

using System.Drawing;

/// <summary>The conditional formats of a sheet under the names the ranges call them by.</summary>
internal partial class KeyedItemList
{
	/// <summary>The first conditional format whose areas meet the rectangles, or null.</summary>
	internal Cursor a(Rectangle[] rectangles) { return this.FindFirstHit(rectangles); }

	/// <summary>The conditional formats leave the rectangles.</summary>
	internal void Update(Rectangle[] rectangles) { this.RemoveMatching(rectangles); }
}

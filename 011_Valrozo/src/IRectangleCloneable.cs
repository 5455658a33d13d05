using System.Drawing;

/// <summary>
/// A reference token that can be copied whole, or cut to a rectangle of cells.
/// </summary>
internal interface IRectangleCloneable : IBoundable
{
	FormulaToken a();

	FormulaToken a(Rectangle bounds);
}

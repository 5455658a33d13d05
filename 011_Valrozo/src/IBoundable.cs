using System.Drawing;

/// <summary>
/// Something that covers a rectangle of cells.
/// </summary>
internal interface IBoundable
{
	Rectangle b();
}

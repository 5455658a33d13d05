/*
 * Holds five named colours as static fields, copied from the System.Drawing colours when the type
 * initialises; the fields are not readonly and can be reassigned.
 */
using Valrozo.Barcodes;
using System.Drawing;

internal class ColorPalette
{
	// Fields
	public static Color Black;
	public static Color White;
	public static Color Orange;
	public static Color Red;
	public static Color Blue;

	// Methods
	static ColorPalette()
	{
		Color color = Color.Black;
		ColorPalette.Black = color;
		color = Color.White;
		ColorPalette.White = color;
		color = Color.Orange;
		ColorPalette.Orange = color;
		color = Color.Red;
		ColorPalette.Red = color;
		color = Color.Blue;
		ColorPalette.Blue = color;
	}
}

/*
 * Public, writable static Color fields, which the static constructor fills once from the matching
 * System.Drawing named colors.
 */
using System.Drawing;

namespace Valrozo.Barcodes;


internal class ColorPalette
{
	public static Color BlackColor;

	public static Color WhiteColor;

	public static Color OrangeColor;

	public static Color RedColor;

	public static Color BlueColor;

	static ColorPalette()
	{
		BlackColor = Color.Black;
		WhiteColor = Color.White;
		OrangeColor = Color.Orange;
		RedColor = Color.Red;
		BlueColor = Color.Blue;
	}
}

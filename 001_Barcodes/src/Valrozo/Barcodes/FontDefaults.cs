/*
 * Holds the generic sans-serif family as a shared, reassignable default.
 */
using System.Drawing;

namespace Valrozo.Barcodes;


internal class FontDefaults
{
	public static FontFamily DefaultFontFamily = FontFamily.GenericSansSerif;
}

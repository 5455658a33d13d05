/*
 * Exposes the generic sans-serif family as a shared, reassignable default font.
 */
using Valrozo.Barcodes;
using System.Drawing;

internal class FontDefaults
{
	// Fields
	public static FontFamily DefaultFont = FontFamily.GenericSansSerif;
}

/*
 * Regular 0 plus combinable bits: Bold 1, Italic 2, Underline 4, Strikeout 8.
 */
using System;

namespace Valrozo.Documents.Pdf
{
	[Flags]
	public enum PdfFontStyle
	{
		Bold = 1,
		Italic = 2,
		Regular = 0,
		Strikeout = 8,
		Underline = 4
	}
}

/*
 * Turns each known FontEncoding value into the encoding name written for it, one fixed string per
 * value.
 */
using System;

internal static class EncodingNames
{
	public static string GetEncodingName(FontEncoding encoding)
	{
		switch (encoding)
		{
		case FontEncoding.Unknown:
			return "Unknown";
		case FontEncoding.StandardEncoding:
			return "StandardEncoding";
		case FontEncoding.MacRomanEncoding:
			return "MacRomanEncoding";
		case FontEncoding.MacExpertEncoding:
			return "MacExpertEncoding";
		case FontEncoding.WinAnsiEncoding:
			return "WinAnsiEncoding";
		case FontEncoding.PdfDocEncoding:
			return "PDFDocEncoding";
		case FontEncoding.IdentityH:
			return "Identity-H";
		// Any value outside the seven cases, including a cast of an undefined number, ends in an
		// ArgumentException.
		default:
			throw new ArgumentException();
		}
	}
}

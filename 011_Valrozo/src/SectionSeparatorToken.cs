/*
 * Matches the section separator in a format string. The token only splits the format and renders
 * nothing, so both output methods throw NotSupportedException.
 */
using System;
using System.Globalization;



internal class SectionSeparatorToken : ValueFormatter
{
	private const string Separator = ";";

	internal SectionSeparatorToken()
	{
		// ScanToken compares against Token, so it must be set here, before any scan.
		Token = Module.Decode(null, 17);
	}

	internal override string FormatText(string text, bool exact)
	{
		throw new NotSupportedException();
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		throw new NotSupportedException();
	}

	internal override int ScanToken(string format, int position)
	{
		int num = 4;
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode(null, num));
		}
		int length = format.Length;
		if (length == 0)
		{
			throw new ArgumentException(Module.Decode(null, num));
		}
		if (position < 0 || position > length - 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode(null, num), position, Module.Decode(null, num));
		}
		int tokenLength = Token.Length;
		// The comparison is case-sensitive and culture-based. A match moves past the token; no
		// match leaves the position unchanged.
		if (string.Compare(format, position, Token, 0, tokenLength) == 0)
		{
			position += tokenLength;
		}
		return position;
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.b;
	}
}

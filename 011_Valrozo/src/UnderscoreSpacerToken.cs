/*
 * Handles an underscore followed by a character, for text and numbers alike. In exact mode that
 * character is output; otherwise a decoded replacement string is.
 */
using System;
using System.Globalization;



internal class UnderscoreSpacerToken : ValueFormatter {
	private const string SpaceText = " ";
	private const char Underscore = '_';

	public UnderscoreSpacerToken()
	{
	}

	internal override string FormatText(string text, bool exact)
	{
		int num = 19;
		if (exact)
		{
			return Token;
		}
		return Module.Decode(null, num);
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		return FormatText(string.Empty, exact);
	}

	internal override int ScanToken(string format, int position)
	{
		int num = 14;
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode(null, num));
		}
		if (format.Length == 0)
		{
			throw new ArgumentException(Module.Decode(null, num));
		}
		// Position is not range-checked, so an underscore in the last place makes the read of the
		// next character throw.
		if (format[position] == '_')
		{
			this.Token = format[position + 1].ToString();
			position += 2;
		}
		return position;
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.m;
	}
}

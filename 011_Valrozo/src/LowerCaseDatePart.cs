/*
 * Formats one date part from a lower-cased copy of the matched token, using .NET's case-sensitive
 * custom date patterns. ScanToken must run before FormatNumber, because only a successful scan
 * fills lowerToken.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;



internal class LowerCaseDatePart : ValueFormatter {
	private static readonly Regex TokenPattern;
	private string lowerToken;

	public LowerCaseDatePart()
	{
	}

	internal override string FormatText(string text, bool exact)
	{
		return string.Empty;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		DateTime dateTime;
		int num = 17;
		dateTime = DateTime.FromOADate(value);
		// The decoded prefix goes before the token in the pattern, and Substring(1) drops the
		// first output character. The prefix must therefore render to exactly one character.
		return dateTime.ToString(Module.Decode(null, num) + lowerToken, culture).Substring(1);
	}

	internal override int ScanToken(string format, int position)
	{
		int next = FindNextMatch(TokenPattern, format, position);
		if (next != position)
		{
			this.lowerToken = Token.ToLower();
		}
		return next;
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.k;
	}

	static LowerCaseDatePart()
	{
		int num = 12;
		TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}
}

/*
 * Formats one date part from an upper-cased token through .NET's custom date patterns. Those
 * pattern letters are case-sensitive, so the case set by OnTextChanged decides which date part is
 * printed.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;


internal class UpperCaseDatePart : ValueFormatter
{
	private const string TwoDigitFormat = "00";

	private const int LongFormLength = 4;

	private const string TwoDigitFormatAlt = "00";

	private const int ShortFormLength = 3;

	private const int AbbreviatedLength = 3;

	private static readonly Regex TokenPattern;

	public UpperCaseDatePart ()
	{

	}

	static UpperCaseDatePart()
	{
		int num = 4;
		UpperCaseDatePart.TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}

	internal override string FormatText(string text, bool exact)
	{
		return string.Empty;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		DateTime dateTime;
		int num = 14;
		dateTime = DateTime.FromOADate(value);
		// The decoded prefix is put before the token, and Substring(1) removes the first output
		// character. The prefix must render to exactly one character for the result to hold only
		// the token's part.
		return dateTime.ToString(Module.Decode(null, num) + this.Token, culture).Substring(1);
	}

	internal override void OnTextChanged()
	{
		base.OnTextChanged();
		// Upper-casing after the base handler turns a matched token into the upper-case pattern
		// used by FormatNumber.
		this.Token = this.Token.ToUpper();
	}

	internal override int ScanToken(string format, int position)
	{
		return FindNextMatch(UpperCaseDatePart.TokenPattern, format, position);
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.j;
	}
}

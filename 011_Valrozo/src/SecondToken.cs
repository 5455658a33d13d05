/*
 * Prints the seconds of a day-based date value for a seconds token, by default rounding up once
 * the milliseconds reach half a second. A token longer than one character gives padded output.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;



internal class SecondToken : ValueFormatter
{
	private const string TwoDigitFormat = "00";

	private const int RoundingThreshold = 500;

	private static readonly Regex TokenPattern;

	/// <summary>
	/// Starts as true, and SetUseRounding is the only way to change it.
	/// </summary>
	private bool useRounding = true;

	public bool UseRounding()
	{
		return this.useRounding;
	}

	public void SetUseRounding(bool value)
	{
		this.useRounding = value;
	}

	public SecondToken()
	{
	}

	static SecondToken()
	{
		int num = 0;
		SecondToken.TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}

	internal override string FormatText(string text, bool exact)
	{
		return string.Empty;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		DateTime dateTime = DateTime.FromOADate(value);
		int second = dateTime.Second;
		int millisecond = dateTime.Millisecond;
		// With rounding on, 12.7 s prints 13 and 12.4 s prints 12. With rounding off, the
		// milliseconds are ignored.
		if (this.useRounding && millisecond >= RoundingThreshold)
		{
			second++;
		}
		if (this.Token.Length > 1)
		{
			return second.ToString(Module.Decode(null, 3));
		}
		return second.ToString();
	}

	internal override int ScanToken(string format, int position)
	{
		return FindNextMatch(SecondToken.TokenPattern, format, position);
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.g;
	}
}

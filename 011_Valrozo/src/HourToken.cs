/*
 * Prints the hour of a day-based date value for an hour token, optionally on a twelve-hour clock.
 * The length of the matched token decides the padding.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

internal class HourToken : ValueFormatter
{
	private const string TwoDigitFormat = "00";

	private static readonly Regex TokenPattern;

	private bool useTwelveHour;

	public bool UseTwelveHour()
	{
		return this.useTwelveHour;
	}

	public void SetUseTwelveHour(bool value)
	{
		this.useTwelveHour = value;
	}

	public HourToken() : base()
	{
		
	}

	static HourToken()
	{
		int num = 13;
		HourToken.TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}

	internal override string FormatText(string text, bool exact)
	{
		return string.Empty;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		DateTime dateTime = DateTime.FromOADate(value);
		int hour = dateTime.Hour;
		// Only hours above 12 are reduced, so 0.75 (18:00) prints 6. Midnight stays 0 and noon
		// stays 12.
		if (this.UseTwelveHour() && hour > 12)
		{
			hour -= 12;
		}
		// A one-character token gets no padding; longer tokens use the decoded format string.
		if (this.Token.Length <= 1)
		{
			return hour.ToString();
		}
		return hour.ToString(Module.Decode(null, 19));
	}

	internal override int ScanToken(string format, int position)
	{
		return FindNextMatch(HourToken.TokenPattern, format, position);
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.c;
	}
}

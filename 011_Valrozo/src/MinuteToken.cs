/*
 * Prints the minute of a day-based date value for a minute token, padded when the token is longer
 * than one character. The stored token is kept in lower case.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

internal class MinuteToken : ValueFormatter
{
	private const string TwoDigitFormat = "00";

	private static readonly Regex TokenPattern;

	public MinuteToken() : base()
	{
		
	}

	static MinuteToken()
	{
		int num = 6;
		MinuteToken.TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}

	internal override string FormatText(string text, bool exact)
	{
		return string.Empty;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		// 0.5 plus 5/1440 days is 12:05, giving minute 5.
		DateTime dateTime = DateTime.FromOADate(value);
		int minute = dateTime.Minute;
		if (this.Token.Length > 1)
		{
			return minute.ToString(Module.Decode(null, 5));
		}
		return minute.ToString();
	}

	internal override void OnTextChanged()
	{
		base.OnTextChanged();
		// Lower-casing after the base handler keeps the token in one case, whatever case it had in
		// the format string.
		this.Token = this.Token.ToLower();
	}

	internal override int ScanToken(string format, int position)
	{
		return FindNextMatch(MinuteToken.TokenPattern, format, position);
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.e;
	}
}

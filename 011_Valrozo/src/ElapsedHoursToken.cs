/*
 * Turns a day-based number into a whole count of elapsed hours for a format token. It finds that
 * token in a format string with a regex that is built once for the type.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

internal class ElapsedHoursToken : ValueFormatter
{
	private static readonly Regex TokenPattern;

	public ElapsedHoursToken() : base()
	{
		
	}

	static ElapsedHoursToken()
	{
		int num = 5;
		ElapsedHoursToken.TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}

	internal override string FormatText(string text, bool exact)
	{
		return string.Empty;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		// Days become hours, truncated toward zero: 1.75 gives 42 and -1.75 gives -42. The count
		// is not wrapped at 24, so 3 days print 72.
		double num = value * 24;
		if (value > 0)
		{
			num = Math.Floor(num);
		}
		else
		{
			num = Math.Ceiling(num);
		}
		int hours = (int)num;
		return hours.ToString();
	}

	internal override int ScanToken(string format, int position)
	{
		return FindNextMatch(ElapsedHoursToken.TokenPattern, format, position);
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.d;
	}
}

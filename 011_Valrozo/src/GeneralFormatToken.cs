/*
 * Handles a keyword token that passes values through unshaped. Text comes back as given, and
 * numbers use the culture's default double formatting.
 */
using System;
using System.Globalization;



internal class GeneralFormatToken : ValueFormatter {
	private const string GeneralText = "General";

	public GeneralFormatToken ()
	{

	}

	internal override string FormatText(string text, bool exact)
	{
		return text;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		return ((double) value).ToString((IFormatProvider) culture);
	}

	internal override int ScanToken(string format, int position)
	{
		int num = 16;
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode(null, num));
		}
		int length = format.Length;
		if (length == 0)
		{
			throw new ArgumentException(Module.Decode(null, num));
		}
		// Position must lie inside the string. The keyword match that follows ignores case and
		// moves past the keyword only on a match, so an unchanged position means no token here.
		if (position < 0 || position > length - 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode(null, num), position, Module.Decode(null, num));
		}
		if (string.Compare(format, position, Module.Decode(null, num), 0, Module.Decode(null, num).Length, true) == 0)
		{
			position += Module.Decode(null, num).Length;
		}
		return position;
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.x;
	}
}

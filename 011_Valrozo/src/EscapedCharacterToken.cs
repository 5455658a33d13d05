/*
 * Recognises a literal character in a format string, either after a backslash or inside a bracket
 * form with '$' in its third place. It outputs that character unchanged for both text and numbers.
 */
using System;
using System.Globalization;



internal class EscapedCharacterToken : ValueFormatter {
	private const char EscapeChar = '\\';

	public EscapedCharacterToken()
	{
	}

	internal override string FormatText(string text, bool exact)
	{
		return Token;
	}

	internal override string FormatNumber(ref double value, bool exact, CultureInfo culture, NumberFormatter formatter)
	{
		return Token;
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
		// For the format a\b scanned at the backslash, Token becomes "b" and the scan resumes two
		// places on.
		if (format[position] == '\\')
		{
			this.Token = format[position + 1].ToString();
			position += 2;
			return position;
		}
		if (format[position] != '[')
		{
			return position;
		}
		if (format[position + 2] != '$')
		{
			return position;
		}
		// For "[A$B]" at 0, Token is "A"; ']' is at 4, so the result is 5. With no later ']',
		// IndexOf gives -1 and the result is 0.
		this.Token = format[position + 1].ToString();
		position = format.IndexOf(']', position + 3) + 1;
		return position;
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.n;
	}
}

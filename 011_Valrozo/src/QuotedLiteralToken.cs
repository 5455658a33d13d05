/*
 * Copies a delimited literal from a format string to the output unchanged, for both text and
 * numbers.
 */
using System.Text.RegularExpressions;
using System.Globalization;



internal class QuotedLiteralToken : ValueFormatter {
	private static readonly Regex TokenPattern;

	public QuotedLiteralToken()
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
		int next = FindNextMatch(TokenPattern, format, position);
		if (next != position)
		{
			// Drops the first and last characters of the match: a five-character match at 3 yields
			// Substring(4, 3), the inner text.
			Token = format.Substring(position + 1, Token.Length - 2);
		}
		return next;
	}

	internal override TokenKind2 Kind()
	{
		return TokenKind2.l;
	}

	static QuotedLiteralToken()
	{
		int num = 1;
		TokenPattern = new Regex(Module.Decode(null, num), RegexOptions.Compiled);
	}
}

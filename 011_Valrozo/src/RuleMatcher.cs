using System;
using System.Collections;

/// <summary>
/// The number format table's store object, made on first request (SymbolTable.GetStore): it splits a
/// format text into its tokens and keeps the parsed format of each text it was asked for.
/// </summary>
internal class RuleMatcher : ProxyWrapper
{
	/// <summary>
	/// The token kinds in the order they are tried at each position: the single characters with a fixed
	/// meaning, then the bracketed parts, then the keyword and date-part patterns, and last any other
	/// character as itself. A kind's first instance is made when it is first tried.
	/// </summary>
	private static readonly Type[] TokenTypes = new Type[]
	{
		typeof(SectionSeparatorToken),
		typeof(QuotedLiteralToken),
		typeof(EscapedCharacterToken),
		typeof(UnderscoreSpacerToken),
		typeof(EscapeToken),
		typeof(ZeroDigitToken),
		typeof(HashToken),
		typeof(ConditionalRule),
		typeof(DecimalPointToken),
		typeof(ThousandsSeparatorToken),
		typeof(PercentToken),
		typeof(PlainFormatter),
		typeof(LocaleToken),
		typeof(ComparisonParser),
		typeof(ElapsedHoursToken),
		typeof(MinutesFormatter),
		typeof(KeywordParser),
		typeof(GeneralFormatToken),
		typeof(BackrefRule),
		typeof(HourToken),
		typeof(MinuteToken),
		typeof(SecondToken),
		typeof(LowerCaseDatePart),
		typeof(UpperCaseDatePart),
		typeof(CharacterToken)
	};

	private Hashtable formats;

	public RuleMatcher(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.formats = new Hashtable();
	}

	/// <summary>The parsed format of a format text (its sections).</summary>
	internal NumberFormatCollection Match(string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		NumberFormatCollection format = (NumberFormatCollection)this.formats[text];
		if (format == null)
		{
			format = new NumberFormatCollection(this.Owner(), this, Tokenize(text));
			this.formats[text] = format;
		}
		return format;
	}

	/// <summary>Splits a format text into tokens, taking at each position the first kind that reads there.</summary>
	internal static ArrayList Tokenize(string text)
	{
		ArrayList tokens = new ArrayList();
		int position = 0;
		int length = text.Length;
		while (position < length)
		{
			ValueFormatter found = null;
			for (int i = 0; i < TokenTypes.Length && found == null; i++)
			{
				ValueFormatter token = (ValueFormatter)Activator.CreateInstance(TokenTypes[i], true);
				int next = token.ScanToken(text, position);
				if (next > position)
				{
					found = token;
					position = next;
				}
			}
			tokens.Add(found);
		}
		return tokens;
	}
}

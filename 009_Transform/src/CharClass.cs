using System;

/// <summary>
/// Static character helpers of the readers and writers: character classes (as RtfToken bits),
/// case folding, surrogate halves, hex digits and the lead bytes of double-byte code pages.
/// </summary>
internal static class CharClass
{
	// Class bits of one character; a class may hold several.
	private const RtfToken Control = RtfToken.Value1;
	private const RtfToken WhiteSpace = RtfToken.Value2;
	private const RtfToken Alpha = RtfToken.Value4;
	private const RtfToken Digit = RtfToken.Value8;
	private const RtfToken HexDigit = RtfToken.Value16;
	private const RtfToken RtfSpecial = RtfToken.Value32;

	// Double-byte code pages whose lead bytes the RTF reader pairs with the next byte.
	private const CharMapTable ShiftJis = CharMapTable.Value1;
	private const CharMapTable Gbk = CharMapTable.Value2;
	private const CharMapTable Korean = CharMapTable.Value4;
	private const CharMapTable Big5 = CharMapTable.Value8;

	/// <summary>
	/// Class of a UTF-16 character.
	/// </summary>
	public static RtfToken GetClass(char ch)
	{
		RtfToken kind = RtfToken.Value0;
		if (ch == ' ' || ch == '\t' || ch == '\n' || ch == '\v' || ch == '\f' || ch == '\r')
		{
			kind |= WhiteSpace;
		}
		else if (ch < ' ' || ch == '\u007f')
		{
			kind |= Control;
		}
		if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z'))
		{
			kind |= Alpha;
		}
		if (ch >= '0' && ch <= '9')
		{
			kind |= Digit | HexDigit;
		}
		else if ((ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F'))
		{
			kind |= HexDigit;
		}
		return kind;
	}

	/// <summary>
	/// Class of one RTF input byte: the bytes that end a text run (NUL, tab, CR, LF, backslash and
	/// braces) carry the RTF special bit.
	/// </summary>
	public static RtfToken GetByteClass(byte ch)
	{
		RtfToken kind = (ch < 128) ? GetClass((char)ch) : RtfToken.Value0;
		if (ch == 0 || ch == 9 || ch == 10 || ch == 13 || ch == 92 || ch == 123 || ch == 125)
		{
			kind |= RtfSpecial;
		}
		return kind;
	}

	public static bool IsWhiteSpace(RtfToken kind)
	{
		return (kind & WhiteSpace) != 0;
	}

	public static bool IsControl(RtfToken kind)
	{
		return (kind & Control) != 0;
	}

	public static bool IsAlpha(RtfToken kind)
	{
		return (kind & Alpha) != 0;
	}

	public static bool IsRtfSpecial(RtfToken kind)
	{
		return (kind & RtfSpecial) != 0;
	}

	public static bool IsHexDigit(RtfToken kind)
	{
		return (kind & HexDigit) != 0;
	}

	/// <summary>
	/// Value of a hex digit; callers test the digit with IsHexDigit first.
	/// </summary>
	public static int HexValue(char ch)
	{
		if (ch >= '0' && ch <= '9')
		{
			return ch - '0';
		}
		if (ch >= 'a' && ch <= 'f')
		{
			return ch - 'a' + 10;
		}
		return ch - 'A' + 10;
	}

	public static bool IsWhiteSpace(char ch)
	{
		return IsWhiteSpace(GetClass(ch));
	}

	/// <summary>
	/// Folds ASCII capitals to lower case; other characters stay as they are.
	/// </summary>
	public static char Fold(char ch)
	{
		if (ch >= 'A' && ch <= 'Z')
		{
			return (char)(ch + 32);
		}
		return ch;
	}

	/// <summary>
	/// True when both characters are East Asian ideographs or kana, which a line break joins
	/// without a space.
	/// </summary>
	public static bool JoinsWithoutSpace(char previous, char next)
	{
		return IsEastAsian(previous) && IsEastAsian(next);
	}

	private static bool IsEastAsian(char ch)
	{
		return (ch >= '\u2e80' && ch <= '\u9fff') || (ch >= '\uac00' && ch <= '\ud7af') || (ch >= '\uf900' && ch <= '\ufaff') || (ch >= '\uff00' && ch <= '\uffef');
	}

	public static bool IsHighSurrogate(char ch)
	{
		return char.IsHighSurrogate(ch);
	}

	/// <summary>
	/// High surrogate of a code point above U+FFFF.
	/// </summary>
	public static char HighSurrogate(int codePoint)
	{
		return (char)(((codePoint - 0x10000) >> 10) + 0xd800);
	}

	/// <summary>
	/// Low surrogate of a code point above U+FFFF.
	/// </summary>
	public static char LowSurrogate(int codePoint)
	{
		return (char)(((codePoint - 0x10000) & 0x3ff) + 0xdc00);
	}

	/// <summary>
	/// Lead-byte table of a code page: none for single-byte code pages.
	/// </summary>
	public static CharMapTable LeadByteTable(int codePage)
	{
		switch (codePage)
		{
		case 932:
			return ShiftJis;
		case 936:
			return Gbk;
		case 949:
			return Korean;
		case 950:
			return Big5;
		default:
			return default(CharMapTable);
		}
	}

	/// <summary>
	/// True when ch is a lead byte in the given double-byte code page.
	/// </summary>
	public static bool IsLeadByte(byte ch, CharMapTable map)
	{
		if (map == ShiftJis)
		{
			return (ch >= 0x81 && ch <= 0x9f) || (ch >= 0xe0 && ch <= 0xfc);
		}
		if (map != default(CharMapTable))
		{
			return ch >= 0x81 && ch <= 0xfe;
		}
		return false;
	}
}

using System;

/// <summary>
/// Byte and text helpers of the RTF reader and writer: the escape table of the RTF output, hex
/// digits, font names and the field instructions that carry a link or a picture.
/// </summary>
internal static class ByteUtil
{
	/// <summary>
	/// Nonzero for every character below 256 that the RTF output cannot write as it is: controls,
	/// the quote, the backslash, the braces, DEL and everything above ASCII.
	/// </summary>
	internal static readonly byte[] EscapeTable;

	private static readonly byte[] HexDigits = new byte[] { 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 97, 98, 99, 100, 101, 102 };

	static ByteUtil()
	{
		EscapeTable = new byte[256];
		for (int i = 0; i < EscapeTable.Length; i++)
		{
			if (i < 32 || i >= 127 || i == '"' || i == '\\' || i == '{' || i == '}')
			{
				EscapeTable[i] = 1;
			}
		}
	}

	/// <summary>
	/// Writes the low byte of ch as two lower-case hex digits at buffer[position].
	/// </summary>
	public static void WriteHex(char ch, byte[] buffer, int position)
	{
		buffer[position] = HexDigits[(ch >> 4) & 15];
		buffer[position + 1] = HexDigits[ch & 15];
	}

	/// <summary>
	/// Value of two hex digits, or 256 when either is not a hex digit.
	/// </summary>
	public static int a(byte high, byte low)
	{
		int first = HexValue(high);
		int second = HexValue(low);
		if (first < 0 || second < 0)
		{
			return 256;
		}
		return (first << 4) | second;
	}

	private static int HexValue(byte ch)
	{
		if (ch >= '0' && ch <= '9')
		{
			return ch - '0';
		}
		if (ch >= 'a' && ch <= 'f')
		{
			return ch - 'a' + 10;
		}
		if (ch >= 'A' && ch <= 'F')
		{
			return ch - 'A' + 10;
		}
		return -1;
	}

	/// <summary>
	/// Font name collected from a font table entry: the text before the ';' that ends it, without
	/// surrounding blanks.
	/// </summary>
	public static string ToText(Buffer2 buffer)
	{
		if (buffer.Length == 0)
		{
			return null;
		}
		string text = buffer.Substring(0, buffer.Length);
		int end = text.IndexOf(';');
		if (end >= 0)
		{
			text = text.Substring(0, end);
		}
		text = text.Trim();
		return text.Length == 0 ? null : text;
	}

	/// <summary>
	/// Matches a field instruction HYPERLINK [\l] "target"; hasSwitch tells a \l link to a bookmark.
	/// </summary>
	public static bool TryParseLink(ref Buffer2 buffer, out bool hasSwitch, out CharSegment target)
	{
		hasSwitch = false;
		target = CharSegment.Empty;
		int index = 0;
		if (!MatchWord(ref buffer, ref index, "HYPERLINK"))
		{
			return false;
		}
		while (true)
		{
			SkipBlanks(ref buffer, ref index);
			if (index + 1 < buffer.Length && buffer[index] == '\\')
			{
				// Switches: \l names a bookmark; \o, \t and \m take an argument that is skipped.
				char name = buffer[index + 1];
				index += 2;
				if (name == 'l' || name == 'L')
				{
					hasSwitch = true;
				}
				else
				{
					SkipBlanks(ref buffer, ref index);
					ReadArgument(ref buffer, ref index);
				}
				continue;
			}
			break;
		}
		target = ReadArgument(ref buffer, ref index);
		if (target.Length() == 0)
		{
			return false;
		}
		if (hasSwitch)
		{
			// A bookmark link is written as a fragment reference.
			char[] chars = new char[target.Length() + 1];
			chars[0] = '#';
			Array.Copy(target.Buffer(), target.Start(), chars, 1, target.Length());
			target = new CharSegment(chars, 0, chars.Length);
		}
		return true;
	}

	/// <summary>
	/// Matches a field instruction INCLUDEPICTURE [switches] "source".
	/// </summary>
	public static bool TryParseImage(ref Buffer2 buffer, out CharSegment target)
	{
		target = CharSegment.Empty;
		int index = 0;
		if (!MatchWord(ref buffer, ref index, "INCLUDEPICTURE"))
		{
			return false;
		}
		while (true)
		{
			SkipBlanks(ref buffer, ref index);
			if (index + 1 < buffer.Length && buffer[index] == '\\' && buffer[index + 1] != '\\')
			{
				index += 2;
				continue;
			}
			break;
		}
		target = ReadArgument(ref buffer, ref index);
		return target.Length() != 0;
	}

	private static bool MatchWord(ref Buffer2 buffer, ref int index, string word)
	{
		SkipBlanks(ref buffer, ref index);
		if (buffer.Length - index < word.Length)
		{
			return false;
		}
		for (int i = 0; i < word.Length; i++)
		{
			if (char.ToUpperInvariant(buffer[index + i]) != word[i])
			{
				return false;
			}
		}
		index += word.Length;
		return index == buffer.Length || CharClass.IsWhiteSpace(buffer[index]);
	}

	private static void SkipBlanks(ref Buffer2 buffer, ref int index)
	{
		while (index < buffer.Length && CharClass.IsWhiteSpace(buffer[index]))
		{
			index++;
		}
	}

	/// <summary>
	/// A quoted argument, or the word up to the next blank.
	/// </summary>
	private static CharSegment ReadArgument(ref Buffer2 buffer, ref int index)
	{
		SkipBlanks(ref buffer, ref index);
		int start;
		if (index < buffer.Length && buffer[index] == '"')
		{
			start = ++index;
			while (index < buffer.Length && buffer[index] != '"')
			{
				index++;
			}
			CharSegment quoted = buffer.Slice(start, index - start);
			if (index < buffer.Length)
			{
				index++;
			}
			return quoted;
		}
		start = index;
		while (index < buffer.Length && !CharClass.IsWhiteSpace(buffer[index]))
		{
			index++;
		}
		return buffer.Slice(start, index - start);
	}

	/// <summary>
	/// How the RTF reader maps characters of the current font: m for a text font, @as for a
	/// symbol font, whose private-use code points U+F000..U+F0FF stand for bytes.
	/// </summary>
	internal enum ParseState : byte
	{
		m,
		@as
	}
}

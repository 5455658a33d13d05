using System.Text;

/// <summary>
/// RFC 2047 encoded words for header text: "=?charset?Q?...?=" for writing, Q and B words for
/// reading.
/// </summary>
internal static class WordEncoder
{
    /// <summary>
    /// Longest encoded word RFC 2047 allows.
    /// </summary>
    private const int MaxWordLength = 75;

    /// <summary>
    /// True when every character is ASCII; CR and LF count only when allowLineBreaks is set.
    /// </summary>
    internal static bool IsAscii(string text, bool allowLineBreaks)
    {
        foreach (char c in text)
        {
            if (c > 127)
                return false;
            if (!allowLineBreaks && (c == '\r' || c == '\n'))
                return false;
        }
        return true;
    }

    /// <summary>
    /// The MIME name of the encoding; UTF-8 when none is given.
    /// </summary>
    internal static string GetMimeCharset(Encoding encoding)
    {
        return encoding == null ? "utf-8" : encoding.WebName;
    }

    /// <summary>
    /// Q-encodes text in encoding (UTF-8 when null) as encoded words of at most 75 characters,
    /// separated by spaces. A character is never split across two words.
    /// </summary>
    internal static string QuotedPrintableEncode(string text, Encoding encoding, string charset)
    {
        if (encoding == null)
            encoding = Encoding.UTF8;
        string prefix = "=?" + charset + "?Q?";
        StringBuilder result = new StringBuilder();
        StringBuilder word = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            int count = char.IsHighSurrogate(text[i]) && i + 1 < text.Length ? 2 : 1;
            StringBuilder piece = new StringBuilder();
            foreach (byte value in encoding.GetBytes(text.Substring(i, count)))
            {
                if (value == ' ')
                    piece.Append('_');
                else if (value > 32 && value < 127 && value != '=' && value != '?' && value != '_')
                    piece.Append((char)value);
                else
                    piece.Append('=').Append(value.ToString("X2"));
            }
            i += count - 1;
            if (word.Length > 0 && prefix.Length + word.Length + piece.Length + 2 > MaxWordLength)
            {
                result.Append(prefix).Append(word).Append("?= ");
                word.Length = 0;
            }
            word.Append(piece);
        }
        result.Append(prefix).Append(word).Append("?=");
        return result.ToString();
    }

    /// <summary>
    /// Decodes the Q and B encoded words of header text; other text is kept.
    /// </summary>
    internal static string QuotedPrintableDecode(string text)
    {
        if (text.IndexOf("=?", System.StringComparison.Ordinal) < 0)
            return text;
        byte[] bytes = new byte[text.Length];
        for (int i = 0; i < text.Length; i++)
            bytes[i] = (byte)text[i];
        DecryptResult result;
        string decoded;
        if (!BufferHelper.a(bytes, null, CryptoMode.afd, out result, out decoded))
            BufferHelper.a(ref result);
        return decoded;
    }
}

using System;
using System.Text;

/// <summary>
/// Converts header values between their bytes and their text: RFC 2047 encoded words are decoded
/// (with the charset of the first word) and non-ASCII text is written as encoded words.
/// </summary>
internal static class BufferHelper
{
    /// <summary>
    /// Gives the text of the bytes. With CryptoMode.afd encoded words are decoded; an unknown
    /// charset makes it return false, with the text read byte per character and the charset in
    /// result.
    /// </summary>
    internal static bool a(byte[] bytes, IMimeNode node, CryptoMode mode, out DecryptResult result, out string text)
    {
        result = default(DecryptResult);
        if ((mode & CryptoMode.afd) == 0)
        {
            text = Latin1(bytes, bytes.Length);
            return true;
        }
        byte[] output = new byte[bytes.Length + 3];
        int length = 0;
        string charset;
        using (EncodedWordDecoder decoder = new EncodedWordDecoder())
        {
            int offset = 0;
            bool completed;
            do
            {
                int used;
                int written;
                decoder.Decode(bytes, offset, bytes.Length - offset, output, length, output.Length - length, true, out used, out written, out completed);
                offset += used;
                length += written;
                if (!completed && output.Length - length < 4)
                    Array.Resize(ref output, output.Length * 2);
            }
            while (!completed);
            charset = decoder.GetCharsetName();
        }
        if (charset == null)
        {
            text = Latin1(output, length);
            return true;
        }
        Encoding encoding;
        try
        {
            encoding = Encoding.GetEncoding(charset);
        }
        catch (ArgumentException)
        {
            result.UnknownCharset = charset;
            text = Latin1(output, length);
            return false;
        }
        text = encoding.GetString(output, 0, length);
        return true;
    }

    /// <summary>
    /// Throws for a failed decode.
    /// </summary>
    internal static void a(ref DecryptResult result)
    {
        throw new NotSupportedException(string.Format("The charset '{0}' is not supported.", result.UnknownCharset));
    }

    /// <summary>
    /// The bytes of a header value: ASCII text as it is, other text as UTF-8 encoded words.
    /// </summary>
    internal static ByteSegment2 a(string text, MimeEncodingOptions options)
    {
        if (!WordEncoder.IsAscii(text, true))
            text = WordEncoder.QuotedPrintableEncode(text, null, WordEncoder.GetMimeCharset(null));
        return new ByteSegment2(Encoding.ASCII.GetBytes(text));
    }

    private static string Latin1(byte[] bytes, int length)
    {
        StringBuilder text = new StringBuilder(length);
        for (int i = 0; i < length; i++)
            text.Append((char)bytes[i]);
        return text.ToString();
    }
}

/// <summary>
/// How header bytes are read: afd decodes RFC 2047 encoded words, None reads one byte per character.
/// </summary>
[Flags]
internal enum CryptoMode
{
    None = 0,
    afd = 1
}

/// <summary>
/// Why a header value could not be decoded.
/// </summary>
internal struct DecryptResult
{
    internal string UnknownCharset;
}

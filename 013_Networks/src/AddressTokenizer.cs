using System;
using System.Text;

/// <summary>
/// Reads and writes the parts of RFC 5322 addresses: the address in "&lt;...&gt;" or bare, the
/// words of a display name, and local parts and domains.
/// </summary>
internal static class AddressTokenizer
{
    private const string Specials = "()<>[]:;@\\,\"";

    /// <summary>
    /// Reads "local@domain" at position, bare or in angle brackets, and moves position past it. A
    /// display name before the brackets is given in displayName (null when there is none).
    /// </summary>
    internal static string ReadAddress(string text, ref int position, out string displayName)
    {
        displayName = null;
        int start = position;
        int open = -1;
        for (int i = position; i < text.Length && text[i] != ','; i++)
        {
            if (text[i] == '<')
            {
                open = i;
                break;
            }
        }
        string address;
        if (open >= 0)
        {
            int close = text.IndexOf('>', open + 1);
            if (close < 0)
                throw Invalid();
            string name = text.Substring(start, open - start).Trim();
            if (name.Length > 0)
                displayName = name;
            address = text.Substring(open + 1, close - open - 1).Trim();
            position = close + 1;
        }
        else
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
            int begin = position;
            while (position < text.Length && text[position] != ',' && !char.IsWhiteSpace(text[position]))
                position++;
            address = text.Substring(begin, position - begin);
        }
        int at = address.LastIndexOf('@');
        if (at <= 0 || at == address.Length - 1)
            throw Invalid();
        return address;
    }

    /// <summary>
    /// Appends the words of a display name from position to builder, one space between words and
    /// quoted strings unquoted. Stops at '&lt;' or ',' unless toEnd is set.
    /// </summary>
    internal static void ParseWords(string text, ref int position, StringBuilder builder, bool toEnd)
    {
        bool first = true;
        while (position < text.Length)
        {
            char c = text[position];
            if (char.IsWhiteSpace(c))
            {
                position++;
                continue;
            }
            if (!toEnd && (c == '<' || c == ','))
                break;
            if (!first)
                builder.Append(' ');
            first = false;
            if (c == '"')
            {
                position++;
                while (position < text.Length && text[position] != '"')
                {
                    if (text[position] == '\\' && position + 1 < text.Length)
                        position++;
                    builder.Append(text[position++]);
                }
                position++;
                continue;
            }
            while (position < text.Length && !char.IsWhiteSpace(text[position]) && text[position] != '"'
                && (toEnd || (text[position] != '<' && text[position] != ',')))
            {
                builder.Append(text[position++]);
            }
        }
    }

    /// <summary>
    /// Appends a display name or local part, as a quoted string when it holds special characters.
    /// Non-ASCII text cannot be written and throws FormatException.
    /// </summary>
    internal static void EncodeAddress(string text, StringBuilder builder)
    {
        if (!WordEncoder.IsAscii(text, false))
            throw Invalid();
        if (text.IndexOfAny(Specials.ToCharArray()) < 0)
        {
            builder.Append(text);
            return;
        }
        builder.Append('"');
        foreach (char c in text)
        {
            if (c == '"' || c == '\\')
                builder.Append('\\');
            builder.Append(c);
        }
        builder.Append('"');
    }

    /// <summary>
    /// Appends a domain; a non-ASCII name is written in its IDNA (punycode) form.
    /// </summary>
    internal static void EncodeDomain(string host, StringBuilder builder)
    {
        if (WordEncoder.IsAscii(host, false))
            builder.Append(host);
        else
            builder.Append(new System.Globalization.IdnMapping().GetAscii(host));
    }

    private static FormatException Invalid()
    {
        return new FormatException("The specified string is not in the form required for an e-mail address.");
    }
}

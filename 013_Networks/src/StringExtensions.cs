static class StringExtensions
{
    public static bool IsAlphanumeric(this string domain)
    {
        // Null and empty strings both count as alphanumeric.
        if (domain == null)
            return true;

        for (int i = 0; i < domain.Length; i++)
        {
            // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII.
            if (char.IsLetterOrDigit(domain[i]))
                continue;

            return false;
        }

        return true;
    }

    public static bool IsAllDigits(this string numeric)
    {
        if (numeric == null)
            return true;

        for (int i = 0; i < numeric.Length; i++)
            if (!char.IsDigit(numeric[i]))
                return false;

        return true;
    }

    public static string TrimTrailingNulls(this string text)
    {
        if (text == null)
            return text;

        // Only trailing '\0' characters are removed. "ab\0c\0\0" becomes "ab\0c".
        for (int index = text.Length - 1; index >= 0; index--)
        {
            if (text[index] != 0)
                return text.Substring(0, index + 1);
        }

        // A string made only of '\0' characters gives an empty string.
        return string.Empty;
    }

    /// <summary>
    /// Определяет, содержит ли строка символы вне стандартной кодировки ISO 8859-1 (latin-1),
    /// то есть символы с кодами юникода больше 0xFF (255)
    /// </summary>
    /// <param name="source">Строка</param>
    /// <returns>true, если строка содержит символы вне стандартной кодировки; false для null и пустой строки</returns>
    public static bool IsLatin1(this string source)
    {
        if (source == null)
            return false;

        for (int i = 0; i < source.Length; i++)
            if (source[i] > 0xff)
                return true;

        return false;
    }
}

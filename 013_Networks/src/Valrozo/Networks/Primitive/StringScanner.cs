namespace Valrozo.Networks.Primitive
{
    /// <summary>
    /// Steps over the separators of a list in header text.
    /// </summary>
    internal static class StringScanner
    {
        /// <summary>
        /// Skips white space; true when the text ends there.
        /// </summary>
        internal static bool IsStringConcluding(this string text, ref int index)
        {
            while (index < text.Length && char.IsWhiteSpace(text[index]))
                index++;
            return index >= text.Length;
        }

        /// <summary>
        /// Steps over a comma at index; true when there was one.
        /// </summary>
        internal static bool IsDelimiter(this string text, ref int index)
        {
            if (index < text.Length && text[index] == ',')
            {
                index++;
                return true;
            }
            return false;
        }
    }
}

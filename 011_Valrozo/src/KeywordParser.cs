/*
 * Recognises a keyword or a numbered color inside a format range and records it in index.
 * ScanRange tries the Keywords array first and falls back to a color number only when no keyword
 * matches. A failed match returns start, so the caller sees nothing consumed. Keywords use indices
 * 0 to 7, and colors are shifted past them. Formatting yields no text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

// 数式作成：キーワード・色指定
internal class KeywordParser : BracketScanner
{
    private const string ColorKeyword = "Color";

    /// <summary>
    /// Added to a color number so that colors 1 to 56 land after the keyword indices; color 3, for
    /// example, becomes index 10.
    /// </summary>
    private const int KeywordOffset = 7;

    private const int MaxColorIndex = 56;

    private const int MinColorIndex = 1;

    private static readonly Regex KeywordPattern = new Regex(Module.Decode("", 17));

    // キーワード文字列の配列
    private static readonly string[] Keywords = new string[]
    {
        Module.Decode("", 17), Module.Decode("", 17), Module.Decode("", 17), Module.Decode("", 17), Module.Decode("", 17), Module.Decode("", 17), Module.Decode("", 17), Module.Decode("", 17)
    };

    // Private (キーワード番号または色番号)
    private int index = -1;

    internal override string FormatText(string text, bool flag)
    {
        return string.Empty;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return string.Empty;
    }

    // 指定位置にあるキーワードの番号
    private int FindKeyword(string text, int position)
    {
        return FindMatchingIndex(Keywords, text, position, true);
    }

    // 指定範囲の色番号を取得
    private int ParseColorIndex(string text, int start, int end)
    {
        if (text == null)
        {
            throw new ArgumentNullException(Module.Decode("", 7));
        }

        var length = text.Length;
        if (length == 0)
        {
            throw new ArgumentException(Module.Decode("", 7));
        }

        // Both start and end must index inside text.
        if (start < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7), start, Module.Decode("", 7));
        }

        if (start > (length - 1))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7), start, Module.Decode("", 7));
        }

        if (end < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7), end, Module.Decode("", 7));
        }

        if (end > (length - 1))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7), end, Module.Decode("", 7));
        }

        // The range must begin with the prefix, compared without regard to case, or -1 is
        // returned.
        var prefixLength = Module.Decode("", 7).Length;
        if (string.Compare(text, start, Module.Decode("", 7), 0, prefixLength, true) != 0)
        {
            return -1;
        }

        var numberStart = start + prefixLength;
        // Only an integer between the prefix and end (exclusive) is accepted, and anything else
        // returns -1. Numbers outside 1 to 56 throw instead.
        if (!double.TryParse(text.Substring(numberStart, end - numberStart), System.Globalization.NumberStyles.Integer, null, out var parsed))
        {
            return -1;
        }

        var color = (int)parsed;
        if (color < MinColorIndex)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        }

        if (color > MaxColorIndex)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        }

        return color;
    }

    internal override int ScanRange(string text, int start, int position, int end)
    {
        if (text == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        var length = text.Length;
        if (length == 0)
        {
            throw new ArgumentException(Module.Decode("", 2));
        }

        if (position < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 2), position, Module.Decode("", 2));
        }

        if (position > (length - 1))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 2), position, Module.Decode("", 2));
        }

        index = FindKeyword(text, position);
        if (index >= 0)
        {
            var keyword = Keywords[index];
            position += keyword.Length;
            Token = keyword;

            // A keyword is accepted only when it ends exactly at end, and then one past end is
            // returned.
            if (position == end)
            {
                position++;
                return position;
            }

            // Otherwise start is returned, while index and Token still hold the keyword.
            return start;
        }

        // No keyword matched, so the same range is tried as a color number.
        index = ParseColorIndex(text, position, end);
        if (index < 0)
        {
            return start;
        }

        index += KeywordOffset;
        // A color consumes the range up to and including end.
        position = end + 1;

        return position;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.p;
    }
}

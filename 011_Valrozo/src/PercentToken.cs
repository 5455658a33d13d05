/*
 * Percent token. '%' marks it in the format and is written as is for numbers, regardless of
 * culture. The value is not changed here, and text output is empty.
 */
using System.Globalization;

// 数式作成：パーセント.
internal class PercentToken : MarkedFormatter
{
    private const char PercentChar = '%';

    internal override string FormatText(string text, bool flag)
    {
        return string.Empty;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return PercentChar.ToString();
    }

    // (外構Overrides) テキスト文字 (固定値 '%')
    internal override char Marker()
    {
        return PercentChar;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.v;
    }
}

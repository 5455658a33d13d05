/*
 * Decimal point token. '.' marks it in the format, but numeric output uses the culture's decimal
 * separator, such as ',' for a culture that writes decimals with a comma. Text output is empty.
 */
using System.Globalization;

// 数式作成：小数点（.）
internal class DecimalPointToken : MarkedFormatter
{
    private const char DecimalPointChar = '.';

    internal override string FormatText(string text, bool flag)
    {
        return string.Empty;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return culture.NumberFormat.NumberDecimalSeparator;
    }

    // (外構 Overrides) テキスト文字 (固定値 '.')
    internal override char Marker()
    {
        return DecimalPointChar;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.z;
    }
}

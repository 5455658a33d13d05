/*
 * Thousands separator token marked by ','. It writes no text itself, and when isScaled is set,
 * ApplyScale divides a number by 1000.
 */
using System.Globalization;

// 数式作成：位取り
internal class ThousandsSeparatorToken : MarkedFormatter
{
    private const char SeparatorChar = ',';

    // Private (数値を千単位で縮小するか)
    private bool isScaled;

    internal override string FormatText(string text, bool flag)
    {
        return string.Empty;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return string.Empty;
    }

    // (外構Public) 数値を千単位で縮小する
    public double ApplyScale(double number)
    {
        var value = number;
        if (!isScaled)
        {
            return value;
        }

        // Each call divides once, so 1234567 becomes 1234.567; unscaled values are returned as
        // given.
        value /= 1000.0;

        return value;
    }

    internal override char Marker()
    {
        return SeparatorChar;
    }

    public bool IsScaled()
    {
        return isScaled;
    }

    public void SetIsScaled(bool value)
    {
        isScaled = value;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.y;
    }
}

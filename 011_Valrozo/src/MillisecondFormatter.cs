/*
 * Renders the fractional-second part of a date format token. The numeric value is read as an OLE
 * Automation date, and its milliseconds are printed after a decimal point. ScanToken finds tokens
 * made of a point followed by zeros. The token's length, compared with dotIndex, decides between
 * showing full milliseconds with any extra zeros appended and scaling them down to fewer digits.
 */
using System;
using System.Globalization;

internal class MillisecondFormatter : ValueFormatter
{
    private const string dotSymbol = ".";
    private const string dotSymbolForExcel = "000";
    /// <summary>
    /// Set by the static constructor to 4: the point plus the three digits of full milliseconds.
    /// </summary>
    private static readonly int dotIndex;

    internal override string FormatNumber(ref double value, bool isDateTime, CultureInfo culture, NumberFormatter formatter)
    {
        var dateTimeValue = System.DateTime.FromOADate(value);

        var millisecond = dateTimeValue.Millisecond;

        // The token length includes the leading point, so ".00" counts as 3.
        var millisecondCount = Token.Length;

        var formatString = string.Empty;
        var afterDot = string.Empty;
        // Example: token ".0000" (length 5) formats 567 ms with "000" and appends
        // Token.Substring(4), which is "0", giving ".5670".
        if (millisecondCount >= dotIndex) // value has millisecond format
        {
            formatString = dotSymbolForExcel;
            afterDot = Token.Substring(dotIndex);
        }
        else
        {
            // Example: token ".00" gives ratio 1, so 567 ms becomes 56.7, rounded by
            // NumberFormatter.RoundValue and printed with format "00".
            var ratio = dotIndex - millisecondCount;
            millisecond = (int)NumberFormatter.RoundValue(millisecond / Math.Pow(10, ratio));
            formatString = Token.Substring(1, millisecondCount - 1);
        }

        return dotSymbol + millisecond.ToString(formatString) + afterDot;
    }

    /// <summary>
    /// Text values have no fractional second, so this token renders nothing for them.
    /// </summary>
    internal override string FormatText(string value, bool isDateTime)
    {
        return string.Empty;
    }

    /// <summary>The fraction of a second: the decimal point and its zeros.</summary>
    private static readonly System.Text.RegularExpressions.Regex TokenPattern = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(dotSymbol) + "0+");

    internal override int ScanToken(string format, int position)
    {
        return FindNextMatch(TokenPattern, format, position);
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.ac;
    }

    static MillisecondFormatter()
    {
        dotIndex = dotSymbol.Length + dotSymbolForExcel.Length;
    }
}

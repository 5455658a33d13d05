/*
 * Parses an operator followed by a number inside a format range, then tests values against it.
 * ScanRange must run first, because it sets the operator and the comparison value that Compare
 * reads. Compare throws while the operator is still None. Formatting produces no text for this
 * token.
 */
using System;
using System.Globalization;

// 数式作成：比較演算子
internal class ComparisonParser : BracketScanner
{
    // 表示文字列の配列
    private static readonly string[] OperatorTexts = new string[]
    {
        Module.Decode("", 7), Module.Decode("", 7), Module.Decode("", 7), Module.Decode("", 7), Module.Decode("", 7), Module.Decode("", 7)
    };

    // Private (比較値)
    private double comparisonValue;

    // Private (比較演算子)
    private ComparisonOperator comparisonOperator;

    /// <summary>
    /// Values after None follow the order of OperatorTexts, since ScanRange maps array index i to
    /// operator i + 1.
    /// </summary>
    private enum ComparisonOperator
    {
        None,

        Equal,

        NotEqual,

        GreaterOrEqual,

        LessOrEqual,

        Less,

        Greater,
    }

    internal override string FormatText(string text, bool flag)
    {
        return string.Empty;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return string.Empty;
    }

    // (外構Public) 比較判定
    internal bool Compare(double value)
    {
        var op = comparisonOperator;

        switch (op)
        {
            case ComparisonOperator.Equal:
                return value == comparisonValue;

            case ComparisonOperator.NotEqual:
                return value != comparisonValue;

            case ComparisonOperator.GreaterOrEqual:
                return value >= comparisonValue;

            case ComparisonOperator.LessOrEqual:
                return value <= comparisonValue;

            case ComparisonOperator.Less:
                return value < comparisonValue;

            case ComparisonOperator.Greater:
                return value > comparisonValue;

            default:
                // Reached when ScanRange has not found an operator, which leaves None.
                throw new ArgumentOutOfRangeException(Module.Decode("", 19));
        }
    }

    internal override int ScanRange(string text, int start, int position, int end)
    {
        if (text == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }

        var length = text.Length;
        if (length == 0)
        {
            throw new ArgumentException(Module.Decode("", 13));
        }

        if (position < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 13), position, Module.Decode("", 13));
        }

        if (position > (length - 1))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 13), position, Module.Decode("", 13));
        }

        // A negative index means no operator at position, and returning start reports that nothing
        // was consumed.
        var index = FindMatchingIndex(OperatorTexts, text, position, false);
        if (index < 0)
        {
            return start;
        }

        // 指定位置にある比較演算子
        var operatorText = OperatorTexts[index];
        position += operatorText.Length;
        // Index 2, for example, becomes GreaterOrEqual, because None takes the value 0.
        comparisonOperator = (ComparisonOperator)(index + 1);

        // The number spans from just after the operator up to, but not including, end. It is
        // parsed with NumberStyles.Any and the current culture.
        if (!double.TryParse(text.Substring(position, end - position), System.Globalization.NumberStyles.Any, null, out var parsed))
        {
            return start;
        }

        comparisonValue = parsed;

        // On success the method returns one past the character at end.
        return end + 1;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.q;
    }
}

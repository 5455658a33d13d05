/*
 * Optional digit token '#'. For index 0 it yields no text when IsEnabled is set or when the
 * value's magnitude is below 1; otherwise it defers to DigitItem.
 */
using System;

// 数式作成：桁指示子（#）.
internal class HashToken : DigitItem
{
    private const char HashChar = '#';

    private bool isEnabled;

    internal override string FormatNumber(double value, int index, bool flag)
    {
        if (index != 0)
        {
            return base.FormatNumber(value, index, flag);
        }

        if (IsEnabled())
        {
            return string.Empty;
        }

        // For example, 0.5 or -0.25 gives empty text here instead of whatever the base produces.
        if (Math.Abs(value) < 1.0)
        {
            return string.Empty;
        }

        return base.FormatNumber(value, index, flag);
    }

    internal override char Symbol()
    {
        return '#';
    }

    internal bool IsEnabled()
    {
        return isEnabled;
    }

    internal void SetIsEnabled(bool value)
    {
        isEnabled = value;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.t;
    }
}

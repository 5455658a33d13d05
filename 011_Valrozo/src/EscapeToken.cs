/*
 * Fill token: scanning a '*' stores the character that follows it as Token, while both format
 * methods return empty text.
 */
using System;
using System.Globalization;

// 数式作成：文字を1文字だけ繰り返して出力し、空白いっぱいに表示する
internal class EscapeToken : ValueFormatter
{
    private const char FillChar = '*';

    internal override string FormatText(string text, bool flag)
    {
        return string.Empty;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return string.Empty;
    }

    // (外構OverrIdes) '*' に続く繰り返し文字を取得する
    internal override int ScanToken(string text, int position)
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

        // Position must lie within the text, otherwise ArgumentOutOfRangeException is thrown.
        if (position < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 13), position, Module.Decode("", 13));
        }

        if (position > (length - 1))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 13), position, Module.Decode("", 13));
        }

        // A '*' in the last position, or any other character, is not consumed, and position comes
        // back unchanged.
        if ((position < (length - 1)) && (text[position] == '*'))
        {
            var fill = text[position + 1];
            Token = fill.ToString();
            // Both the '*' and the fill character are consumed, so for "*-0" at 0, Token becomes
            // "-" and 2 is returned.
            position += 2;
        }

        return position;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.aa;
    }
}

/*
 * Literal token that captures one character from the format text and outputs that same character
 * for both text and numeric values.
 */
using System;
using System.Globalization;

// 数式作成：1文字のリテラル
internal class CharacterToken : ValueFormatter
{
    internal override string FormatText(string text, bool flag)
    {
        return Token;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        return Token;
    }

    internal override int ScanToken(string text, int position)
    {
        if (text == null)
        {
            throw new ArgumentNullException(Module.Decode("", 14));
        }

        if (text.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 14));
        }

        // Only the single character at position is taken, and the returned index is just past it,
        // so position 3 returns 4.
        var character = text[position];
        Token = character.ToString();

        return position + 1;
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.a;
    }
}

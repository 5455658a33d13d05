/*
 * Locale literal token. ScanToken matches a bracketed locale block at position and stores a hex
 * locale number and a literal text taken from named groups. Both format methods then return that
 * literal, or empty text if no block was scanned. Culture builds a CultureInfo from the stored
 * number.
 */
using System.Globalization;
using System.Text.RegularExpressions;

// 数式作成：リテラルを出力に表示させる (国別書式)
internal class LocaleToken : ValueFormatter
{
    private const string CharacterGroup = "Character";

    private const string LocaleIdGroup = "LocaleID";

    private const int PrivateUseLocaleId = 63488;

    // 国別書式のパターン
    private static readonly Regex LocalePattern = new Regex("^\\[[$](?<Character>[-€£$])*-(?<LocaleID>[0-9a-fA-F]*[0-4])*\\]", RegexOptions.Compiled);

    // Private (LocaleID)
    private int localeId;

    // Private (リテラル書式)
    private string literalText;

    internal override string FormatText(string text, bool flag)
    {
        if (literalText == null)
        {
            return string.Empty;
        }

        return literalText;
    }

    internal override string FormatNumber(ref double value, bool flag, CultureInfo culture, NumberFormatter formatter)
    {
        if (literalText == null)
        {
            return string.Empty;
        }

        return literalText;
    }

    internal override int ScanToken(string text, int position)
    {
        var end = FindNextMatch(LocalePattern, text, position, out var match);
        // An end equal to position means no match, and the token keeps its earlier state.
        if (end == position)
        {
            return end;
        }

        var value = match.Groups[Module.Decode("", 15)].Value;
        // The group is read as hexadecimal, so "411" gives 1041.
        localeId = int.Parse(value, System.Globalization.NumberStyles.HexNumber);

        literalText = match.Groups[Module.Decode("", 15)].Value;

        return end;
    }

    internal CultureInfo Culture()
    {
        // The CultureInfo constructor throws for a number that names no supported culture.
        return new CultureInfo(localeId);
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.ad;
    }

    internal bool IsPrivateUse()
    {
        // True only for 63488 (hex F800).
        return localeId == 63488;
    }
}

/*
 * Formats a number as whole minutes and recognizes its token with a regex that the static
 * constructor compiles once for all instances.
 */
using System.Globalization;
using System.Text.RegularExpressions;

//  種類：類別
//  用途：分鐘的格式建構式
//  衍生：ValueFormatter
class MinutesFormatter : ValueFormatter
{
    //  知識
    static readonly Regex TokenPattern;

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal override string FormatText(string latsA, bool selsectorsA)
    {
        return string.Empty;
    }

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal override string FormatNumber(ref double latsA, bool selsectorsA, CultureInfo selsectorsB, NumberFormatter comboBoxItemB)
    {
        // The value is taken as a fraction of a day. For example, 0.5 times 1440 gives 720.
        double selsectorsC = latsA * 1440;

        // The cast truncates toward zero, so 1.008 minutes prints as "1".
        return ((int)selsectorsC).ToString();
    }

    //  摘要：[覆寫] 索引指定的字串
    internal override int ScanToken(string latsA, int selsectorsA)
    {
        // A match counts only when it starts exactly at the given position.
        return FindNextMatch(TokenPattern, latsA, selsectorsA);
    }

    //  摘要：[屬性] 取得此資訊的格式種類
    internal override TokenKind2 Kind()
    {
        return TokenKind2.Minute;
    }

    static MinutesFormatter()
    {
        TokenPattern = new Regex(Module.Decode("", 6), RegexOptions.Compiled);
    }
}

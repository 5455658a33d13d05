/*
 * A marker formatter for '@'. It returns text unchanged, formats numbers with the supplied culture
 * and reports the Cell kind.
 */
using System.Globalization;

//  種類：類別
//  用途：連結的格式建構式
//  衍生：MarkedFormatter 摘要
class PlainFormatter : MarkedFormatter
{
    //  常數
    const char MarkerChar = '@';

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal override string FormatText(string latsA, bool selsectorsA)
    {
        return latsA;
    }

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal override string FormatNumber(ref double latsA, bool selsectorsA, CultureInfo selsectorsB, NumberFormatter comboBoxItemB)
    {
        // The culture may be null, as the one-argument overload passes it, and double.ToString
        // then uses the current culture.
        return latsA.ToString(selsectorsB);
    }

    internal override char Marker()
    {
        return MarkerChar;
    }

    //  摘要：[屬性] 取得此資訊的格式種類
    internal override TokenKind2 Kind()
    {
        return TokenKind2.Cell;
    }
}

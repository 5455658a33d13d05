/*
 * Base for formatters whose token is one marker character that each subclass gives through
 * Marker(). ScanToken checks the character at the given position: on a match it stores that
 * character in Token and returns the next position, otherwise it returns the position unchanged.
 * Both format methods here ignore their input and return the stored Token.
 */
using System;
using System.Globalization;

//  種類：類別
//  用途：多功能摘要的格式建構式
//  衍生：ValueFormatter 格式
abstract class MarkedFormatter : ValueFormatter
{
    //  摘要：[屬性] 取得此格式的標記字元
    internal abstract char Marker();

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal override string FormatText(string latsA, bool selsectorsA)
    {
        return Token;
    }

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal override string FormatNumber(ref double latsA, bool selsectorsA, CultureInfo selsectorsB, NumberFormatter comboBoxItemB)
    {
        return Token;
    }

    //  摘要：[實作] 索引指定的字串
    internal override int ScanToken(string latsA, int selsectorsA)
    {
        int selsectorsB;
        char latsC;

        //  參數不得為 null 或長度小於 1
        if (latsA == null)
        {
            throw new ArgumentNullException(Module.Decode("", 14));
        }

        // The length is kept for the range check below, and an empty string is rejected before any
        // index is read.
        if ((selsectorsB = latsA.Length) == 0)
        {
            throw new ArgumentException(Module.Decode("", 14));
        }

        //  參數必須介於特定的範圍
        if (selsectorsA < 0 || selsectorsA > selsectorsB - 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 14), selsectorsA, Module.Decode("", 14));
        }

        //  若有不同
        if ((latsC = latsA[selsectorsA]) != Marker())
        {
            // Returning the same index tells the caller that nothing was consumed.
            return selsectorsA;
        }

        //  進位到下一個
        selsectorsA++;

        //  記錄此格內容
        Token = latsC.ToString();

        return selsectorsA;
    }
}

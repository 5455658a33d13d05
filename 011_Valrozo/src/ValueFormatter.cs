/*
 * Abstract base for formatters. Subclasses supply the formatting, scanning and kind members. The
 * base adds overloads with default arguments, a shallow Clone and two scanning helpers.
 * FindMatchingIndex finds which of several literal strings sits at a position. FindNextMatch
 * applies a regex at a position and records the matched text through Text, which calls
 * OnTextChanged only when the value changes.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

//  種類：類別
//  用途：文字與匯出的格式建構式
abstract class ValueFormatter : ICloneable
{
    internal const RegexOptions CompiledOptions = RegexOptions.Compiled;

    /// <summary>
    /// Holds the text of the last token consumed. Subclasses may write it directly, which skips the
    /// checks in Text.
    /// </summary>
    internal string Token;

    //  說明：取得此資訊的格式化內容
    internal abstract string FormatText(string latsA, bool selsectorsA);

    //  說明：取得此資訊的格式化內容
    internal abstract string FormatNumber(ref double latsA, bool selsectorsA, CultureInfo selsectorsB, NumberFormatter comboBoxItemB);

    //  摘要：索引指定的字串
    internal abstract int ScanToken(string latsA, int selsectorsA);

    //  摘要：[屬性] 取得此資訊的格式種類
    internal abstract TokenKind2 Kind();

    //  摘要：[覆寫] 取得此資訊的格式化內容
    internal virtual string FormatNumber(ref double latsA)
    {
        // Overrides must accept a null culture and a null NumberFormatter, because these defaults
        // pass them.
        return FormatNumber(ref latsA, false, null, null);
    }

    //  摘要：[覆寫] 取得此資訊的字串文字
    internal virtual string FormatText(string latsA)
    {
        return FormatText(latsA, false);
    }

    //  摘要：複製
    public object Clone()
    {
        // This is a shallow copy. Token is a string, so the clone can change its own Token without
        // affecting the original.
        return this.MemberwiseClone();
    }

    //  摘要：取得符合指定位置字串的索引
    internal int FindMatchingIndex(string[] latsA, string selsectorsA, int selsectorsB, bool selsectorsC)
    {
        int selsectorsD, selsectorsE, latsD;
        string selsectorsF;

        //  參數不得為 null 或長度小於 1
        if (selsectorsA == null)
        {
            throw new ArgumentNullException(Module.Decode("", 12));
        }

        if ((selsectorsD = selsectorsA.Length) == 0)
        {
            throw new ArgumentException(Module.Decode("", 12));
        }

        //  參數必須介於特定的範圍
        if (selsectorsB < 0 || selsectorsB > selsectorsD - 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 12), selsectorsB, Module.Decode("", 12));
        }

        for (selsectorsE = 0, latsD = latsA.Length; selsectorsE < latsD; selsectorsE++)
        {
            selsectorsF = latsA[selsectorsE];

            // The input from the position onward is compared with the whole candidate, and the
            // last argument chooses whether case is ignored. When the rest of the input is shorter
            // than the candidate, it cannot match.
            if (String.Compare(selsectorsA, selsectorsB, selsectorsF, 0, selsectorsF.Length, selsectorsC) == 0)
            {
                // The first candidate in array order wins. With ["m","mm"], scanning "mm" returns
                // 0, so longer candidates must be listed before their prefixes.
                return selsectorsE;
            }
        }

        return -1;
    }

    //  說明：內容變更時呼叫
    internal virtual void OnTextChanged()
    {
    }

    //  摘要：指定一組知識並取得該知識的範圍
    internal int FindNextMatch(Regex latsA, string selsectorsA, int selsectorsB)
    {
        Match latsB;

        return FindNextMatch(latsA, selsectorsA, selsectorsB, out latsB);
    }

    //  摘要：指定一組知識並取得該知識的範圍
    internal int FindNextMatch(Regex latsA, string selsectorsA, int selsectorsB, out Match selsectorsC)
    {
        int selsectorsD;

        //  參數不得為 null 或長度小於 1
        if (latsA == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        if (selsectorsA == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        if ((selsectorsD = selsectorsA.Length) == 0)
        {
            throw new ArgumentException(Module.Decode("", 3));
        }

        //  參數必須介於特定的範圍
        if (selsectorsB < 0 || selsectorsB > selsectorsD - 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 3), selsectorsB, Module.Decode("", 3));
        }

        //  建立符合知識
        selsectorsC = latsA.Match(selsectorsA, selsectorsB);

        //  若有在指定位置找到
        if (selsectorsC.Success && selsectorsC.Index == selsectorsB)
        {
            //  累積文字
            Text = selsectorsC.Value;

            //  累積索引
            selsectorsB += Token.Length;
        }

        // An unchanged return value means that no token was found at the position.
        return selsectorsB;
    }

    //  摘要：取得或設定此資訊內容
    internal string Text
    {
        get
        {
            return Token;
        }
        set
        {
            //  不得為 null 或長度小於 1
            if (value == null)
            {
                throw new ArgumentNullException(Module.Decode("", 4));
            }

            if (value.Length == 0)
            {
                throw new ArgumentException(Module.Decode("", 4));
            }

            //  若有不同
            if (Token != value)
            {
                //  設定
                Token = value;

                //  進行視覺化
                OnTextChanged();
            }
        }
    }
}

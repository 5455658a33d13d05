/*
 * Turns a text into its sequence of Code 93 module patterns, one string per symbol. The
 * constructor appends two check characters from GetCheckChar, which sums character values with
 * position weights and turns each sum modulo 47 back into a character through GetWeight(short).
 * Enumeration looks each character's value up in the static 48-entry Alphabet through
 * GetFullWeight, and puts the start pattern before the data and StopChar after it. Alphabet and
 * StopChar are filled once in the static constructor, and nothing here changes fData after
 * construction, so an encoder gives the same output each time it is enumerated.
 */
using System;
using System.Collections.Generic;

internal class Code93Encoder : IEnumerable<string>
{
    #region 常量

    /// <summary>
    /// GetFullWeight maps '*' to 47, the last Alphabet index, so the start symbol is Alphabet[47].
    /// </summary>
    private const char StartStopChar = '*';
    private const char AddStopChar = '*';

    #endregion

    #region 字段

    /// <summary>
    /// Source text followed by exactly two check characters; set only in the constructor.
    /// </summary>
    private readonly string fData;
    /// <summary>
    /// Module patterns indexed by character value 0 to 47, as returned by GetFullWeight.
    /// </summary>
    private static readonly string[] Alphabet;
    private static readonly string StopChar;

    #endregion

    #region 构造方法

    internal Code93Encoder(string source)
    {
        // The two check characters are appended once here; the enumerator sees the text with them
        // included, while IsValid checks only the source part.
        fData = source + GetCheckChar(source);
    }

    #endregion

    #region 方法：检测源数据格式 IsValid(void)

    internal bool IsValid()
    {
        const string specials = "-. $/+%";

        // The check string is always two characters, so dropping the last two leaves exactly the
        // caller's text; for an empty source the loop runs zero times and the result is true.
        foreach (char item in fData.Substring(0, fData.Length - 2))
        {
            if (!(char.IsUpper(item) || specials.IndexOf(item) != -1 || char.IsDigit(item)))
            {
                return false;
            }
        }

        return true;
    }

    #endregion

    #region 方法：检测字符对应的码值 GetWeight(string)

    /// <summary>
    /// One-character strings go to GetFullWeight; a backslash followed by one of $ % / + gives 43
    /// to 46, and any other longer or empty string gives 0.
    /// </summary>
    private static int GetWeight(string source)
    {
        int result = 0;

        if (source.Length == 1)
        {
            return GetFullWeight(source[0]);
        }

        switch (source)
        {
            case @"\$":
                result = 43;
                break;
            case @"\+":
                result = 46;
                break;
            case @"\/":
                result = 45;
                break;
            case @"\%":
                result = 44;
                break;
        }

        return result;
    }

    #endregion

    #region 方法：检测完整字符集中没匹配项的混合字符 GetFullWeight(char)

    private static int GetFullWeight(char source)
    {
        short result = -1;
        string tag = null;

        if (char.IsDigit(source))
        {
            result = (short) source;
            result = (short) (result - 48);
        }
        else if (char.IsLetter(source))
        {
            result = (short) source;
            if (char.IsLower(source))
            {
                result = (short) (result - 32);
            }

            result = (short) (result - 65 + 10);
        }
        else
        {
            tag = source.ToString();
            switch (tag)
            {
                case "$":
                    result = 39;
                    break;
                case "%":
                    result = 42;
                    break;
                case " ":
                    result = 38;
                    break;
                case "*":
                    result = 47;
                    break;
                case "+":
                    result = 41;
                    break;
                case "-":
                    result = 36;
                    break;
                case ".":
                    result = 37;
                    break;
                case "/":
                    result = 40;
                    break;
                case "\u0001":
                    result = 43;
                    break;
                case "\u0002":
                    result = 44;
                    break;
                case "\u0003":
                    result = 45;
                    break;
                case "\u0004":
                    result = 46;
                    break;
            }
        }

        return result;
    }

    #endregion

    // 检测数值对应的字符 GetWeight(short)

    private static string GetWeight(short input)
    {
        // Inverse of GetFullWeight for 0 to 46: each value in that range yields exactly one
        // character, which keeps the check string at two characters; any other value yields an
        // empty string.
        string result = string.Empty;
        char tag;

        switch (input)
        {
            case 36:
                result = "-";
                break;
            case 37:
                result = ".";
                break;
            case 38:
                result = " ";
                break;
            case 39:
                result = "$";
                break;
            case 40:
                result = "/";
                break;
            case 41:
                result = "+";
                break;
            case 42:
                result = "%";
                break;
            case 43:
                // Values 43 to 46 come back as the control characters "\u0001" to "\u0004", which
                // GetFullWeight maps back to 43 to 46.
                result = "\u0001";
                break;
            case 44:
                result = "\u0002";
                break;
            case 45:
                result = "\u0003";
                break;
            case 46:
                result = "\u0004";
                break;
            default:
                // For example 31 takes the letter branch: 65 + 31 - 10 = 86, which is 'V'.
                if (input < 10)
                {
                    tag = (char) (48 + input);
                    result = tag.ToString();
                }
                else if (input < 36)
                {
                    tag = (char) (65 + input - 10);
                    result = tag.ToString();
                }

                break;
        }

        return result;
    }

    // 获取校验码 GetCheckChar(string)

    private static string GetCheckChar(string source)
    {
        // The loop runs from the last character to the first, so sourceLen also fixes each
        // character's distance from the right end.
        int temValue = 0;
        int checksum = 0;
        string result = string.Empty;
        int sourceLen = source.Length - 1;
        char item;
        int weight;

        while (sourceLen >= 0)
        {
            item = source[sourceLen];
            weight = GetWeight(item.ToString());

            // The weight is the character's position counted from the right, starting at 1 and
            // cycling through 1 to 20; for "AB" the sum is 11*1 + 10*2 = 31.
            temValue += weight * ((source.Length - sourceLen - 1) % 20 + 1);
            // The second check weights the data from 2 upward, cycling through 1 to 15.
            checksum += weight * ((source.Length - sourceLen) % 15 + 1);

            sourceLen--;
        }

        // For "AB", 31 % 47 = 31, which GetWeight turns into 'V'.
        result += GetWeight((short) (temValue % 47));
        // The first check character takes weight 1 in the second check's weighted sum, so the
        // second check covers the first.
        checksum += temValue % 47;
        // For "AB" the second sum is 11*2 + 10*3 = 52, plus 31 gives 83, and 83 % 47 = 36 gives
        // '-', so fData becomes "ABV-".
        result += GetWeight((short) (checksum % 47));

        return result;
    }

    #region 显式接口实现：ms-help://Ms.NETFrameworkSDKv1.1/BCL/html/db54c46b-bbb7-4d43-aa13-3df39a24e981.htm

    /// <summary>
    /// As an iterator this body runs again on every enumeration, so the sequence returned by
    /// GetEncodedPatterns can be read more than once.
    /// </summary>
    public IEnumerator<string> GetEnumerator()
    {
        // 开始符
        yield return Alphabet[GetFullWeight(StartStopChar)];

        // 数据和校验码等
        foreach (char item in fData)
        {
            yield return Alphabet[GetFullWeight(item)];
        }

        // 结束符
        yield return StopChar;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        // The non-generic path reuses the generic iterator.
        return GetEnumerator();
    }

    #endregion

    #region 静构造：初始化字母表等

    static Code93Encoder()
    {
        Alphabet = new string[]
        {
            "100010100", "101001000", "101000100", "101000010", "100101000", "100100100", "100100010", "101010000",
            "100010010", "100001010", "110101000", "110100100", "110100010", "110010100", "110010010", "110001010",
            "101101000", "101100100", "101100010", "100110100", "100011010", "101011000", "101001100", "101000110",
            "100101100", "100010110", "110110100", "110110010", "110101100", "110100110", "110010110", "110011010",
            "101101100", "101100110", "100110110", "100111010", "100101110", "111010100", "111010010", "111001010",
            "101101110", "101110110", "110101110", "100100110", "111011010", "111010110", "100110010", "101011110"
        };

        // The closing pattern is held apart from Alphabet and yielded as given, not looked up by
        // character value.
        StopChar = "1010111101";
    }

    #endregion
}

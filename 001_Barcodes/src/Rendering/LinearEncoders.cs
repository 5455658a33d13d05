using System;
using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes;

/// <summary>
/// Draws a symbol given as module patterns ('1' bar module, '0' space module).
/// </summary>
internal class ModulePatternRenderer : BarPatternRenderer
{
    private readonly IEnumerable<string> patterns;

    internal ModulePatternRenderer(BarcodeObject barcode, IEnumerable<string> patterns)
        : base(barcode)
    {
        this.patterns = patterns;
    }

    internal ModulePatternRenderer(BarcodeObject barcode, bool[] modules)
        : this(barcode, LinearEncoders.ToPatterns(modules))
    {
    }

    internal override IEnumerable<string> GetEncodedPatterns()
    {
        return patterns;
    }
}

/// <summary>
/// Module patterns and code texts of the linear symbologies that no encoder of the library covers.
/// </summary>
internal static class LinearEncoders
{
    private const char Fnc1 = '\u00f1';

    /// <summary>Code 11 bars and spaces (1 = wide): digits, '-', then the start/stop character.</summary>
    private static readonly string[] Code11Widths = { "00001", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "10000", "00100", "00110" };

    /// <summary>EAN left-hand odd parity digit patterns; even parity is their mirrored complement.</summary>
    private static readonly string[] EanOdd = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };

    private static readonly string[] Ean5Parity = { "GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG" };

    /// <summary>Patch I, II, III, IV, VI and T: widths of bar, space, bar... (2 = wide).</summary>
    private static readonly string[] PatchWidths = { "2121111", "2111112", "2111211", "1121211", "1111212", "1121112" };

    private static readonly string[] PatchNames = { "I", "II", "III", "IV", "VI", "T" };

    internal static IEnumerable<string> ToPatterns(bool[] modules)
    {
        List<string> patterns = new List<string>();
        StringBuilder sb = new StringBuilder();
        foreach (bool module in modules)
        {
            sb.Append(module ? '1' : '0');
            if (sb.Length == 16)
            {
                patterns.Add(sb.ToString());
                sb.Length = 0;
            }
        }
        if (sb.Length > 0)
            patterns.Add(sb.ToString());
        return patterns;
    }

    /// <summary>
    /// Modules of alternating bars and spaces whose widths are given in modules.
    /// </summary>
    private static string Elements(IEnumerable<int> widths)
    {
        StringBuilder sb = new StringBuilder();
        bool bar = true;
        foreach (int width in widths)
        {
            sb.Append(bar ? '1' : '0', width);
            bar = !bar;
        }
        return sb.ToString();
    }

    private static int WideModules(BarcodeObject barcode)
    {
        return Math.Max(2, (int)Math.Round(barcode.BarcodeStyle.WideNarrowRatio));
    }

    private static string Digits(string code)
    {
        foreach (char c in code)
            if (c < '0' || c > '9')
                throw new BarcodeException("The character is illegal.");
        if (code.Length == 0)
            throw new BarcodeException("The code is empty.");
        return code;
    }

    internal static BarcodeObject WithCode(BarcodeObject barcode, string code)
    {
        BarcodeObject copy = new BarcodeObject(barcode);
        copy.Code = code;
        return copy;
    }

    /// <summary>
    /// Deutsche Post Identcode (11 digits) or Leitcode (13): check digit with weights 4 and 9.
    /// </summary>
    internal static string IdentcodeText(string code)
    {
        Digits(code);
        if (code.Length != 11 && code.Length != 13)
            throw new BarcodeException("Identcode needs 11 or Leitcode 13 digits.");
        int sum = 0;
        for (int i = 0; i < code.Length; i++)
            sum += (code[i] - '0') * (i % 2 == 0 ? 4 : 9);
        return code + (10 - sum % 10) % 10;
    }

    /// <summary>
    /// Standard (start 11011010, stop 1101011) or IATA (start 1010, stop 1101) 2 of 5: each digit is
    /// five bars, two of them wide (two modules), with narrow spaces.
    /// </summary>
    internal static IEnumerable<string> TwoOfFive(string code, bool iata)
    {
        List<string> patterns = new List<string>();
        foreach (string pattern in new CheckedPatternEncoder(Digits(code)))
        {
            if (pattern.Length != 5)
                patterns.Add(iata ? (pattern.Length == 8 ? "1010" : "1101") : pattern);
            else
            {
                StringBuilder sb = new StringBuilder();
                foreach (char flag in pattern)
                    sb.Append(flag == '1' ? "110" : "10");
                patterns.Add(sb.ToString());
            }
        }
        return patterns;
    }

    /// <summary>
    /// Code 39 Standard text: only the 43 characters of the basic set (ZXing's writer would switch
    /// to full ASCII for any other).
    /// </summary>
    internal static string Code39Text(string code)
    {
        foreach (char c in code)
            if ("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".IndexOf(c) < 0)
                throw new BarcodeException("The character is illegal.");
        return code;
    }

    /// <summary>
    /// PZN: '-' then the number and its mod-11 check digit (PZN7: 6 digits, weights 2..7; PZN8: 7
    /// digits, weights 1..7), written as Code 39.
    /// </summary>
    internal static string PznText(string code)
    {
        Digits(code);
        if (code.Length != 6 && code.Length != 7)
            throw new BarcodeException("PZN needs 6 or 7 digits.");
        int sum = 0;
        for (int i = 0; i < code.Length; i++)
            sum += (code[i] - '0') * (i + (code.Length == 6 ? 2 : 1));
        if (sum % 11 == 10)
            throw new BarcodeException("This PZN has no valid check digit.");
        return "-" + code + sum % 11;
    }

    /// <summary>
    /// GS1-128 text: FNC1 before each "(AI)" group; EAN-14 is AI 01 with 13 digits and SSCC-18 is
    /// AI 00 with 17 digits (shorter numbers are padded with leading zeros), each completed by its
    /// mod-10 check digit.
    /// </summary>
    internal static string Gs1Text(BarcodeObject barcode, BarcodeTypeEnum type)
    {
        string code = barcode.Code;
        if (type == BarcodeTypeEnum.EAN14 || type == BarcodeTypeEnum.SSCC18)
        {
            int length = type == BarcodeTypeEnum.EAN14 ? 13 : 17;
            Digits(code);
            if (code.Length <= length)
            {
                code = code.PadLeft(length, '0');
                code += Gs1CheckDigit(code);
            }
            else if (code.Length != length + 1)
                throw new BarcodeException("The code needs " + length + " digits.");
            return Fnc1 + (type == BarcodeTypeEnum.EAN14 ? "01" : "00") + code;
        }
        if (code.IndexOf('(') < 0)
            return Fnc1 + code;
        return code.Replace(")", "").Replace('(', Fnc1);
    }

    internal static int Gs1CheckDigit(string digits)
    {
        int sum = 0;
        for (int i = 0; i < digits.Length; i++)
            sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
        return (10 - sum % 10) % 10;
    }

    /// <summary>
    /// Codabar text framed by the barcode's start and stop characters.
    /// </summary>
    internal static string CodabarText(BarcodeObject barcode)
    {
        CodabarBarcode codabar = new CodabarBarcode(barcode);
        return codabar.StartCharacter.ToString() + barcode.Code + codabar.StopCharacter.ToString();
    }

    /// <summary>
    /// MSI digits, with the mod-10 (Luhn) check digit when AutoCheckSum is on.
    /// </summary>
    internal static string MsiText(BarcodeObject barcode)
    {
        string code = Digits(barcode.Code);
        if (!barcode.AutoCheckSum)
            return code;
        int sum = 0;
        for (int i = 0; i < code.Length; i++)
        {
            int d = (code[code.Length - 1 - i] - '0') * (i % 2 == 0 ? 2 : 1);
            sum += d / 10 + d % 10;
        }
        return code + (10 - sum % 10) % 10;
    }

    /// <summary>
    /// Code 11: start, data, check digit C (and K for ten or more digits) when AutoCheckSum is on,
    /// stop; narrow spaces between characters.
    /// </summary>
    internal static IEnumerable<string> Code11(BarcodeObject barcode)
    {
        List<int> values = new List<int>();
        foreach (char c in barcode.Code)
        {
            if (c == '-')
                values.Add(10);
            else if (c >= '0' && c <= '9')
                values.Add(c - '0');
            else
                throw new BarcodeException("The character is illegal.");
        }
        if (values.Count == 0)
            throw new BarcodeException("The code is empty.");
        if (barcode.AutoCheckSum)
        {
            values.Add(Code11Check(values, 10));
            if (values.Count > 10)
                values.Add(Code11Check(values, 9));
        }
        values.Insert(0, 11);
        values.Add(11);
        int wide = WideModules(barcode);
        List<string> patterns = new List<string>();
        foreach (int value in values)
        {
            List<int> widths = new List<int>();
            foreach (char flag in Code11Widths[value])
                widths.Add(flag == '1' ? wide : 1);
            patterns.Add(Elements(widths) + "0");
        }
        return patterns;
    }

    private static int Code11Check(List<int> values, int maxWeight)
    {
        int sum = 0;
        for (int i = 0; i < values.Count; i++)
            sum += values[values.Count - 1 - i] * (i % maxWeight + 1);
        return sum % 11;
    }

    /// <summary>
    /// Patch code named by its number or roman numeral ("1".."4", "6", "I".."VI", "T").
    /// </summary>
    internal static IEnumerable<string> Patch(BarcodeObject barcode)
    {
        string name = barcode.Code.Trim().ToUpperInvariant();
        if (name.StartsWith("PATCH"))
            name = name.Substring(5).Trim();
        int index = Array.IndexOf(PatchNames, name);
        if (index < 0)
            index = Array.IndexOf(new string[] { "1", "2", "3", "4", "6" }, name);
        if (index < 0)
            throw new BarcodeException("Unknown patch code.");
        int wide = WideModules(barcode);
        List<int> widths = new List<int>();
        foreach (char w in PatchWidths[index])
            widths.Add(w == '2' ? wide : 1);
        return new string[] { Elements(widths) };
    }

    /// <summary>
    /// EAN-2 or EAN-5 add-on: start 1011, digits in L/G parity (EAN-2 by value mod 4, EAN-5 by its
    /// weighted check), separated by 01.
    /// </summary>
    internal static IEnumerable<string> Supplement(string code)
    {
        Digits(code);
        string parity;
        if (code.Length == 2)
            parity = new string[] { "LL", "LG", "GL", "GG" }[int.Parse(code) % 4];
        else if (code.Length == 5)
        {
            int sum = 0;
            for (int i = 0; i < 5; i++)
                sum += (code[i] - '0') * (i % 2 == 0 ? 3 : 9);
            parity = Ean5Parity[sum % 10];
        }
        else
            throw new BarcodeException("A supplement has 2 or 5 digits.");
        List<string> patterns = new List<string>();
        patterns.Add("1011");
        for (int i = 0; i < code.Length; i++)
        {
            if (i > 0)
                patterns.Add("01");
            string odd = EanOdd[code[i] - '0'];
            if (parity[i] == 'G')
            {
                char[] even = new char[7];
                for (int k = 0; k < 7; k++)
                    even[k] = odd[6 - k] == '1' ? '0' : '1';
                odd = new string(even);
            }
            patterns.Add(odd);
        }
        return patterns;
    }
}

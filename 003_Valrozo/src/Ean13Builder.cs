/*
 * Turns a numeric string into EAN-13 barcode module patterns. The constructor first brings the
 * input to thirteen characters, adding a check digit when the input has twelve or fewer.
 * Enumeration then yields the guard and digit patterns from left to right. The static constructor
 * fills the three lookup tables before any instance exists. The enumerator reads those tables to
 * encode digits 1 to 6 with parities picked by the first digit, and digits 7 to 12 with the
 * right-hand set.
 */
using System.Collections.Generic;

internal class Ean13Builder : IEnumerable<string>
{
    private const string StartGuard = "101";
    private const string EndGuard = "101";
    private const string CenterGuard = "01010";
    private string fullCode;

    // left-hand patterns for each digit, by parity (0 = even, 1 = odd)
    protected static string[,] LeftPatternTable;
    // right-hand patterns for each digit
    protected static string[] RightPatternTable;
    // parity of the six left-hand digits, selected by the first digit
    protected static int[,] ParityTable;

    internal string Code
    {
        get { return this.fullCode; }
    }

    internal string CheckDigit
    {
        get { return this.checkDigit; }
    }

    private string checkDigit = "";

    /// <summary>
    /// Inputs shorter than twelve characters are right-padded with zeros before the check digit is
    /// added, so "12345" becomes "123450000000" plus its check digit. Input longer than thirteen
    /// characters is cut to thirteen, and its thirteenth character is kept as it is rather than
    /// recomputed.
    /// </summary>
    internal Ean13Builder(string value)
    {
        if (value.Length == 12)
        {
            this.fullCode = value + CalculateCheckDigit(value);
        }
        else if (value.Length == 13)
        {
            this.fullCode = value;
        }
        else if (value.Length > 13)
        {
            this.fullCode = value.Substring(0, 13);
        }
        else
        {
            string padded = value + new string('0', 12 - value.Length);
            this.fullCode = padded + CalculateCheckDigit(padded);
        }
        // The check digit is always the thirteenth character, whichever branch built the code.
        this.checkDigit = this.fullCode.Substring(12);
    }

    internal string FullCode
    {
        get { return this.fullCode; }
    }

    /// <summary>
    /// Weights characters at even indexes by 1 and at odd indexes by 3, reading them in pairs, so
    /// the input must have an even length; callers pass twelve digits. For 400638133393 the sum is
    /// 20 + 3 × 23 = 89, which gives (10 − 9) % 10 = 1.
    /// </summary>
    protected static string CalculateCheckDigit(string value)
    {
        int sum = 0;
        string result = "";
        int index = 0;
        while (index < value.Length)
        {
            sum = (sum + (((short) value[index]) - 0x30)) + (3 * (((short) value[index + 1]) - 0x30));
            index += 2;
        }
        // The outer % 10 turns a sum that is already a multiple of ten into 0 rather than 10.
        sum = (10 - (sum % 10)) % 10;
        return (result = sum.ToString());
    }

    /// <summary>
    /// Yields fifteen strings in order: start guard, six left patterns, center guard, six right
    /// patterns and end guard.
    /// </summary>
    public IEnumerator<string> GetEnumerator()
    {
        yield return StartGuard;

        // The first digit is never emitted as a pattern of its own; it only picks the parity row
        // for the six left-hand digits.
        int firstDigit = ((short) this.fullCode[0]) - 0x30;
        // position counts down from 11 and the character read is at index 12 − position. The first
        // loop therefore covers indexes 1 to 6 (parity columns 0 to 5), and the second loop,
        // starting at 5, covers indexes 7 to 12.
        int position = this.fullCode.Length - 2;
        while (position > this.fullCode.Length - 8)
        {
            // Each digit is its character code minus '0', so every character must be 0 to 9 for
            // the table lookups to stay in range.
            int digit = ((short) this.fullCode[this.fullCode.Length - 1 - position]) - 0x30;
            int parity = ParityTable[firstDigit, (this.fullCode.Length - 2) - position];
            yield return LeftPatternTable[parity, digit];
            position--;
        }

        yield return CenterGuard;

        while (position >= 0)
        {
            int digit = ((short) this.fullCode[this.fullCode.Length - 1 - position]) - 0x30;
            yield return RightPatternTable[digit];
            position--;
        }

        yield return EndGuard;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    static Ean13Builder()
    {
        // Row 1 holds the odd-parity codes. Each right-hand pattern is the bitwise complement of
        // the matching row-1 pattern and the reverse of the matching row-0 pattern.
        string[,] leftPatterns = new string[2, 10];
        leftPatterns[0, 0] = "0100111";
        leftPatterns[0, 1] = "0110011";
        leftPatterns[0, 2] = "0011011";
        leftPatterns[0, 3] = "0100001";
        leftPatterns[0, 4] = "0011101";
        leftPatterns[0, 5] = "0111001";
        leftPatterns[0, 6] = "0000101";
        leftPatterns[0, 7] = "0010001";
        leftPatterns[0, 8] = "0001001";
        leftPatterns[0, 9] = "0010111";
        leftPatterns[1, 0] = "0001101";
        leftPatterns[1, 1] = "0011001";
        leftPatterns[1, 2] = "0010011";
        leftPatterns[1, 3] = "0111101";
        leftPatterns[1, 4] = "0100011";
        leftPatterns[1, 5] = "0110001";
        leftPatterns[1, 6] = "0101111";
        leftPatterns[1, 7] = "0111011";
        leftPatterns[1, 8] = "0110111";
        leftPatterns[1, 9] = "0001011";
        Ean13Builder.LeftPatternTable = leftPatterns;
        string[] rightPatterns = new string[] { "1110010", "1100110", "1101100", "1000010", "1011100", "1001110", "1010000", "1000100", "1001000", "1110100", };
        Ean13Builder.RightPatternTable = rightPatterns;
        // Row n is chosen by first digit n. Row 0 is all odd, so a code starting with 0 uses only
        // row-1 left patterns.
        int[,] parityPatterns = new int[,] { { 1, 1, 1, 1, 1, 1 }, { 1, 1, 0, 1, 0, 0 }, { 1, 1, 0, 0, 1, 0 }, { 1, 1, 0, 0, 0, 1 }, { 1, 0, 1, 1, 0, 0 }, { 1, 0, 0, 1, 1, 0 }, { 1, 0, 0, 0, 1, 1 }, { 1, 0, 1, 0, 1, 0 }, { 1, 0, 1, 0, 0, 1 }, { 1, 0, 0, 1, 0, 1 }, };
        Ean13Builder.ParityTable = parityPatterns;
    }
}

/*
 * Turns a numeric string into an eight-digit EAN-8 code and renders it as bar module patterns. The
 * constructor trims or right-pads the input to seven characters, appends a computed check digit
 * and stores the result, which IsValid can then check. Enumerating an instance yields the start
 * guard, four left-half digit patterns, the center guard, four right-half patterns and the end
 * guard, eleven strings in all. The patterns come from tables the static constructor fills once.
 */
using System.Collections.Generic;

internal class Ean8Barcode : IEnumerable<string>
{
    private const string StartGuard = "101";
    private const string EndGuard = "101";
    private const string CenterGuard = "01010";
    /// <summary>
    /// Eight characters once the constructor finishes, since ComputeCheckDigit returns a single
    /// character.
    /// </summary>
    private string fullCode;
    private string checkDigit = "";
    /// <summary>
    /// Indexed [parity, digit]; the enumerator reads row 1 for the left half.
    /// </summary>
    protected static string[,] DigitPatterns;
    /// <summary>
    /// Indexed by the digit itself; supplies the right-half patterns.
    /// </summary>
    protected static string[] RightPatterns;
    protected static int[,] FirstDigitParityTable;

    internal string GetFullCode() 
    {
        return this.fullCode;
    }
    
    internal string GetCheckDigit()
    {
        return this.checkDigit;
    }

    internal Ean8Barcode(string code)
    {
        string fa = code;
        if (code.Length < 7)
        {
        }
        else
        {
            // Characters beyond seven, including any check digit the caller passed in, are dropped
            // and the check digit is recomputed.
            fa = code.Substring(0, 7);
        }
        // Right-pads with zeros, so "123" becomes "1230000"; after the cut above the pad count is
        // never negative.
        fa += new string('0', 7 - fa.Length);

        this.checkDigit = ComputeCheckDigit(fa);
        this.fullCode = fa + this.checkDigit;            
    }

    /// <summary>
    /// Reports whether the stored code is exactly eight characters, each accepted by char.IsDigit.
    /// </summary>
    internal bool IsValid()
    {
        if (this.fullCode.Length != 8)
        {
            return false;
        }
        string text = this.fullCode;
        int num = 0;
        while (num < text.Length)
        {
            if (char.IsDigit(text[num]))
            {
            }
            else
            {
                return false;
            }
            num++;
        }
        return true;
    }

    /// <summary>
    /// Weights characters at even indexes by 3 and odd ones by 1, each taken as its char code minus
    /// '0', and returns the amount that lifts the sum to a multiple of ten. For "1234567":
    /// (1*3+2)+(3*3+4)+(5*3+6)+7*3 = 60, giving "0".
    /// </summary>
    protected static string ComputeCheckDigit(string data)
    {
        int num = 0;
        string result = "";
        int i;
        // Consumes characters in pairs; with an odd length the last one is left for the step
        // below.
        for (i = 0; i < data.Length - 1; i += 2)
        {
            num += (int)(((short)data[i] - 48) * 3 + (short)data[i + 1] - 48);
        }
        // Seven-character input from the constructor always lands here, so its last character gets
        // weight 3.
        if (data.Length % 2 == 1)
        {
            num += (int)(((short)data[data.Length - 1] - 48) * 3);
        }
        // The outer modulo maps a sum already divisible by ten to 0 rather than 10, keeping the
        // result to one digit.
        num = (10 - num % 10 ) % 10;
        result = num.ToString();
        return result;
    }

    static Ean8Barcode()
    {
        // First index is the parity row and second the digit, matching the DigitPatterns lookup in
        // the enumerator.
        string[,] array = new string[2, 10];
        array[0, 0] = "0100111";
        array[0, 1] = "0110011";
        array[0, 2] = "0011011";
        array[0, 3] = "0100001";
        array[0, 4] = "0011101";
        array[0, 5] = "0111001";
        array[0, 6] = "0000101";
        array[0, 7] = "0010001";
        array[0, 8] = "0001001";
        array[0, 9] = "0010111";
        array[1, 0] = "0001101";
        array[1, 1] = "0011001";
        array[1, 2] = "0010011";
        array[1, 3] = "0111101";
        array[1, 4] = "0100011";
        array[1, 5] = "0110001";
        array[1, 6] = "0101111";
        array[1, 7] = "0111011";
        array[1, 8] = "0110111";
        array[1, 9] = "0001011";
        Ean8Barcode.DigitPatterns = array;
        Ean8Barcode.RightPatterns = new string[]
        {
            "1110010",
            "1100110",
            "1101100",
            "1000010",
            "1011100",
            "1001110",
            "1010000",
            "1000100",
            "1001000",
            "1110100"
        };
        Ean8Barcode.FirstDigitParityTable = new int[,]
        {
            {
                1,
                1,
                1,
                1,
                1,
                1
            },
            {
                1,
                1,
                0,
                1,
                0,
                0
            },
            {
                1,
                1,
                0,
                0,
                1,
                0
            },
            {
                1,
                1,
                0,
                0,
                0,
                1
            },
            {
                1,
                0,
                1,
                1,
                0,
                0
            },
            {
                1,
                0,
                0,
                1,
                1,
                0
            },
            {
                1,
                0,
                0,
                0,
                1,
                1
            },
            {
                1,
                0,
                1,
                0,
                1,
                0
            },
            {
                1,
                0,
                1,
                0,
                0,
                1
            },
            {
                1,
                0,
                0,
                1,
                0,
                1
            }
        };
    }

    /// <summary>
    /// Position counts down from 7 and the character read is at index 7 minus position, so the code
    /// is walked left to right.
    /// </summary>
    public IEnumerator<string> GetEnumerator()
    {
        yield return StartGuard;

        int parity = 1;
        int digit = 0;
        int position = this.fullCode.Length - 1;
        // Covers positions 7 to 4, which are indexes 0 to 3; for "12345670" this emits the
        // patterns for 1, 2, 3 and 4 from DigitPatterns row 1.
        while (position > this.fullCode.Length - 5)
        {
            digit = this.fullCode[this.fullCode.Length - 1 - position] - '0';
            yield return DigitPatterns[parity, digit];
            position--;
        }

        yield return CenterGuard;

        // Continues from position 3 down to 0, which are indexes 4 to 7, so "5670" is drawn from
        // RightPatterns.
        while (position >= 0)
        {
            digit = this.fullCode[this.fullCode.Length - 1 - position] - '0';
            yield return RightPatterns[digit];
            position--;
        }

        yield return EndGuard;
    }

    /// <summary>
    /// Non-generic form required by IEnumerable; delegating means foreach over either interface
    /// yields the same sequence.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}

/// <summary>
/// Turns a digit code into the bar patterns a renderer walks: the constructor appends a check
/// digit, and enumeration yields the start pattern, one pattern per digit and the stop pattern.
/// Each pattern is a string in which '1' is a dark module and '0' a light one, built once in the
/// static constructor from width strings of alternating bars and spaces.
/// </summary>
internal class Matrix2Of5PatternEncoder : System.Collections.Generic.IEnumerable<string>
{
    private string encodedDigits;

    private static readonly string startPattern;
    private static readonly string stopPattern;
    private static readonly string[] patterns;

    internal Matrix2Of5PatternEncoder(string code)
    {
        encodedDigits = string.Concat(code, CalculateCheckDigit(code));
    }

    /// <summary>
    /// Weights digits 3, 1, 3 and so on from the rightmost, then returns what lifts the total to a
    /// multiple of ten: for "123", oddSum is 3 + 1 = 4 and evenSum is 2, so the total is 4 * 3 + 2
    /// = 14 and the check digit is 10 - 4 = 6; an empty code gives 0.
    /// </summary>
    private static int CalculateCheckDigit(string code)
    {
        int evenSum = 0;
        int oddSum = 0;
        bool odd = true;

        for (int index = code.Length - 1; index >= 0; index--)
        {
            char digit = code[index];
            if (odd)
            {
                // int.Parse throws FormatException on a non-digit, so such a code already fails in
                // the constructor.
                oddSum += int.Parse(digit.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                evenSum += int.Parse(digit.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
            }
            odd = !odd;
        }

        int total = oddSum * 3 + evenSum;
        int checkDigit = total % 10;
        if (checkDigit != 0)
        {
            checkDigit = 10 - checkDigit;
        }
        return checkDigit;
    }

    static Matrix2Of5PatternEncoder()
    {
        string[] digitPatterns = new string[10];
        digitPatterns[0] = "001100";
        digitPatterns[1] = "100010";
        digitPatterns[2] = "010010";
        digitPatterns[3] = "110000";
        digitPatterns[4] = "001010";
        digitPatterns[5] = "101000";
        digitPatterns[6] = "011000";
        digitPatterns[7] = "000110";
        digitPatterns[8] = "100100";
        digitPatterns[9] = "010100";

        startPattern = ToBarPattern("100000");
        stopPattern = ToBarPattern("10000");
        patterns = new string[12];

        for (int index = 0; index < 10; index++)
        {
            patterns[index] = ToBarPattern(digitPatterns[index]);
        }

        // Indexes 10 and 11 hold start and stop, so digits 0 to 9 index their own patterns
        // directly.
        patterns[10] = startPattern;
        patterns[11] = stopPattern;
    }

    /// <summary>
    /// Expands a width string whose characters alternate bar, space, bar, starting with a bar: '0'
    /// gives one module and '1' gives two, so "10" becomes "110"; any other character throws
    /// BarcodeException.
    /// </summary>
    private static string ToBarPattern(string widths)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        bool isBar = true;

        for (int index = 0; index < widths.Length; index++)
        {
            char width = widths[index];
            if (isBar)
            {
                if (width == '0')
                {
                    result.Append("1");
                }
                else if (width == '1')
                {
                    result.Append("11");
                }
                else
                {
                    throw new Valrozo.Barcodes.BarcodeException("The character is illegal.");
                }
            }
            else
            {
                if (width == '0')
                {
                    result.Append("0");
                }
                else if (width == '1')
                {
                    result.Append("00");
                }
                else
                {
                    throw new Valrozo.Barcodes.BarcodeException("The character is illegal.");
                }
            }
            isBar = !isBar;
        }

        return result.ToString();
    }

    private static int DigitValue(char digit)
    {
        if (!char.IsDigit(digit))
        {
            throw new Valrozo.Barcodes.BarcodeException("The character is illegal.");
        }
        return digit - '0';
    }

    /// <summary>
    /// Runs as an iterator, so each digit is checked only when enumeration reaches it; each pass
    /// yields 2 + encodedDigits.Length patterns.
    /// </summary>
    public System.Collections.Generic.IEnumerator<string> GetEnumerator()
    {
        yield return patterns[10];

        foreach (char digit in this.encodedDigits)
        {
            yield return patterns[DigitValue(digit)];
        }

        yield return patterns[11];
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}

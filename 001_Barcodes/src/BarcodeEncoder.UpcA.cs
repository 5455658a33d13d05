/*
 * Recognises UPC-A style symbols from arrays of bar and space widths and checks their check digit.
 * A static table maps packed width patterns to codes: 0–9 for lone digits, 10–19 for a digit
 * joined to the leading guard, 20–29 for a digit joined to the trailing guard, and 30 for the
 * middle guard. ComputeWidth scans width arrays for candidate start and end windows. TryEncode
 * walks a 59-width row through the table into the shared bars list. EncodeDigits checks the mod-10
 * check digit before turning raw digit values into text.
 */
using System.Collections;
using System.Text;

internal class BarcodeEncoder : BarcodeSymbology
{
    #region Private Fields

    private static int[] digitPatterns;
    private static int[] startDigitPatterns;
    private static int[] endDigitPatterns;
    private static Hashtable patternTable;

    /// <summary>
    /// Reused across TryEncode calls. It is cleared only when a start window matches, then gets one
    /// leading digit, ten middle digits and one trailing digit.
    /// </summary>
    private BarList bars;
    /// <summary>
    /// Stays 1 in the shown code, so threshold / divisor in ComputeWidth equals threshold. It is
    /// also part of ComputeIdentity.
    /// </summary>
    private int divisor;

    #endregion

    #region Constructor & Destructor

    static BarcodeEncoder()
    {
        digitPatterns = new int[] { 3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112 };
        startDigitPatterns = new int[] { 1113211, 1112221, 1112122, 1111411, 1111132, 1111231, 1111114, 1111312, 1111213, 1113112 };
        endDigitPatterns = new int[] { 3211111, 2221111, 2122111, 1411111, 1132111, 1231111, 1114111, 1312111, 1213111, 3112111 };
        patternTable = new Hashtable();
        for (int i = 0; i < 10; i++)
        {
            patternTable[digitPatterns[i]] = i;
        }
        for (int i = 0; i < 10; i++)
        {
            patternTable[startDigitPatterns[i]] = i + 10;
        }
        for (int i = 0; i < 10; i++)
        {
            patternTable[endDigitPatterns[i]] = i + 20;
        }
        patternTable[11111] = 30;
    }

    public BarcodeEncoder()
        : base(patternTable)
    {
        this.bars = new BarList();
        this.divisor = 1;
    }

    #endregion

    #region Override Methods

    internal override int ComputeIdentity()
    {
        string separator = "-";
        string[] parts = new string[2];
        parts[0] = GetType().Name;
        parts[1] = divisor.ToString();
        // With divisor 1 the joined string is "BarcodeEncoder-1".
        return string.Join(separator, parts).GetHashCode();
    }

    internal static Decoder[] CreateInstances(EncodingContext A_0)
    {
        Decoder[] instances = new Decoder[1];
        instances[0] = new BarcodeEncoder();
        return instances;
    }

    internal override void Configure(EncodingContext A_0)
    {
    }

    internal override long GetMaxLength()
    {
        return 4194304L;
    }

    internal override double DefaultScale()
    {
        return 9.5;
    }

    internal override string EncodeDigits(string A_0)
    {
        if (!IsChecksumValid(A_0))
        {
            // A failed check digit yields null rather than text.
            return null;
        }
        StringBuilder stringBuilder1 = new StringBuilder();
        for (int i = 0; i < A_0.Length; i++)
        {
            // Each character holds a raw digit value 0–9, not an ASCII digit; adding 48 turns
            // value 7 into '7'.
            int i1 = A_0[i];
            stringBuilder1.Append((char)(48 + i1));
        }
        return stringBuilder1.ToString();
    }

    internal override int MatchTerminator(int A_0)
    {
        // 59 is the number of widths TryEncode consumes for a full row: 7 + 5×4 + 5 + 5×4 + 7.
        if (A_0 == 59)
        {
            return 59;
        }
        else
        {
            return -1;
        }
    }

    internal override bool TryEncode(int A_0, int[] A_1, BarWriter A_2, BarWriter A_3)
    {
        int offset = 0;
        int position = 0;
        int value;
        // Position 0 reads seven widths for the start guard with its digit. Position 6 reads the
        // five-width middle guard and adds no digit. Every other position reads one four-width
        // digit, so the loop ends after 11 digits.
        while (position != 12)
        {
            if (position == 0)
            {
                value = this.a(A_1, offset, 7, 10, 10, 19);
                if (value < 10 || value >= 20)
                {
                    return false;
                }
                offset += 7;
                position = 1;
                bars.Clear();
                bars.Add(value - 10);
            }
            else if (position == 6)
            {
                value = this.a(A_1, offset, 5, 5, 30, 30);
                if (value != 30)
                {
                    return false;
                }
                offset += 5;
                position = 7;
            }
            else
            {
                value = this.a(A_1, offset, 4, 7, 0, 9);
                if (value < 0 || value >= 10)
                {
                    return false;
                }
                offset += 4;
                position++;
                bars.Add(value);
            }
        }
        // The twelfth digit arrives joined to the trailing guard as codes 20–29, hence the
        // subtraction of 20.
        value = this.a(A_1, offset, 7, 10, 20, 29);
        if (value < 20)
        {
            return false;
        }
        bars.Add(value - 20);
        this.a(bars, 11, A_2, A_3);
        return true;
    }

    internal override int ComputeWidth(int A_0, int A_1, int A_2, int[] A_3, int A_4, int A_5)
    {
        // A zero first width moves the first window from index 1 to index 3.
        int offset = A_3[0] != 0 ? 1 : 3;
        int sum = A_3[offset];
        for (int i = 1; i < 7; i++)
        {
            sum += A_3[offset + i];
        }
        int best = int.MaxValue;
        while (offset + 7 <= A_2)
        {
            // The threshold is 70% of the seven-width sum, so a sum of 95 gives 66. A start needs
            // the element before it above the threshold and the one after below it; an end needs
            // the reverse.
            int threshold = sum * 7 / 10;
            if ((offset == 1 || A_3[offset - 1] > threshold / divisor) && A_3[offset + 7] < threshold)
            {
                int start = this.a(A_3, offset, 7, 10, 10, 19);
                if (start >= 0)
                {
                    this.a(A_0, A_1, A_3, offset, 7, A_4, start, true, A_5);
                    if (sum < best)
                    {
                        best = sum;
                    }
                }
            }
            else if (A_3[offset - 1] < threshold && (offset + 7 == A_2 - 1 || A_3[offset + 7] > threshold / divisor))
            {
                int end = this.a(A_3, offset, 7, 10, 20, 29);
                if (end >= 0)
                {
                    this.a(A_0, A_1, A_3, offset, 7, A_4, end, false, A_5);
                    if (sum < best)
                    {
                        best = sum;
                    }
                }
            }
            // Sliding two widths at a time keeps sum equal to the total of A_3[offset] through
            // A_3[offset + 6] without re-adding all seven.
            sum -= A_3[offset] + A_3[offset + 1];
            offset += 2;
            sum += A_3[offset + 5] + A_3[offset + 6];
        }
        // int.MaxValue means no window matched; otherwise the result is the smallest sum among
        // matched windows.
        return best;
    }

    internal override double Scale
    {
        get { return 9.5; }
    }

    internal override bool HasChecksum
    {
        get { return true; }
    }

    #endregion

    #region Private Methods

    private bool IsChecksumValid(string A_0)
    {
        // The last character is the check digit. Counting back from it, alternate digits get
        // weight 3, then 1. For 0,3,6,0,0,0,2,9,1,4,5 with check 2: the weight-3 digits sum to 14
        // and the weight-1 digits to 16, so 3×14 + 16 = 58, and 10 − 8 = 2 passes.
        int num1 = A_0.Length - 1;
        int num2 = A_0[num1];
        int num3 = 0;
        int num4 = num1 - 1;
        while (num4 >= 0)
        {
            int i1 = A_0[num4];
            num3 += i1 * 3;
            num4 -= 2;
        }

        int num5 = num1 - 2;
        while (num5 >= 0)
        {
            int i2 = A_0[num5];
            num3 += i2;
            num5 -= 2;
        }
        if ((10 - (num3 % 10)) == num2)
        {
            return true;
        }
        // When the sum ends in 0, the comparison above yields 10, which no digit equals, so this
        // case accepts only check digit 0.
        return num2 == 0 && num3 % 10 == 0;
    }

    #endregion
}

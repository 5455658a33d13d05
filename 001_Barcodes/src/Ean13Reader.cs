internal partial class Ean13Reader : EncoderBase
{
    static Ean13Reader()
    {
        int[]   v_1 = new int[10] { 3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112 };
        // v_2 and v_5 are v_1 and v_4 with 111 in front, and v_3 is v_1 with 111 at the end, so
        // each digit has five patterns.
        int[]   v_2 = new int[10] { 1113211, 1112221, 1112122, 1111411, 1111132, 1111231, 1111114, 1111312, 1111213, 1113112 };
        int[]   v_3 = new int[10] { 3211111, 2221111, 2122111, 1411111, 1132111, 1231111, 1114111, 1312111, 1213111, 3112111 };
        int[]   v_4 = new int[10] { 1123, 1222, 2212, 1141, 2311, 1321, 4111, 2131, 3121, 2113 };
        int[]   v_5 = new int[10] { 1111123, 1111222, 1112212, 1111141, 1112311, 1111321, 1114111, 1112131, 1113121, 1112113 };
        string[] v_6 = new string[10] { "AAAAAA", "AABABB", "AABBAB", "AABBBA", "ABAABB", "ABBAAB", "ABBBAA", "ABABAB", "ABABBA", "ABBABA" };

        // The tens place of a code names its pattern set: 0–9 come from v_1, 10–19 from v_4, 20–29
        // from v_2, 30–39 from v_5, 40–49 from v_3, and 50 is 11111. DecodeRow and FindPatternEnd
        // pass these code ranges to MatchPattern and then recheck the code it returns.
        patternTable = new global::System.Collections.Hashtable();
        parityTable = new global::System.Collections.Hashtable();
        for (int v_7 = 0; v_7 < 10; v_7++)
        {
            patternTable[v_1[v_7]] = v_7;
            patternTable[v_4[v_7]] = v_7 + 10;
            patternTable[v_2[v_7]] = v_7 + 20;
            patternTable[v_5[v_7]] = v_7 + 30;
            patternTable[v_3[v_7]] = v_7 + 40;
            // Maps each six-letter A/B string to the digit at its index, so "ABAABB" maps to 4.
            // DecodeRow uses this to get the leading digit, which no run group carries.
            parityTable[v_6[v_7]] = v_7;
        }
        patternTable[11111] = 50;
    }

    public Ean13Reader()
        : base(patternTable)
    {
        // The same list is reused for every row, and DecodeRow clears it at the start of each
        // attempt.
        digits = new DigitList();
        // FindPatternEnd divides its neighbour threshold by this, so at 1 the full threshold
        // applies.
        scale = 1;
    }

    /// <summary>
    /// Nothing is kept between scans that needs resetting, since DecodeRow clears digits itself.
    /// </summary>
    internal override void ResetState(ScanSource A_0)
    {
    }

    internal static SymbolDecoder[] CreateReaders(ScanSource A_0)
    {
        // Ignores the source and returns one new reader on each call.
        return new SymbolDecoder[1] { new Ean13Reader() };
    }

    internal override long GetFormatFlags()
    {
        return 128L;
    }

    internal override double GetMaxAverageVariance()
    {
        return 9.5;
    }

    /// <summary>
    /// The characters hold raw codes, not ASCII digits. Second-set codes 10–19 fold back to 0–9, so
    /// char 13 becomes '3'.
    /// </summary>
    internal override string DecodeDigitString(string A_0)
    {
        global::System.Text.StringBuilder v_1 = new global::System.Text.StringBuilder();
        for (int v_2 = 0; v_2 < A_0.Length; v_2++)
        {
            int v_3 = A_0[v_2];
            if (v_3 >= 10)
            {
                v_3 -= 10;
            }
            v_1.Append((char)(48 + v_3));
        }
        return v_1.ToString();
    }

    internal override int MatchStartGuard(int A_0)
    {
        // 59 is also the number of width entries DecodeRow consumes: 7 + 5×4 + 5 + 5×4 + 7.
        if (A_0 == 59)
        {
            return 59;
        }
        return -1;
    }

    /// <summary>
    /// Reads A_1 from index 0 in fixed-size groups and fails on the first code outside its allowed
    /// range. A full match gives 12 digits plus one leading digit worked out from parity.
    /// </summary>
    internal override bool DecodeRow(int A_0, int[] A_1, Segment A_2, Segment A_3)
    {
        int num = 0;
        int i_4 = this.MatchPattern(A_1, num, 7, 10, 20, 39);
        if (i_4 < 20 || i_4 >= 40)
        {
            return false;
        }
        num += 7;
        int num2 = 1;
        digits.Clear();
        // Codes 20–39 become 0–19 here. Values of 10 or more keep the set marker for the parity
        // step.
        digits.Add(i_4 - 20);
        while (num2 < 6)
        {
            // The left half may use either set, so codes 0–19 are stored as they are.
            if ((i_4 = this.MatchPattern(A_1, num, 4, 7, 0, 19)) < 0 || i_4 >= 20)
            {
                return false;
            }
            num += 4;
            num2++;
            digits.Add(i_4);
        }
        // The five entries between the halves must match 11111, which is code 50.
        if ((i_4 = this.MatchPattern(A_1, num, 5, 5, 50, 50)) != 50)
        {
            return false;
        }
        num += 5;
        num2 = 7;
        while (num2 < 12)
        {
            // The right half accepts only first-set codes 0–9.
            if ((i_4 = this.MatchPattern(A_1, num, 4, 7, 0, 9)) < 0 || i_4 >= 10)
            {
                return false;
            }
            num += 4;
            num2++;
            digits.Add(i_4);
        }
        // The closing group must be a v_3 pattern, and its digit is the code minus 40.
        if ((i_4 = this.MatchPattern(A_1, num, 7, 10, 40, 49)) < 40)
        {
            return false;
        }
        digits.Add(i_4 - 40);
        global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder();
        // Only the first six entries, the opening group plus five left digits, decide parity: 10
        // or more gives B, anything lower gives A.
        for (int num3 = 0; num3 < 6; num3++)
        {
            string text;
            if (digits.DigitAt(num3) >= 10)
            {
                text = "B";
            }
            else
            {
                text = "A";
            }
            stringBuilder.Append(text);
        }
        string text2 = stringBuilder.ToString();
        // An A/B string missing from parityTable fails the row.
        if (parityTable[text2] == null)
        {
            return false;
        }
        // For example, ABAABB gives 4, inserted at index 0. digits then has 13 entries, and 12 is
        // its last index.
        digits.Insert(0, (int)parityTable[text2]);
        BuildSegment(digits, 12, A_2, A_3);
        return true;
    }

    /// <summary>
    /// Slides a seven-entry window over A_3, bounded by A_2, and records each start group (true) or
    /// end group (false) through CreateRun. It returns the smallest matched window sum, or
    /// int.MaxValue if nothing matched.
    /// </summary>
    internal override int FindPatternEnd(int A_0, int A_1, int A_2, int[] A_3, int A_4, int A_5)
    {
        // The window begins at 1, or at 3 when A_3[0] is 0, and steps by two, so it always starts
        // at an odd index.
        int num3 = A_3[0] != 0 ? 1 : 3;
        int num4 = A_3[num3];
        for (int i = 1; i < 7; i++)
        {
            num4 += A_3[num3 + i];
        }
        int num2 = int.MaxValue;
        while (num3 + 7 <= A_2)
        {
            // The threshold is 70% of the window sum, using integer division. A sum of 20 gives
            // 14, so with scale 1 a start group needs a preceding entry above 14 and a following
            // entry below 14.
            int num6 = num4 * 7 / 10;
            if ((num3 == 1 || A_3[num3 - 1] > num6 / scale) && A_3[num3 + 7] < num6)
            {
                int j = this.MatchPattern(A_3, num3, 7, 10, 20, 39);
                if (j >= 0)
                {
                    CreateRun(A_0, A_1, A_3, num3, 7, A_4, j, true, A_5);
                    if (num4 < num2)
                    {
                        num2 = num4;
                    }
                }
            }
            else if (A_3[num3 - 1] < num6 && (num3 + 7 == A_2 - 1 || A_3[num3 + 7] > num6 / scale))
            {
                // This branch is tried only when the start test failed. It needs a small preceding
                // entry and either a window that ends at A_2 - 1 or a large following entry.
                int num5 = this.MatchPattern(A_3, num3, 7, 10, 40, 49);
                if (num5 >= 0)
                {
                    CreateRun(A_0, A_1, A_3, num3, 7, A_4, num5, false, A_5);
                    if (num4 < num2)
                    {
                        num2 = num4;
                    }
                }
            }
            // Keeps the sum current by dropping the two entries that leave the window and adding
            // the two that enter.
            num4 -= A_3[num3] + A_3[num3 + 1];
            num3 += 2;
            num4 += A_3[num3 + 5] + A_3[num3 + 6];
        }
        return num2;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override double GetMaxIndividualVariance()
    {
        return 9.5;
    }

    /// <summary>
    /// When the check digit verifies, its position becomes the index, the last character becomes
    /// the label, and the rest stays as the word. Otherwise the placement is left unchanged.
    /// </summary>
    protected internal override void ValidateChecksum(WordPlacement A_0)
    {
        if (this.HasValidCheckDigit(A_0.Word()))
        {
            A_0.SetIndex(A_0.Word().Length - 1);
            A_0.SetLabel(A_0.Word().Substring(A_0.Word().Length - 1));
            A_0.SetWord(A_0.Word().Substring(0, A_0.Word().Length - 1));
        }
    }

    /// <summary>
    /// Runs a mod-10 check where the characters before the last get weights of 3 and 1 in turn,
    /// starting with 3 next to the check digit.
    /// </summary>
    private bool HasValidCheckDigit(string A_0)
    {
        int num = A_0.Length - 1;
        int num2 = A_0[num] - 48;
        int num3 = 0;
        for (int num4 = num - 2; num4 >= 0; num4 -= 2)
        {
            int num5 = A_0[num4] - 48;
            // Characters from ':' upward fold down by 10, which matches the second-set fold in
            // DecodeDigitString.
            if (num5 >= 10)
            {
                num5 -= 10;
            }
            num3 += num5;
        }
        for (int num6 = num - 1; num6 >= 0; num6 -= 2)
        {
            int num7 = A_0[num6] - 48;
            if (num7 >= 10)
            {
                num7 -= 10;
            }
            num7 *= 3;
            num3 += num7;
        }
        // For 4006381333931, the weight-3 positions sum to 69 and the weight-1 positions to 20, a
        // total of 89, so the expected digit is 10 − 9 = 1, which matches. A remainder of 0 maps
        // to 0, not 10.
        int num8 = 10 - num3 % 10;
        if (num8 == 10)
        {
            num8 = 0;
        }
        return num8 == num2;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override bool UsesChecksum()
    {
        return true;
    }
}

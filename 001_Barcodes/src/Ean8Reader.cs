internal partial class Ean8Reader : EncoderBase
{
    static Ean8Reader()
    {
        int[] v_1 = new int[10] { 3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112 };
        // v_2 is v_1 with 111 in front and v_3 is v_1 with 111 at the end. No second digit set
        // exists here.
        int[] v_2 = new int[10] { 1113211, 1112221, 1112122, 1111411, 1111132, 1111231, 1111114, 1111312, 1111213, 1113112 };
        int[] v_3 = new int[10] { 3211111, 2221111, 2122111, 1411111, 1132111, 1231111, 1114111, 1312111, 1213111, 3112111 };

        // Codes 0–9 are plain, 10–19 come from v_2, 20–29 from v_3, and 30 is 11111. DecodeRow and
        // FindPatternEnd ask MatchPattern for these ranges.
        patternTable = new global::System.Collections.Hashtable();
        patternTable = new global::System.Collections.Hashtable();
        for (int v_4 = 0; v_4 < 10; v_4++)
        {
            patternTable[v_1[v_4]] = v_4;
            patternTable[v_2[v_4]] = v_4 + 10;
            patternTable[v_3[v_4]] = v_4 + 20;
        }
        patternTable[11111] = 30;
    }

    public Ean8Reader()
        : base(patternTable)
    {
        // The same list is reused across rows, and DecodeRow clears it first.
        digits = new DigitList();
        // FindPatternEnd's neighbour checks divide the threshold by this.
        scale = 1;
    }

    internal static SymbolDecoder[] CreateReaders(ScanSource A_0)
    {
        // Ignores the source and returns one new reader.
        return new SymbolDecoder[1] { new Ean8Reader() };
    }

    internal override void ResetState(ScanSource A_0)
    {
    }

    internal override long GetFormatFlags()
    {
        return 256L;
    }

    internal override double GetMaxAverageVariance()
    {
        return 6.7;
    }

    internal override string DecodeDigitString(string A_0)
    {
        // Codes arrive as raw values 0–9, so each becomes '0' plus its value with no folding.
        global::System.Text.StringBuilder v_1 = new global::System.Text.StringBuilder();
        for (int v_2 = 0; v_2 < A_0.Length; v_2++)
        {
            int v_3 = A_0[v_2];
            v_1.Append((char)(48 + v_3));
        }
        return v_1.ToString();
    }

    internal override int MatchStartGuard(int A_0)
    {
        // 43 equals the entries DecodeRow consumes, 7 + 3×4 + 5 + 3×4 + 7, and 8 equals the number
        // of digits it stores.
        if (A_0 == 43)
        {
            return 8;
        }
        return -1;
    }

    /// <summary>
    /// Matches these groups in order from index 0: an opening v_2 group, three digits, the 11111
    /// middle, three digits, and a closing v_3 group. It fails on the first code out of range.
    /// There is no parity step because every digit is matched directly.
    /// </summary>
    internal override bool DecodeRow(int A_0, int[] A_1, Segment A_2, Segment A_3)
    {
        int num = 0;
        int i_4 = this.MatchPattern(A_1, num, 7, 10, 10, 19);
        if (i_4 < 10 || i_4 >= 20)
        {
            return false;
        }
        num += 7;
        int num2 = 1;
        digits.Clear();
        // Codes 10–19 shift down to digits 0–9.
        digits.Add(i_4 - 10);
        while (num2 < 4)
        {
            if ((i_4 = this.MatchPattern(A_1, num, 4, 7, 0, 9)) < 0 || i_4 >= 10)
            {
                return false;
            }
            num += 4;
            num2++;
            digits.Add(i_4);
        }
        // The middle group must be code 30.
        if ((i_4 = this.MatchPattern(A_1, num, 5, 5, 30, 30)) != 30)
        {
            return false;
        }
        num += 5;
        num2 = 5;
        while (num2 < 8)
        {
            if ((i_4 = this.MatchPattern(A_1, num, 4, 7, 0, 9)) < 0 || i_4 >= 10)
            {
                return false;
            }
            num += 4;
            num2++;
            digits.Add(i_4);
        }
        if ((i_4 = this.MatchPattern(A_1, num, 7, 10, 20, 29)) < 20)
        {
            return false;
        }
        // digits now holds eight entries, and 7 is the last index.
        digits.Add(i_4 - 20);
        BuildSegment(digits, 7, A_2, A_3);
        return true;
    }

    /// <summary>
    /// Runs the same sliding seven-entry search as Ean13Reader, but with start codes 10–19 and end
    /// codes 20–29. It returns the smallest matched window sum, or int.MaxValue.
    /// </summary>
    internal override int FindPatternEnd(int A_0, int A_1, int A_2, int[] A_3, int A_4, int A_5)
    {
        int num3 = A_3[0] != 0 ? 1 : 3;
        int num4 = A_3[num3];
        for (int i = 1; i < 7; i++)
        {
            num4 += A_3[num3 + i];
        }
        int num2 = int.MaxValue;
        while (num3 + 7 <= A_2)
        {
            // This is 70% of the window sum using integer division, so a sum of 21 gives 14.
            int num6 = num4 * 7 / 10;
            if ((num3 == 1 || A_3[num3 - 1] > num6 / scale) && A_3[num3 + 7] < num6)
            {
                int j = this.MatchPattern(A_3, num3, 7, 10, 10, 19);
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
                // Tried only when the start test failed, with the neighbour conditions reversed.
                int num5 = this.MatchPattern(A_3, num3, 7, 10, 20, 29);
                if (num5 >= 0)
                {
                    CreateRun(A_0, A_1, A_3, num3, 7, A_4, num5, false, A_5);
                    if (num4 < num2)
                    {
                        num2 = num4;
                    }
                }
            }
            // The window moves two entries, which keeps its start on odd indices and keeps the sum
            // current.
            num4 -= A_3[num3] + A_3[num3 + 1];
            num3 += 2;
            num4 += A_3[num3 + 5] + A_3[num3 + 6];
        }
        return num2;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override double GetMaxIndividualVariance()
    {
        return 6.7;
    }

    /// <summary>
    /// A verified check digit becomes the label and its position the index, while a word that fails
    /// keeps all its characters.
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
    /// Weight 3 applies at num-1, num-3 and so on, and weight 1 at num-2, num-4 and so on.
    /// </summary>
    private bool HasValidCheckDigit(string A_0)
    {
        int num = A_0.Length - 1;
        int num2 = A_0[num] - 48;
        int num3 = 0;
        for (int num4 = num - 2; num4 >= 0; num4 -= 2)
        {
            int num5 = A_0[num4] - 48;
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
        // For 96385074, 3×(7+5+3+9) = 72 plus 0+8+6 = 14 gives 86, so the expected digit is 10 − 6
        // = 4, which matches. A remainder of 0 maps to 0.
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

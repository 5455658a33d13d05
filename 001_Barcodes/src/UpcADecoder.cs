/// <summary>
/// Decodes UPC-A symbols from arrays of element widths. The static constructor fills PatternLookup,
/// which is passed to the base class. The table maps each width pattern to a code: 0–9 for a digit,
/// 10–19 for a left guard with a digit, 20–29 for a digit with a right guard, and 30 for the centre
/// guard. ComputeSpan slides a seven-width window over a row to mark candidate start and end
/// guards. TryFit then reads a whole symbol into the shared digits list, and TranslateName checks
/// the check digit before turning the digit values into text.
/// </summary>
internal class UpcADecoder : EncoderBase
{
    // Digits of the row being decoded and the quiet-zone divisor of FindPatternEnd.
    private DigitList digits;
    private int divisor;

    private static int[] DigitPatterns = new int[10]
    {
        3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112
    };

    /// <summary>
    /// Each entry is 111 followed by the DigitPatterns entry at the same index, so one seven-width
    /// match covers the guard and the first digit.
    /// </summary>
    private static int[] LeftGuardPatterns = new int[10]
    {
        1113211, 1112221, 1112122, 1111411, 1111132, 1111231, 1111114, 1111312, 1111213, 1113112
    };

    /// <summary>
    /// Each entry is the DigitPatterns entry at the same index followed by 111, pairing the last
    /// digit with the right guard.
    /// </summary>
    private static int[] RightGuardPatterns = new int[10]
    {
        3211111, 2221111, 2122111, 1411111, 1132111, 1231111, 1114111, 1312111, 1213111, 3112111
    };

    private static readonly System.Collections.Hashtable PatternLookup = new System.Collections.Hashtable();

    static UpcADecoder()
    {
        int num = 0;
        while (num < 10)
        {
            PatternLookup[DigitPatterns[num]] = num;
            num++;
        }
        int num2 = 0;
        while (num2 < 10)
        {
            PatternLookup[LeftGuardPatterns[num2]] = num2 + 10;
            num2++;
        }
        int num3 = 0;
        while (num3 < 10)
        {
            PatternLookup[RightGuardPatterns[num3]] = num3 + 20;
            num3++;
        }
        // The five-element centre guard gets code 30, which is outside every digit range.
        PatternLookup[11111] = 30;
    }

    internal override int ComputeHash()
    {
        // Only the type name and divisor go into the string, so two decoders with the same divisor
        // hash alike.
        return string.Join("-", GetType().Name, divisor.ToString()).GetHashCode();
    }

    internal static SymbolDecoder[] CreateEncoders(ScanSource A_0)
    {
        // The scan source is unused, and each call returns one new decoder.
        return new SymbolDecoder[1] { new UpcADecoder() };
    }

    public UpcADecoder()
        : base(PatternLookup)
    {
        digits = new DigitList();
        divisor = 1;
    }

    internal override void Prepare(ScanSource A_0)
    {
    }

    internal override long GetFlags()
    {
        return 4194304L;
    }

    internal override double Measure()
    {
        return 9.5;
    }

    internal override string TranslateName(string A_0)
    {
        System.Text.StringBuilder stringBuilder = default(System.Text.StringBuilder);
        int num = default(int);
        int num2 = default(int);
        // A failed check digit yields null, so no text is produced.
        if (!this.HasValidChecksum(A_0))
        {
            return null;
        }
        stringBuilder = new System.Text.StringBuilder();
        num = 0;
        while (num < A_0.Length)
        {
            num2 = A_0[num];
            // Characters of A_0 hold digit values 0–9 rather than ASCII, so adding 48 turns the
            // value 7 into '7'.
            stringBuilder.Append((char)(48 + num2));
            num++;
        }
        return stringBuilder.ToString();
    }

    internal override int Transform(int A_0)
    {
        // 59 is the number of elements TryFit consumes: 7 + 5×4 + 5 + 5×4 + 7.
        if (A_0 == 59)
        {
            return 59;
        }
        return -1;
    }

    internal override bool TryFit(int A_0, int[] A_1, Segment A_2, Segment A_3)
    {
        int num = 0;
        int num2 = 0;
        // Matching always starts at element 0. A code outside 10–19 means there is no left guard
        // with its leading digit.
        int num3 = this.MatchPattern(A_1, num, 7, 10, 10, 19);
        if (num3 < 10 || num3 >= 20)
        {
            return false;
        }
        num += 7;
        num2 = 1;
        digits.Clear();
        digits.Add(num3 - 10);
        // num2 counts symbol positions, and position 6 is the centre guard. The loop therefore
        // adds five digits on each side, giving 11 digits together with the first.
        while (num2 != 12)
        {
            if (num2 == 6)
            {
                num3 = this.MatchPattern(A_1, num, 5, 5, 30, 30);
                if (num3 != 30)
                {
                    return false;
                }
                num += 5;
                num2++;
            }
            else
            {
                num3 = this.MatchPattern(A_1, num, 4, 7, 0, 9);
                if (num3 < 0 || num3 >= 10)
                {
                    return false;
                }
                num += 4;
                num2++;
                digits.Add(num3);
            }
        }
        // The last seven elements carry the twelfth digit and the right guard.
        num3 = this.MatchPattern(A_1, num, 7, 10, 20, 29);
        if (num3 < 20)
        {
            return false;
        }
        digits.Add(num3 - 20);
        this.BuildSegment(digits, 11, A_2, A_3);
        return true;
    }

    internal override int ComputeSpan(int A_0, int A_1, int A_2, int[] A_3, int A_4, int A_5)
    {
        int num;
        // A zero first width moves the start to index 3, and stepping by two keeps every window
        // start odd.
        if (A_3[0] != 0)
        {
            num = 1;
        }
        else
        {
            num = 3;
        }
        int num2 = A_3[num];
        int num3 = 1;
        while (num3 < 7)
        {
            num2 += A_3[num + num3];
            num3++;
        }
        int num4 = int.MaxValue;
        while (num + 7 <= A_2)
        {
            // num5 is 70% of the window sum. For example, a sum of 20 gives 14, so with divisor 1
            // a start guard needs a preceding width above 14 and a following width below 14.
            int num5 = num2 * 7 / 10;
            // At index 1 the preceding-width test is skipped and counts as passed.
            bool flag = num == 1 || A_3[num - 1] > num5 / divisor;
            if (flag && A_3[num + 7] < num5)
            {
                int num6 = this.MatchPattern(A_3, num, 7, 10, 10, 19);
                if (num6 >= 0)
                {
                    this.CreateRun(A_0, A_1, A_3, num, 7, A_4, num6, true, A_5);
                    // num4 keeps the smallest window sum among matched guards. If nothing matches,
                    // int.MaxValue is returned.
                    if (num2 < num4)
                    {
                        num4 = num2;
                    }
                }
            }
            else if (A_3[num - 1] < num5 && (num + 7 == A_2 - 1 || A_3[num + 7] > num5 / divisor))
            {
                // End guard test: a narrow element before the window, and either a wide one after
                // it or the row's end.
                int num7 = this.MatchPattern(A_3, num, 7, 10, 20, 29);
                if (num7 >= 0)
                {
                    this.CreateRun(A_0, A_1, A_3, num, 7, A_4, num7, false, A_5);
                    if (num2 < num4)
                    {
                        num4 = num2;
                    }
                }
            }
            // The window slides by two. The first two widths are dropped and the two after the old
            // end are added, so num2 stays the sum of seven.
            num2 -= A_3[num] + A_3[num + 1];
            num += 2;
            num2 += A_3[num + 5] + A_3[num + 6];
        }
        return num4;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override double Weight()
    {
        return 9.5;
    }

    private bool HasValidChecksum(string A_0)
    {
        // The last value is the check digit. Weights alternate 3 and 1, moving left from it.
        int num = A_0.Length - 1;
        int num2 = A_0[num];
        int num3 = 0;
        int num4 = num - 1;
        while (num4 >= 0)
        {
            num3 += A_0[num4] * 3;
            num4 -= 2;
        }
        num4 = num - 2;
        while (num4 >= 0)
        {
            num3 += A_0[num4];
            num4 -= 2;
        }
        // For example, a weighted sum of 58 needs check digit 2.
        if (10 - num3 % 10 == num2)
        {
            return true;
        }
        // A sum ending in 0 gives 10, which no digit equals, so a check digit of 0 is accepted
        // only in that case.
        if (num2 != 0)
        {
            return false;
        }
        return num3 % 10 == 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override bool IsDirectional()
    {
        return true;
    }
}

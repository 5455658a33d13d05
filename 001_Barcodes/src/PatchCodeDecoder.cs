/*
 * Recognizes patch codes by reading seven counters, classing each as narrow or wide, writing the
 * result as a seven-digit number of 1s and 2s, and looking that number up in a table the static
 * constructor builds once. ComputeSpan slides a seven-counter window along a row, requires a wide
 * element on each side, and reports each match through CreateRun. TryFit decodes only the first
 * seven counters and wraps the pattern index in a one-digit segment. TranslateName turns that
 * index back into a name.
 */
using System.Collections;

internal class PatchCodeDecoder : SymbolDecoder
{
    const int REG1_LEN = 7;

    static string[] PatchNames = { "Patch I", "Patch II", "Patch III", "Patch IV", "Patch VI", "Patch T" };

    static int[] PatchPatterns = new int[]
    {
		2121111, // I
		2111112, // II
		2111211, // III
		1121211, // IV
		1111212, // VI
		1121112, // T
    };

    static Hashtable PatchPatternHash = null;

    static PatchCodeDecoder()
    {
        PatchPatternHash = new Hashtable();

        for (int i = 0; i < PatchPatterns.Length; i++)
        {
            // Each pattern maps to its position, which is also its index in PatchNames.
            PatchPatternHash[PatchPatterns[i]] = i;
        }
    }

    internal override int ComputeHash()
    {
        return string.Join("-", GetType().Name, seg).GetHashCode();
    }

    internal static SymbolDecoder[] CreateInstances(ScanSource _)
    {
        return new SymbolDecoder[] { new PatchCodeDecoder() };
    }


    int seg;


    internal PatchCodeDecoder()
    {
        seg = 1;
    }


    internal override void Prepare(ScanSource Code)
    {
    }

    internal override long GetFlags()
    {
        return 0x800;
    }

    internal override double Measure()
    {
        return 1;
    }

    internal override string TranslateName(string Text)
    {
        // The first character's numeric code is used directly as the index into PatchNames.
        return PatchNames[Text[0]];
    }


    internal override int Transform(int cPos)
    {
        // Only a count of exactly seven counters, one full pattern, is accepted.
        return cPos == REG1_LEN ? 1 : -1;
    }


    internal override bool TryFit(int row, int[] counters, Segment res, Segment res1)
    {
        var check = DecodePattern(counters, 0, REG1_LEN, 12);
        if (check != -1)
        {
            var arr = new DigitList(1);
            arr.Add(check);
            BuildSegment(arr, -1, res, res1);
            return true;
        }
        return false;
    }


    internal override int ComputeSpan(int row, int cPos, int size, int[] count, int violation, int mod)
    {
        // The window starts at counter 1 when counter 0 is nonzero, otherwise at 3; stepping by
        // two keeps that starting parity.
        int pos = count[0] != 0 ? 1 : 3;

        int cnt = count[pos];
        for (int i = 1; i < REG1_LEN; i++)
        {
            cnt += count[pos + i];
        }

        int max = int.MaxValue;
        // With seg at 1, min is 2, so the counter before the window must exceed half the window's
        // total; a total of 45 needs more than 22.
        int min = seg * 2;

        while (pos + REG1_LEN <= size)
        {
            if (pos == 1 || count[pos - 1] > cnt / min)
            {
                // The counter after the window must pass the same test, unless the window ends
                // just before the last counter.
                if (pos + REG1_LEN == size - 1 || count[pos + REG1_LEN] > cnt / 2)
                {
                    var mzp = DecodePattern(count, pos, REG1_LEN, 12);
                    if (mzp != -1)
                    {
                        // Each match is reported twice, once per flag value, and max keeps the
                        // smallest matching total.
                        CreateRun(row, cPos, count, pos, REG1_LEN, violation, mzp, true, mod);
                        if (cnt < max)
                        {
                            max = cnt;
                        }

                        CreateRun(row, cPos, count, pos, REG1_LEN, violation, mzp, false, mod);
                        if (cnt < max)
                        {
                            max = cnt;
                        }
                    }
                }
            }

            // Drops the window's first two counters and adds the two that follow it.
            cnt -= count[pos] + count[pos + 1];
            pos += 2;
            cnt += count[pos + 5] + count[pos + 6];
        }
        // int.MaxValue means no window matched.
        return max;
    }

    internal override double Weight()
    {
        return 1;
    }


    /// <summary>
    /// Attempts to decode a single segment.
    /// </summary>
    private int DecodePattern(int[] c, int cPos, int aPos, int index)
    {
        int sum = 0;
        int cnt = 0;
        while (cnt < aPos)
        {
            sum += c[cPos + cnt];
            cnt++;
        }

        // Windows totalling under 40 are too small to classify.
        if (sum < 40)
        {
            return -1;
        }

        // odd is the total over six. An element below a quarter of odd, or above four times odd,
        // is rejected. For widths 10,5,10,5,5,5,5 the total is 45, odd is 7, and the digits read
        // 2121111, which is Patch I.
        int odd = sum / (aPos - 1);
        int retv = 0;
        int pos = 0;

        while (pos < aPos)
        {
            retv *= 10;
            int width = c[cPos + pos];
            if (width < odd / 4)
            {
                return -1;
            }

            if (width > odd)
            {
                if (width > odd * 4)
                {
                    return -1;
                }
                retv += 2;
            }
            else
            {
                retv++;
            }
            pos++;
        }

        // Any digit sequence not in the table yields -1.
        return PatchPatternHash[retv] is object hav ? (int)hav : -1;
    }

    internal override bool IsDirectional()
    {
        return false;
    }
}

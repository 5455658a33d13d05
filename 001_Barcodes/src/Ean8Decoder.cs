/*
 * Recognises an eight-value barcode from bar and space widths in the same way as the
 * thirteen-value decoder, with a smaller table and no leading value to derive. The static
 * constructor builds a shared table with bands 0–9, 10–19 and 20–29 plus the single code 30, and
 * passes it to the base class. ComputeRowScore slides a seven-width window along a row and reports
 * start windows (10–19) and end windows (20–29). TryDecode reads a whole symbol into bars and
 * hands it to DrawEncodedString, and ApplyCheckDigit separates a check digit that passes the
 * weighted-sum test.
 */
using System.Collections;
using System.Text;

internal class Ean8Decoder : BarcodeSymbology
{
    /// <summary>
    /// Shared by all instances and built once; bands 0–9, 10–19 and 20–29 come from the three
    /// arrays, and 30 marks the middle element.
    /// </summary>
    private static Hashtable codeTable;
    /// <summary>
    /// Cleared when each TryDecode starts and then filled with eight values.
    /// </summary>
    private BarList bars;
    /// <summary>
    /// Stays 1 in this class, so dividing the threshold by it changes nothing.
    /// </summary>
    private int divisor;

    static Ean8Decoder()
    {
        int[] widths = { 3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112 };
        int[] ewidths = { 1113211, 1112221, 1112122, 1111411, 1111132, 1111231, 1111114, 1111312, 1111213, 1113112 };
        int[] uewidths = { 3211111, 2221111, 2122111, 1411111, 1132111, 1231111, 1114111, 1312111, 1213111, 3112111 };
        codeTable = new Hashtable();
        // Index i maps to i, i+10 or i+20, so the band shows which array matched and code mod 10
        // gives i.
        for (int checksum = 0; checksum < 10; checksum++)
        {
            codeTable[widths[checksum]] = checksum;
            codeTable[ewidths[checksum]] = checksum + 10;
            codeTable[uewidths[checksum]] = checksum + 20;
        }
        codeTable[11111] = 30;
    }

    /// <summary>
    /// Ignores handler and returns a single new decoder in an array.
    /// </summary>
    internal static Decoder[] Create(EncodingContext handler)
    {
        var providers = new Decoder[1];
        providers[0] = new Ean8Decoder();
        return providers;
    }

    internal override void Initialize(EncodingContext handler)
    {
    }

    public Ean8Decoder()
        : base(codeTable)
    {
        bars = new BarList();
        divisor = 1;
    }

    internal override long GetFlags() => 256;

    /// <summary>
    /// Returns the same 6.7 as Ratio, and the two stay equal only while both are changed together.
    /// </summary>
    internal override double GetRatio() => 6.7;

    /// <summary>
    /// Unlike the thirteen-value decoder, codes are not reduced by 10; TryDecode stores only 0–9.
    /// </summary>
    internal override string FormatDigits(string data)
    {
        var encoded = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            int digit = data[i];
            encoded.Append((char)(48 + digit));
        }
        return encoded.ToString();
    }

    internal override int ToStartCode(int c)
    {
        // 43 equals the widths TryDecode reads (7 + 3×4 + 5 + 3×4 + 7), and any other input gives
        // -1.
        if (c == 43)
        {
            return 8;
        }
        return -1;
    }

    internal override bool TryDecode(int blackSpaceCount, int[] widthWindow, BarWriter writer, BarWriter secondWriter)
    {
        int digitPos = 0;
        int count = 0;
        int lowest;
        while (true)
        {
            if (count == 0)
            {
                // The first element is seven widths coded 10–19, stored as 0–9 after subtracting
                // 10.
                lowest = CheckWidths(widthWindow, digitPos, 7, 10, 10, 19);
                if (lowest < 10 || lowest >= 20)
                {
                    return false;
                }
                digitPos += 7;
                count = 1;
                bars.Clear();
                bars.Add(lowest - 10);
            }
            else if (count < 4)
            {
                // Elements two to four take four widths each and accept only 0–9.
                lowest = CheckWidths(widthWindow, digitPos, 4, 7, 0, 9);
                if (lowest < 0 || lowest >= 10)
                {
                    return false;
                }
                digitPos += 4;
                count++;
                bars.Add(lowest);
            }
            else if (count == 4)
            {
                // The fifth step needs the five-width code 30 exactly and stores nothing.
                lowest = CheckWidths(widthWindow, digitPos, 5, 5, 30, 30);
                if (lowest != 30)
                {
                    return false;
                }
                digitPos += 5;
                count = 5;
            }
            else if (count < 8)
            {
                // Three more four-width elements follow, bringing bars to seven values.
                lowest = CheckWidths(widthWindow, digitPos, 4, 7, 0, 9);
                if (lowest < 0 || lowest >= 10)
                {
                    return false;
                }
                digitPos += 4;
                count++;
                bars.Add(lowest);
            }
            else
            {
                break;
            }
        }

        // The closing seven widths must code 20–29; after subtracting 20, bars holds eight values.
        lowest = CheckWidths(widthWindow, digitPos, 7, 10, 20, 29);
        if (lowest < 20)
        {
            return false;
        }
        bars.Add(lowest - 20);
        // No value is inserted here, so bars holds eight values when 7 is passed.
        DrawEncodedString(bars, 7, writer, secondWriter);
        return true;
    }

    internal override int ComputeRowScore(int row, int offset, int count, int[] widths, int height, int scale)
    {
        // Starts at width 1 when width 0 is non-zero and at width 3 otherwise, then totals seven
        // widths.
        int pos = widths[0] != 0 ? 1 : 3;
        int sum = widths[pos];
        for (int i = 1; i < 7; i++)
        {
            sum += widths[pos + i];
        }
        int best = int.MaxValue;
        while (pos + 7 <= count)
        {
            // E.g. a total of 60 gives 42; neighbours above 42 count as wide and those below as
            // narrow.
            int threshold = sum * 7 / 10;
            // A wide width before the window, or the row start, plus a narrow width after it marks
            // a possible start, tested against 10–19.
            if ((pos == 1 || widths[pos - 1] > threshold / divisor) && widths[pos + 7] < threshold)
            {
                int code = CheckWidths(widths, pos, 7, 10, 10, 19);
                if (code >= 0)
                {
                    AddCandidate(row, offset, widths, pos, 7, height, code, true, scale);
                    if (sum < best)
                    {
                        best = sum;
                    }
                }
            }
            else if (widths[pos - 1] < threshold && (pos + 7 == count - 1 || widths[pos + 7] > threshold / divisor))
            {
                // A narrow width before plus a wide width after, or a window ending one width
                // before count, marks a possible end, tested against 20–29.
                int code = CheckWidths(widths, pos, 7, 10, 20, 29);
                if (code >= 0)
                {
                    AddCandidate(row, offset, widths, pos, 7, height, code, false, scale);
                    if (sum < best)
                    {
                        best = sum;
                    }
                }
            }
            // Moves one bar and space pair forward, keeping a running seven-width total.
            sum -= widths[pos] + widths[pos + 1];
            pos += 2;
            sum += widths[pos + 5] + widths[pos + 6];
        }
        return best;
    }

    internal override double Ratio => 6.7;

    protected internal override void ApplyCheckDigit(DigitBuffer rec)
    {
        // A failing checksum leaves rec unchanged.
        if (CheckData(rec.Data))
        {
            // CheckDigit is the last character's index.
            rec.CheckDigit = rec.Data.Length - 1;
            rec.ChecksumStr = rec.Data.Substring(rec.Data.Length - 1);
            rec.DataStr = rec.Data.Substring(0, rec.Data.Length - 1);
        }
    }

    private bool CheckData(string data)
    {
        // For "96385074": 3·(7+5+3+9) = 72, plus 6+8+0 = 86, and 10 − 6 = 4 equals the last digit;
        // empty data throws here.
        int chksumByte = data.Length - 1;
        int chksum = data[chksumByte] - 48;
        int chk = 0;
        for (int pos = chksumByte - 1; pos >= 0; pos -= 2)
        {
            int @byte = data[pos] - 48;
            if (@byte >= 10)
            {
                @byte -= 10;
            }
            chk += @byte * 3;
        }
        // Adds, unweighted, the characters two, four and more places before the check digit.
        for (int nextPos = chksumByte - 2; nextPos >= 0; nextPos -= 2)
        {
            int @byte = data[nextPos] - 48;
            if (@byte >= 10)
            {
                @byte -= 10;
            }
            chk += @byte;
        }
        int chkByte = 10 - chk % 10;
        // A total ending in 0 would give 10, which is folded to 0.
        if (chkByte == 10)
        {
            chkByte = 0;
        }
        return chkByte == chksum;
    }

    internal override bool SupportsChecksum => true;
}

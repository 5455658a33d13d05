/*
 * Recognises a thirteen-value barcode from a window of bar and space widths. A static constructor
 * fills one shared code table, split into numeric bands, and hands it to the base class; every
 * CheckWidths call here asks for one band to select an element kind. ComputeRowScore slides a
 * seven-width window along a scan row and reports possible start and end patterns through
 * AddCandidate. TryDecode reads a whole symbol into the per-instance bars list, works out a
 * leading value from the first six codes, and passes the result to DrawEncodedString.
 * ApplyCheckDigit splits off the last digit only when the weighted checksum agrees.
 */
using System.Collections;
using System.Text;

internal class Ean13Decoder : BarcodeSymbology
{
    /// <summary>
    /// Shared by all instances and built once, before any instance exists; its codes fall in bands
    /// 0–9, 10–19, 20–29, 30–39, 40–49 and the single code 50.
    /// </summary>
    private static Hashtable codeTable;
    /// <summary>
    /// Maps each six-letter A/B string to its index 0–9; TryDecode uses it to get the value it puts
    /// in front.
    /// </summary>
    private static Hashtable fullCodeTable;
    /// <summary>
    /// Scratch list that is cleared when a decode starts, so two decodes on one instance would
    /// share it.
    /// </summary>
    private BarList bars;
    /// <summary>
    /// Set to 1 and never changed in this class, so threshold / divisor in ComputeRowScore equals
    /// threshold.
    /// </summary>
    private int divisor;

    static Ean13Decoder()
    {
        int[] widths = { 3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112 };
        int[] ewidths = { 1113211, 1112221, 1112122, 1111411, 1111132, 1111231, 1111114, 1111312, 1111213, 1113112 };
        int[] uewidths = { 3211111, 2221111, 2122111, 1411111, 1132111, 1231111, 1114111, 1312111, 1213111, 3112111 };
        int[] uwidths = { 1123, 1222, 2212, 1141, 2311, 1321, 4111, 2131, 3121, 2113 };
        int[] erwidths = { 1111123, 1111222, 1112212, 1111141, 1112311, 1111321, 1114111, 1112131, 1113121, 1112113 };
        string[] chars = new string[10];
        chars[0] = "AAAAAA";
        chars[1] = "AABABB";
        chars[2] = "AABBAB";
        chars[3] = "AABBBA";
        chars[4] = "ABAABB";
        chars[5] = "ABBAAB";
        chars[6] = "ABBBAA";
        chars[7] = "ABABAB";
        chars[8] = "ABABBA";
        chars[9] = "ABBABA";
        codeTable = new Hashtable();
        fullCodeTable = new Hashtable();
        // Index i of each array gets its own band: i, i+10, i+20, i+30 or i+40, so the band of a
        // code tells which array matched.
        for (int checksum = 0; checksum < 10; checksum++)
        {
            codeTable[widths[checksum]] = checksum;
            codeTable[uwidths[checksum]] = checksum + 10;
            codeTable[ewidths[checksum]] = checksum + 20;
            codeTable[erwidths[checksum]] = checksum + 30;
            codeTable[uewidths[checksum]] = checksum + 40;
            fullCodeTable[chars[checksum]] = checksum;
        }
        // The five-width pattern alone gets 50; TryDecode demands exactly this code after the
        // sixth element.
        codeTable[11111] = 50;
    }

    /// <summary>
    /// Ignores handler and returns a one-element array holding a new decoder.
    /// </summary>
    internal static Decoder[] Create(EncodingContext handler)
    {
        var providers = new Decoder[1];
        providers[0] = new Ean13Decoder();
        return providers;
    }

    internal override void Initialize(EncodingContext handler)
    {
    }

    public Ean13Decoder()
        : base(codeTable)
    {
        bars = new BarList();
        divisor = 1;
    }

    internal override long GetFlags() => 128;

    /// <summary>
    /// Returns the same 9.5 as the Ratio property; the two agree only while both are changed
    /// together.
    /// </summary>
    internal override double GetRatio() => 9.5;

    /// <summary>
    /// Raw codes of 10 or more are reduced by 10 before becoming ASCII digits, e.g. 13 gives 3 and
    /// then '3'.
    /// </summary>
    internal override string FormatDigits(string data)
    {
        var encoded = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            int digit = data[i];
            if (digit >= 10)
            {
                digit -= 10;
            }
            encoded.Append((char)(48 + digit));
        }
        return encoded.ToString();
    }

    internal override int ToStartCode(int c)
    {
        // Only 59 maps to itself, and every other input gives -1; 59 is also the width count
        // TryDecode reads (7 + 5×4 + 5 + 5×4 + 7).
        if (c == 59)
        {
            return 59;
        }
        return -1;
    }

    internal override bool TryDecode(int blackSpaceCount, int[] widthWindow, BarWriter writer, BarWriter secondWriter)
    {
        // digitPos indexes the next unread width and count the elements read; each branch either
        // advances both or rejects the window.
        int digitPos = 0;
        int count = 0;
        int lowest;
        while (true)
        {
            if (count == 0)
            {
                // The first element is seven widths coded 20–39; subtracting 20 leaves 0–19, and
                // values of 10 or more later become B.
                lowest = CheckWidths(widthWindow, digitPos, 7, 10, 20, 39);
                if (lowest < 20 || lowest >= 40)
                {
                    return false;
                }
                digitPos += 7;
                count = 1;
                bars.Clear();
                bars.Add(lowest - 20);
            }
            else if (count < 6)
            {
                // Elements two to six are four widths each and accept 0–19, so both kinds count
                // here.
                lowest = CheckWidths(widthWindow, digitPos, 4, 7, 0, 19);
                if (lowest < 0 || lowest >= 20)
                {
                    return false;
                }
                digitPos += 4;
                count++;
                bars.Add(lowest);
            }
            else if (count == 6)
            {
                // The middle element needs exactly code 50 and adds nothing to bars.
                lowest = CheckWidths(widthWindow, digitPos, 5, 5, 50, 50);
                if (lowest != 50)
                {
                    return false;
                }
                digitPos += 5;
                count = 7;
            }
            else if (count < 12)
            {
                // The next five elements accept only codes 0–9.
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

        // The closing seven widths must code 40–49, stored as 0–9, giving twelve values in bars.
        lowest = CheckWidths(widthWindow, digitPos, 7, 10, 40, 49);
        if (lowest < 40)
        {
            return false;
        }
        bars.Add(lowest - 40);
        StringBuilder str = new StringBuilder();
        for (int index = 0; index < 6; index++)
        {
            // Values 3, 5, 12, 4, 17, 19 give AABABB, which the table maps to 1.
            str.Append(bars.ValueAt(index) >= 10 ? "B" : "A");
        }
        string checksumString = str.ToString();
        if (fullCodeTable[checksumString] == null)
        {
            return false;
        }
        // The looked-up index goes in front, making thirteen values.
        bars.Insert(0, (int)fullCodeTable[checksumString]);
        DrawEncodedString(bars, 12, writer, secondWriter);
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
            // Seventy percent of the window total, e.g. 100 gives 70; a neighbouring width above
            // it counts as wide and one below it as narrow.
            int threshold = sum * 7 / 10;
            // A wide width before the window, or the window at the row start, plus a narrow width
            // after it marks a possible start, which is tested against 20–39 and reported with
            // true.
            if ((pos == 1 || widths[pos - 1] > threshold / divisor) && widths[pos + 7] < threshold)
            {
                int code = CheckWidths(widths, pos, 7, 10, 20, 39);
                if (code >= 0)
                {
                    AddCandidate(row, offset, widths, pos, 7, height, code, true, scale);
                    // best keeps the smallest accepted window total and stays int.MaxValue when no
                    // window matched.
                    if (sum < best)
                    {
                        best = sum;
                    }
                }
            }
            else if (widths[pos - 1] < threshold && (pos + 7 == count - 1 || widths[pos + 7] > threshold / divisor))
            {
                // Otherwise a narrow width before and a wide width after, or a window ending one
                // width before count, marks a possible end, which is tested against 40–49.
                int code = CheckWidths(widths, pos, 7, 10, 40, 49);
                if (code >= 0)
                {
                    AddCandidate(row, offset, widths, pos, 7, height, code, false, scale);
                    if (sum < best)
                    {
                        best = sum;
                    }
                }
            }
            // Slides by one bar and space pair by dropping two widths and adding the next two, so
            // the total needs no recount.
            sum -= widths[pos] + widths[pos + 1];
            pos += 2;
            sum += widths[pos + 5] + widths[pos + 6];
        }
        return best;
    }

    internal override double Ratio => 9.5;

    protected internal override void ApplyCheckDigit(DigitBuffer rec)
    {
        // When the checksum fails, rec is left unchanged.
        if (CheckData(rec.Data))
        {
            // CheckDigit holds the index of the last character, not its value.
            rec.CheckDigit = rec.Data.Length - 1;
            rec.ChecksumStr = rec.Data.Substring(rec.Data.Length - 1);
            rec.DataStr = rec.Data.Substring(0, rec.Data.Length - 1);
        }
    }

    private bool CheckData(string data)
    {
        // Empty data throws at this index; e.g. "1236" gives 3·3 + 1·3 + 2 = 14, and 10 − 4 = 6
        // matches the last digit.
        int chksumByte = data.Length - 1;
        int chksum = data[chksumByte] - 48;
        int chk = 0;
        for (int pos = chksumByte - 1; pos >= 0; pos -= 2)
        {
            int @byte = data[pos] - 48;
            // A character 10 or more above '0' counts as its value minus 10.
            if (@byte >= 10)
            {
                @byte -= 10;
            }
            chk += @byte * 3;
        }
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

/*
 * Decodes UPC-E symbols from rows of alternating bar and space widths. ComputeSpan slides a window
 * along the row to find start groups (guard plus first digit) and end groups (last digit plus end
 * guard), each bounded by a quiet zone, and records each with CreateRun. TryFit then decodes a
 * whole symbol from its widths into six digit values. DecodeRow rounds each group of widths to
 * whole modules and looks the result up in one shared static table, whose value bands tell digit,
 * start and end groups apart. TranslateName reads the six parities to get the number system and
 * check digit, expands the digits to a 12-digit UPC-A number and checks it.
 */
using System;
using System.Collections;
using System.Text;

internal class UpcEDecoder : SymbolDecoder
{
    // Module widths of the odd (L) digit patterns 0-9
    private static long[] oddCodes = new long[] { 3211L, 2221L, 2122L, 1411L, 1132L, 1231L, 1114L, 1312L, 1213L, 3112L };
    // Module widths of the even (G) digit patterns 0-9
    private static long[] evenCodes = new long[] { 1123L, 1222L, 2212L, 1141L, 2311L, 1321L, 4111L, 2131L, 3121L, 2113L };
    // Start guard followed by an odd digit
    private static long[] guardOddCodes = new long[] { 1113211L, 1112221L, 1112122L, 1111411L, 1111132L, 1111231L, 1111114L, 1111312L, 1111213L, 1113112L };
    // Start guard followed by an even digit
    private static long[] guardEvenCodes = new long[] { 1111123L, 1111222L, 1112212L, 1111141L, 1112311L, 1111321L, 1114111L, 1112131L, 1113121L, 1112113L };
    // Odd digit followed by the end guard
    private static long[] oddEndCodes = new long[] { 3211111111L, 2221111111L, 2122111111L, 1411111111L, 1132111111L, 1231111111L, 1114111111L, 1312111111L, 1213111111L, 3112111111L };
    // Even digit followed by the end guard
    private static long[] evenEndCodes = new long[] { 1123111111L, 1222111111L, 2212111111L, 1141111111L, 2311111111L, 1321111111L, 4111111111L, 2131111111L, 3121111111L, 2113111111L };

    // Parity patterns for number system 0, indexed by check digit
    private static string[] parityPatterns0 = new string[] { "EEEOOO", "EEOEOO", "EEOOEO", "EEOOOE", "EOEEOO", "EOOEEO", "EOOOEE", "EOEOEO", "EOEOOE", "EOOEOE" };
    // Parity patterns for number system 1, indexed by check digit
    private static string[] parityPatterns1 = new string[] { "OOOEEE", "OOEOEE", "OOEEOE", "OOEEEO", "OEOOEE", "OEEOOE", "OEEEOO", "OEOEOE", "OEOEEO", "OEEOEO" };

    /// <summary>
    /// Keys are boxed longs whose decimal digits are the module widths. Values fall in bands: 0–9
    /// odd digit, 10–19 even digit, 20–39 start group, 40–59 end group. Lookups must use a long
    /// key, because a boxed int never equals a boxed long.
    /// </summary>
    private static Hashtable m_hmPatterns;
    /// <summary>
    /// Maps a six-letter parity string to its check digit, plus 10 for number system 1. So value /
    /// 10 is the number system and value % 10 is the check digit.
    /// </summary>
    private static Hashtable m_hmUPCNumbers;

    /// <summary>
    /// Divides the quiet-zone limits in ComputeSpan and feeds ComputeHash. Only the constructor
    /// sets it, to 1.
    /// </summary>
    private int m_iModules;
    /// <summary>
    /// Holds the six values (0–19, with even parity kept as +10) of the symbol TryFit is decoding.
    /// It is reused across calls.
    /// </summary>
    private DigitList digits;

    static UpcEDecoder()
    {
        m_hmPatterns = new Hashtable();
        m_hmUPCNumbers = new Hashtable();

        for (int d = 0; d < 10; d++)
            m_hmPatterns[oddCodes[d]] = d;
        for (int d = 0; d < 10; d++)
            m_hmPatterns[evenCodes[d]] = d + 10;
        for (int d = 0; d < 10; d++)
            m_hmPatterns[guardOddCodes[d]] = d + 20;
        for (int d = 0; d < 10; d++)
            m_hmPatterns[guardEvenCodes[d]] = d + 30;
        for (int d = 0; d < 10; d++)
            m_hmPatterns[oddEndCodes[d]] = d + 40;
        for (int d = 0; d < 10; d++)
            m_hmPatterns[evenEndCodes[d]] = d + 50;
        for (int d = 0; d < 10; d++)
            m_hmUPCNumbers[parityPatterns0[d]] = d;
        for (int d = 0; d < 10; d++)
            m_hmUPCNumbers[parityPatterns1[d]] = d + 10;
    }

    internal static SymbolDecoder[] Create(ScanSource context)
    {
        SymbolDecoder[] r = new SymbolDecoder[] { new UpcEDecoder() };

        return r;

    }

    public UpcEDecoder()
    {
        digits = new DigitList();
        m_iModules = 1;
    }

    internal override double Measure() { return 3.923076923076923; }
    internal override long GetFlags() { return 8388608L; }
    internal override double Weight() { return 5.1; }
    internal override bool IsDirectional() { return true; }

    internal override void Prepare(ScanSource context)
    {
        
    }

    internal override int ComputeHash()
    {
        return String.Join("-", this.GetType().Name, m_iModules).GetHashCode();
    }

    internal override int Transform(int code)
    {
        if (code == 33)
            return 33;
        return -1;
    }

    /// <summary>
    /// Expands the decoded UPC-E digits to UPC-A and validates the checksum
    /// </summary>
    /// <returns>Returns a string containing the UPC number</returns>
    internal override string TranslateName(string s)
    {
        StringBuilder sb1 = new StringBuilder();
        StringBuilder sb2 = new StringBuilder();

        // Each char of s carries a raw value from 0 to 19, not a digit character. Values of 10 and
        // up are even-parity digits, so s is split into digit text (sb1) and a parity string
        // (sb2).
        for (int q = 0; q < 6; q++)
        {
            int value = s[q];
            if (value < 10)
            {
                sb2.Append('O');
            }
            else
            {
                value -= 10;
                sb2.Append('E');
            }
            sb1.Append(value);
        }

        object parity = m_hmUPCNumbers[sb2.ToString()];
        if (parity == null)
            return null;

        int i = (int)parity;

        StringBuilder result = new StringBuilder();
        result.Append(i / 10);
        result.Append(sb1[0]);
        result.Append(sb1[1]);
        char last = sb1[5];

        // Example: sb1 "123450" in system 0 ends in 0, so it expands to "0" "12" "0" "0000" "345",
        // then the check digit. That digit is 5, which comes from parity "EOOEEO".
        switch (last)
        {
            case '0':
            case '1':
            case '2':
                result.Append(last);
                result.Append("0000");
                result.Append(sb1[2]);
                result.Append(sb1[3]);
                result.Append(sb1[4]);
                break;
            case '3':
                result.Append(sb1[2]);
                result.Append("00000");
                result.Append(sb1[3]);
                result.Append(sb1[4]);
                break;
            case '4':
                result.Append(sb1[2]);
                result.Append(sb1[3]);
                result.Append("00000");
                result.Append(sb1[4]);
                break;
            default:
                result.Append(sb1[2]);
                result.Append(sb1[3]);
                result.Append(sb1[4]);
                result.Append("0000");
                result.Append(last);
                break;
        }

        // The check digit is read from the parity pattern, not from a bar pattern. validate_sum is
        // the only test that it fits the expanded number.
        result.Append(i % 10);

        string s1 = result.ToString();
        if (validate_sum(s1) == false)
            return null;

        return s1;
    }

    /// <summary>
    /// Decodes the start digit, four middle digits and the end digit of a symbol
    /// </summary>
    internal override bool TryFit(int index, int[] widths, Segment first, Segment last)
    {
        // Widths are read from 0. First come 7 widths for the start group (10 modules), then four
        // digits of 4 widths and 7 modules each, then 10 widths for the end group (13 modules).
        int offset = 0;
        int count = 0;
        int value;

        while (count < 5)
        {
            if (count == 0)
            {
                value = DecodeRow(widths, offset, 7, 10, 20, 39);
                if (value < 20 || value >= 40)
                    return false;
                offset += 7;
                count = 1;
                // Digits are cleared only after a start group decodes. Earlier failures return
                // false before BuildSegment could use stale values.
                digits.Clear();
                // Subtracting 20 keeps the parity offset. For example, 33 (guard plus even 3) is
                // stored as 13.
                digits.Add(value - 20);
            }
            else
            {
                value = DecodeRow(widths, offset, 4, 7, 0, 19);
                if (value < 0 || value >= 20)
                    return false;
                offset += 4;
                count++;
                digits.Add(value);
            }
        }

        value = DecodeRow(widths, offset, 10, 13, 40, 59);
        // DecodeRow already returns -1 for anything outside 40–59, so this check only catches a
        // failed decode.
        if (value < 40)
            return false;

        digits.Add(value - 40);
        BuildSegment(digits, 11, first, last);
        return true;
    }

    /// <summary>
    /// Scans the bar widths for start and end patterns and records every candidate found
    /// </summary>
    internal override int ComputeSpan(int x, int y, int count, int[] widths, int start, int end)
    {
        int endSum = 0;
        int pos = widths[0] != 0 ? 1 : 3;

        // The 7-element start window at pos spans 10 modules.
        int startSum = widths[pos];
        for (int n = 1; n < 7; n++)
            startSum += widths[pos + n];

        int best = int.MaxValue;

        while (pos + 7 <= count)
        {
            // endSum covers widths[pos-3..pos+6], the 13-module end group whose last element lines
            // up with the start window's. It is filled here at pos 3 and kept current by the
            // sliding update below.
            if (pos == 3)
            {
                endSum = 0;
                for (int n = -3; n < 7; n++)
                    endSum += widths[pos + n];
            }

            // Each limit is the width of 7 modules at its window's scale. For example, a startSum
            // of 50 gives 35, and an endSum of 65 gives 35.
            int startLimit = startSum * 7 / 10;
            int endLimit = endSum * 7 / 13;

            // A start group needs a wide quiet zone before it (or must sit at pos 1) and a
            // narrower element after it.
            if ((pos == 1 || widths[pos - 1] > startLimit / m_iModules) && widths[pos + 7] < startLimit)
            {
                int value = DecodeRow(widths, pos, 7, 10, 20, 39);
                if (value >= 0)
                {
                    CreateRun(x, y, widths, pos, 7, start, value, true, end);
                    // best becomes the smallest startSum at any position where a start or end
                    // candidate was recorded. It stays int.MaxValue if none was found.
                    if (startSum < best)
                        best = startSum;
                }
            }
            else if (pos > 3 && widths[pos - 4] < endLimit
                && (pos + 7 == count - 1 || widths[pos + 7] > endLimit / m_iModules))
            {
                int value = DecodeRow(widths, pos - 3, 10, 13, 40, 59);
                if (value >= 0)
                {
                    CreateRun(x, y, widths, pos - 3, 10, start, value, false, end);
                    if (startSum < best)
                        best = startSum;
                }
            }

            // Stepping by two keeps every window starting on the same bar or space colour. The two
            // oldest widths leave and two new ones enter. endSum is only added to from pos 5,
            // since at pos 3 it is recomputed.
            startSum -= widths[pos] + widths[pos + 1];
            if (pos >= 3)
                endSum -= widths[pos - 3] + widths[pos - 2];
            pos += 2;
            startSum += widths[pos + 5] + widths[pos + 6];
            if (pos >= 5)
                endSum += widths[pos + 5] + widths[pos + 6];
        }

        return best;
    }

    /// <summary>
    /// Rounds a group of bar widths to whole modules and looks the pattern up.
    /// Tries forward and backward rounding, each also with the worst rounded element flipped.
    /// </summary>
    /// <returns>The pattern value, or -1 if no value in range was found</returns>
    protected int DecodeRow(int[] widths, int offset, int count, int modules, int minValue, int maxValue)
    {
        int total = 0;
        int[] scaled = new int[count];
        for (int n = 0; n < count; n++)
        {
            // Dividing scaled[n] by total gives each width in modules, without using floating
            // point.
            scaled[n] = widths[offset + n] * modules;
            total += widths[offset + n];
        }

        int[] rounded = new int[count];
        int[] errors = new int[count];

        // Example for count 4 and modules 7 with widths {10,7,3,4} (total 24): forward rounding
        // carries remainders and yields 3,2,1,1, which is key 3211.
        RoundModules(scaled, rounded, errors, total, -1, false);
        int value = LookupPattern(rounded);
        if (value >= minValue && value <= maxValue)
            return value;

        // The forward search skips the last element. The backward search below skips element 0.
        int worst = 0;
        int worstError = Math.Abs(errors[0]);
        for (int n = 1; n < count - 1; n++)
        {
            if (Math.Abs(errors[n]) > worstError)
            {
                worstError = Math.Abs(errors[n]);
                worst = n;
            }
        }

        // This re-rounds with the largest-error element pushed the other way, keeping the forward
        // errors for reference.
        RoundModules(scaled, rounded, null, total, worst, false);
        value = LookupPattern(rounded);
        if (value >= minValue && value <= maxValue)
            return value;

        // This rounds backward, so the carry runs from the last element to the first and can
        // settle differently.
        RoundModules(scaled, rounded, errors, total, -1, true);
        value = LookupPattern(rounded);
        if (value >= minValue && value <= maxValue)
            return value;

        worst = count - 1;
        worstError = Math.Abs(errors[count - 1]);
        for (int n = count - 1; n > 0; n--)
        {
            if (Math.Abs(errors[n]) > worstError)
            {
                worstError = Math.Abs(errors[n]);
                worst = n;
            }
        }

        RoundModules(scaled, rounded, null, total, worst, true);
        value = LookupPattern(rounded);
        if (value >= minValue && value <= maxValue)
            return value;

        return -1;
    }

    private static void RoundModules(int[] scaled, int[] rounded, int[] errors, int total, int flip, bool backward)
    {
        int count = scaled.Length;
        Array.Copy(scaled, rounded, count);

        for (int step = 0; step < count; step++)
        {
            int n = backward ? count - 1 - step : step;
            int whole = rounded[n] / total;
            int rest = rounded[n] % total;

            bool up;
            // An element is never rounded to zero modules, even when it is the flipped one.
            if (whole == 0)
                up = true;
            else if (n == flip)
                up = rest <= total / 2;
            else
                up = rest > total / 2;

            // Rounding up leaves a negative rest, so the next element absorbs the deficit.
            // Rounding down passes on the surplus.
            if (up)
            {
                whole++;
                rest -= total;
            }

            if (errors != null)
                errors[n] = rest;

            int next = backward ? n - 1 : n + 1;
            if (next >= 0 && next < count)
                rounded[next] += rest;

            rounded[n] = whole;
        }
    }

    private static int LookupPattern(int[] modules)
    {
        // This assumes every module count is a single digit, since each becomes one decimal digit
        // of the key.
        long key = 0;
        for (int n = 0; n < modules.Length; n++)
            key = key * 10 + modules[n];

        object found = m_hmPatterns[key];
        if (found == null)
            return -1;
        return (int)found;
    }

    private bool validate_sum(string s)
    {
        int odd = 0;
        int even = 0;

        // Digits 0–10 are weighted 3 at even indices and 1 at odd ones. The check digit tops the
        // total up to a multiple of 10. For example, "01200000345" gives 10×3+5=35, so the check
        // digit is 5.
        for (int i = 0; i <= 10; i++)
        {
            int digit = s[i] - 48;
            if (i % 2 != 0)
                even += digit;
            else
                odd += digit;
        }

        int check = odd * 3 + even;
        if (check % 10 != 0)
            check = 10 - check % 10;
        else
            check = 0;

        return s[11] == 48 + check;
    }
}

/*
 * Decodes Code 39 symbols from run-length rows, where each character is nine alternating bar and
 * space widths followed by one inter-character gap. ComputeSpan slides a nine-element window along
 * a row to find start/stop candidates. TryFit checks that a whole run splits into evenly sized
 * characters and decodes each one with DecodeCharacter into the shared digits list, which it hands
 * to BuildSegment. TranslateName later maps those codes to text, and OnSegmentAdded splits off a
 * trailing check character. DecodeCharacter reuses the elementWidths scratch array, so its
 * contents hold only for the current call.
 */
using System;
using System.Collections;
using System.Text;
internal class Code39Decoder : SymbolDecoder
{
    /// <summary>
    /// Index in the patterns table that TryFit and ComputeSpan accept as a start or stop character.
    /// </summary>
    private const int StartStopCode = 39;
    /// <summary>
    /// Elements consumed per character: nine pattern elements plus the gap that follows.
    /// </summary>
    private const int CharacterWidth = 10;
    /// <summary>
    /// Chooses the highest code ComputeSpan accepts when start/stop is not required: 38 when set,
    /// 43 otherwise; the constructor sets it to false.
    /// </summary>
    private bool restrictedCharset;
    /// <summary>
    /// Scratch copy of one character's nine widths, overwritten and then normalised to 1 or 2 by
    /// each DecodeCharacter call.
    /// </summary>
    private int[] elementWidths;
    /// <summary>
    /// Multiplied by 4 in ComputeSpan to give the divisor for the minimum quiet-zone width.
    /// </summary>
    private int quietZoneRatio;
    /// <summary>
    /// Each entry packs nine element widths as decimal digits, 1 for narrow and 2 for wide, in
    /// bar-space order; an entry's array index is the code DecodeCharacter returns.
    /// </summary>
    private static int[] patterns;
    /// <summary>
    /// Reverse lookup from a packed pattern number to its index in patterns.
    /// </summary>
    private static Hashtable patternIndex;
    private DigitList digits;
    /// <summary>
    /// When true, TranslateName requires and strips a check code before the stop code, and
    /// IsDirectional reports true.
    /// </summary>
    internal bool FullAsciiMode;
    /// <summary>
    /// When true, no start or stop character is required and TranslateName keeps every code; the
    /// constructor sets it to false.
    /// </summary>
    private bool withoutStartStop;
    static Code39Decoder()
    {
        patterns = new int[] {
            111221211,
            211211112,
            112211112,
            212211111,
            111221112,
            211221111,
            112221111,
            111211212,
            211211211,
            112211211,
            211112112,
            112112112,
            212112111,
            111122112,
            211122111,
            112122111,
            111112212,
            211112211,
            112112211,
            111122211,
            211111122,
            112111122,
            212111121,
            111121122,
            211121121,
            112121121,
            111111222,
            211111221,
            112111221,
            111121221,
            221111112,
            122111112,
            222111111,
            121121112,
            221121111,
            122121111,
            121111212,
            221111211,
            122111211,
            121121211,
            121212111,
            121211121,
            121112121,
            111212121
        };
        // Built once so that DecodeCharacter can turn a packed pattern into its code in one
        // lookup.
        patternIndex = new Hashtable();
        for (int index = 0; index < patterns.Length; ++index)
            patternIndex[patterns[index]] = index;
    }
    /// <summary>
    /// Returns a single decoder whose full-ASCII mode follows the context's CheckCharacters flag.
    /// </summary>
    internal static SymbolDecoder[] Create(ScanSource context)
    {
        return new SymbolDecoder[] { new Code39Decoder(context.CheckCharacters) };
    }
    public Code39Decoder()
        : this(false)
    {
    }
    /// <summary>
    /// When the word ends in a valid check character, that character is moved into the label, the
    /// index is set to its position, and the word is shortened by one. Example: "ABL" becomes word
    /// "AB" with label "L" at index 2.
    /// </summary>
    protected internal override void OnSegmentAdded(WordPlacement placement)
    {
        if (this.HasCheckChar(placement.Word()))
        {
            placement.SetIndex(placement.Word().Length - 1);
            placement.SetLabel(placement.Word().Substring(placement.Word().Length - 1));
            placement.SetWord(placement.Word().Substring(0, placement.Word().Length - 1));
        }
    }
    private bool HasCheckChar(string text)
    {
        // A null word, or one of a single character, cannot carry both data and a check character.
        if (text == null || text.Length <= 1)
            return false;
        string check = this.ComputeCheckChar(text.Substring(0, text.Length - 1));
        return text[text.Length - 1] == check[0];
    }
    /// <summary>
    /// Sums each character's position in the 43-character alphabet and returns the character at sum
    /// mod 43. Example: "AB" gives 10 + 11 = 21, which is "L".
    /// </summary>
    protected virtual string ComputeCheckChar(string text)
    {
        int sum = 0;
        for (int index = 0; index < text.Length; ++index)
        {
            sum += "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".IndexOf(text.Substring(index, 1));
        }
        return "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".Substring(sum % 43, 1);
    }
    /// <summary>
    /// Refreshes full-ASCII mode from the context, overriding the value given to the constructor.
    /// </summary>
    internal override void Prepare(ScanSource context)
    {
        FullAsciiMode = context.CheckCharacters;
    }
    internal Code39Decoder(bool fullAsciiMode)
    {
        elementWidths = new int[9];
        digits = new DigitList();
        FullAsciiMode = fullAsciiMode;
        withoutStartStop = false;
        restrictedCharset = false;
        quietZoneRatio = 1;
    }
    internal override long GetFlags()
    {
        return 0x1000000L;
    }
    internal override double Measure()
    {
        return 0.0;
    }
    /// <summary>
    /// Each char of codes is a numeric code from the patterns table, not a printable character.
    /// Codes 0-9 become '0'-'9', 10-35 become 'A'-'Z', and 36-38 and 40-43 become the remaining
    /// symbols. Code 39 (start/stop) appends nothing, so the leading start code drops out.
    /// </summary>
    internal override string TranslateName(string codes)
    {
        // Checksum verification depends on the start/stop layout, so it is skipped when start/stop
        // is not required.
        if (FullAsciiMode && !withoutStartStop && !this.VerifyChecksum(codes))
            return null;
        StringBuilder builder = new StringBuilder();
        // Leaves out the stop code, and also the check code in full-ASCII mode.
        int trailing = FullAsciiMode ? 2 : 1;
        if (withoutStartStop)
            trailing = 0;
        for (int index = 0; index < codes.Length - trailing; index++)
        {
            int code = codes[index];
            if (code < 10)
                builder.Append((char)(48 + code));
            else if (code < 36)
                builder.Append((char)(65 + code - 10));
            else if (code == 36)
                builder.Append('-');
            else if (code == 37)
                builder.Append('.');
            else if (code == 38)
                builder.Append(' ');
            else if (code == 40)
                builder.Append('$');
            else if (code == 41)
                builder.Append('/');
            else if (code == 42)
                builder.Append('+');
            else if (code == 43)
                builder.Append('%');
        }
        return builder.ToString();
    }
    /// <summary>
    /// A run of count elements holds count / 10 + 1 characters when count is 10n - 1, since every
    /// character has nine elements and all but the last are followed by a gap. Example: 29 elements
    /// give 3 characters; with start/stop required, count must exceed 20, so at least start, one
    /// data character and stop are present.
    /// </summary>
    internal override int Transform(int count)
    {
        int minimum = withoutStartStop ? 10 : 20;
        if (count > minimum && count % 10 == 9)
            return count / 10 + 1;
        return -1;
    }
    /// <summary>
    /// Checks that every character has a similar width, then decodes start, data and stop
    /// characters in order into digits. It returns false on the first rule that fails.
    /// </summary>
    internal override bool TryFit(int count, int[] widths, Segment first, Segment second)
    {
        int position = 0;
        int characters = this.Transform(count);
        int total = 0;
        for (int index = 0; index < count; index++)
        {
            total += widths[index];
        }
        // Average width per character, gaps included; it is the reference for the size check
        // below.
        int average = total / characters;
        for (int character = 0; character < characters; character++)
        {
            int width = 0;
            for (int element = 0; element < 9; element++)
            {
                width += widths[CharacterWidth * character + element];
            }
            // The last character has no following gap, so half of the gap before it is used
            // instead.
            if (character >= characters - 1)
                width += widths[CharacterWidth * character - 1] / 2;
            else
                width += widths[CharacterWidth * character + 9] / 2;
            // Each character must lie within 20% of the average. Example: an average of 100
            // accepts widths 80 to 120.
            if (Math.Abs(width - average) > average / 5)
                return false;
        }
        int value = this.DecodeCharacter(widths, position, true);
        position += CharacterWidth;
        if (value != StartStopCode && !withoutStartStop)
            return false;
        digits.Clear();
        digits.Add(value);
        while (count - position > 9)
        {
            value = this.DecodeCharacter(widths, position, false);
            // 65535 marks an unknown but well-formed pattern, and it is kept here rather than
            // rejecting the run.
            if ((value < 0 || value > 43) && value != 65535)
                return false;
            position += CharacterWidth;
            digits.Add(value);
        }
        value = this.DecodeCharacter(widths, position, true);
        if (value != StartStopCode && !withoutStartStop)
            return false;
        digits.Add(value);
        // The stop character must end exactly at the last element, or the run contains stray
        // elements.
        if (position != count - 9)
            return false;
        this.BuildSegment(digits, -1, first, second);
        return true;
    }
    /// <summary>
    /// Keeps a running sum of nine widths and moves the window one bar/space pair at a time. It
    /// records a run for each window that decodes as a start/stop character with a quiet zone on
    /// one side. Returns the smallest matching character width, or int.MaxValue when none matches.
    /// </summary>
    internal override int ComputeSpan(int row, int column, int count, int[] widths, int offset, int direction)
    {
        // A leading zero width shifts the first window by one pair so that it starts on a bar.
        int position = widths[0] == 0 ? 3 : 1;
        int width = widths[position];
        for (int element = 1; element < 9; element++)
        {
            width += widths[position + element];
        }
        int smallest = int.MaxValue;
        int quietDivisor = 4 * quietZoneRatio;
        int maximum = restrictedCharset ? 38 : 43;
        while (position + 9 <= count)
        {
            // The element before the window counts as quiet when it is wider than width / (4 *
            // quietZoneRatio). Example: a character width of 120 with ratio 1 needs more than 30.
            bool leadingQuiet = position == 1 || widths[position - 1] > width / quietDivisor;
            if (leadingQuiet && widths[position + 9] < width / 2)
            {
                int value = this.DecodeCharacter(widths, position, true);
                if (value == StartStopCode || (withoutStartStop && value >= 0 && value <= maximum))
                {
                    this.CreateRun(row, column, widths, position, 9, offset, value, true, direction);
                    if (width < smallest)
                        smallest = width;
                }
            }
            else if (widths[position - 1] < width / 2
                && (position + 9 == count - 1 || widths[position + 9] > width / quietDivisor))
            {
                // Second case: a narrow gap before the window and a quiet zone (or the row's end)
                // after it.
                int value = this.DecodeCharacter(widths, position, true);
                if (value == StartStopCode || (withoutStartStop && value >= 0 && value <= maximum))
                {
                    this.CreateRun(row, column, widths, position, 9, offset, value, false, direction);
                    if (width < smallest)
                        smallest = width;
                }
            }
            // Drops the leading pair and adds the next pair, so width stays the sum of the nine
            // elements now at position.
            width -= widths[position] + widths[position + 1];
            position += 2;
            width += widths[position + 7] + widths[position + 8];
        }
        return smallest;
    }
    internal override double Weight()
    {
        return 0.0;
    }
    /// <summary>
    /// Normalises nine widths to narrow (1) or wide (2) and looks up the packed pattern. Returns -1
    /// for malformed widths and 65535 for a well-formed pattern that has no entry.
    /// </summary>
    private int DecodeCharacter(int[] widths, int offset, bool edge)
    {
        int total = 0;
        int narrowest = int.MaxValue;
        int widest = int.MinValue;
        for (int element = 0; element < 9; element++)
        {
            elementWidths[element] = widths[offset + element];
            total += widths[offset + element];
            if (elementWidths[element] < narrowest)
                narrowest = elementWidths[element];
            if (elementWidths[element] > widest)
                widest = elementWidths[element];
        }
        // Rejects an element wider than 4/9 of the total or narrower than total / 36. Example: a
        // total of 90 rejects widths above 40 or below 2.
        if (widest > 4 * total / 9 || narrowest < total / 9 / 4)
            return -1;
        int narrowSpaceWidth = int.MaxValue;
        int narrowSpace = -1;
        for (int space = 1; space < 9; space += 2)
        {
            if (elementWidths[space] < narrowSpaceWidth)
            {
                narrowSpaceWidth = elementWidths[space];
                narrowSpace = space;
            }
        }
        // Tests whether every bar is narrower than every space except the narrowest one. This
        // would be one narrow space and three wide spaces.
        bool allBarsNarrow = true;
        for (int space = 1; space < 9 && allBarsNarrow; space += 2)
        {
            if (space == narrowSpace)
                continue;
            for (int bar = 0; bar < 9; bar += 2)
            {
                if (elementWidths[bar] >= elementWidths[space])
                {
                    allBarsNarrow = false;
                    break;
                }
            }
        }
        // Bars become 1, the narrowest space 1, and the other spaces 2. A tie with the narrowest
        // space makes the pattern ambiguous, so the method returns -1. Example: bars 5, spaces 5,
        // 12, 12, 12 pack to 111212121.
        if (allBarsNarrow)
        {
            for (int bar = 0; bar < 9; bar += 2)
            {
                elementWidths[bar] = 1;
            }
            for (int space = 1; space < 9; space += 2)
            {
                if (space == narrowSpace)
                    elementWidths[space] = 1;
                else if (elementWidths[space] == narrowSpaceWidth)
                    return -1;
                else
                    elementWidths[space] = 2;
            }
        }
        else
        {
            // Otherwise the method looks for exactly one wide space and two wide bars.
            int wideSpaceWidth = int.MinValue;
            int wideSpace = -1;
            bool uniqueSpace = false;
            for (int space = 1; space < 9; space += 2)
            {
                if (elementWidths[space] > wideSpaceWidth)
                {
                    wideSpaceWidth = elementWidths[space];
                    wideSpace = space;
                    uniqueSpace = true;
                }
                else if (elementWidths[space] == wideSpaceWidth)
                {
                    uniqueSpace = false;
                }
            }
            // A tie for widest space is tolerated only on an edge character whose first tied space
            // is element 1.
            if (!uniqueSpace && (!edge || wideSpace != 1))
                return -1;
            int firstBarWidth = int.MinValue;
            int firstBar = -1;
            for (int bar = 0; bar < 9; bar += 2)
            {
                if (elementWidths[bar] > firstBarWidth)
                {
                    firstBarWidth = elementWidths[bar];
                    firstBar = bar;
                }
            }
            // Hides the widest bar so that the next scan finds the second widest; the second one
            // must not tie.
            elementWidths[firstBar] = int.MinValue;
            int secondBarWidth = int.MinValue;
            int secondBar = -1;
            bool uniqueBar = false;
            for (int bar = 0; bar < 9; bar += 2)
            {
                if (elementWidths[bar] > secondBarWidth)
                {
                    secondBarWidth = elementWidths[bar];
                    secondBar = bar;
                    uniqueBar = true;
                }
                else if (elementWidths[bar] == secondBarWidth)
                {
                    uniqueBar = false;
                }
            }
            if (!uniqueBar)
                return -1;
            for (int element = 0; element < 9; element++)
            {
                elementWidths[element] = 1;
            }
            elementWidths[wideSpace] = 2;
            elementWidths[secondBar] = 2;
            elementWidths[firstBar] = 2;
        }
        // Packs the widths into a decimal number, element 0 first, to match the entries in
        // patterns.
        int pattern = 0;
        for (int element = 0; element < 9; element++)
        {
            pattern = pattern * 10 + elementWidths[element];
        }
        object index = patternIndex[pattern];
        if (index == null)
            return 65535;
        return (int)index;
    }
    /// <summary>
    /// Sums codes between the start code and the check code, with codes above 39 shifted down by
    /// one. This gives each character its position in the 43-character alphabet. The check code at
    /// Length - 2 must equal the sum mod 43.
    /// </summary>
    private bool VerifyChecksum(string codes)
    {
        int sum = 0;
        for (int index = 1; index < codes.Length - 2; index++)
        {
            int code = codes[index];
            if (code > 39)
                code--;
            sum += code;
        }
        int check = codes[codes.Length - 2];
        if (check > 39)
            check--;
        return sum % 43 == check;
    }
    /// <summary>
    /// Reports directional only in full-ASCII mode.
    /// </summary>
    internal override bool IsDirectional()
    {
        return FullAsciiMode;
    }
}

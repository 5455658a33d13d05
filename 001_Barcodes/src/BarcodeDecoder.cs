/*
 * Turns a 65-letter bar string into a 20-digit tracking code followed by a routing code whose
 * length depends on the size of what remains. The static constructor fills two lookup tables of
 * 13-bit patterns once. DecodeBarcode splits the bars into ten 13-bit characters and matches each
 * pattern, or its bitwise complement, against those tables through FindCodeword. It then combines
 * the ten matches into one large number and peels it into decimal digits by repeated division. An
 * unknown letter, a character with no match or two matches, or an oversized remainder raises
 * BarcodeReadingException.
 */
using System;
using Valrozo.Barcodes.Reading;

internal class BarcodeDecoder
{
    /// <summary>
    /// Holds all 78 thirteen-bit values with exactly two set bits (13 choose 2); a match at index i
    /// yields codeword 1287 + i.
    /// </summary>
    private static int[] table2Of13;
    /// <summary>
    /// Holds all 1287 thirteen-bit values with exactly five set bits (13 choose 5); a match at
    /// index i yields codeword i, so together the tables cover codewords 0 to 1364.
    /// </summary>
    private static int[] table5Of13;
    /// <summary>
    /// Five entries per bar for 65 bars; DecodeBarcode reads entries 1 to 4 of each group as two
    /// (character letter, bit position) pairs, the first for the bar's descender and the second for
    /// its ascender.
    /// </summary>
    private static string[] barTable;

    static BarcodeDecoder()
    {
        table2Of13 = new int[78];
        table5Of13 = new int[1287];
        barTable = new string[]
        {
            "1", "H", "2", "E", "3",
            "2", "B", "10", "A", "0",
            "3", "J", "12", "C", "8",
            "4", "F", "5", "G", "11",
            "5", "I", "9", "D", "1",
            "6", "A", "1", "F", "12",
            "7", "C", "5", "B", "8",
            "8", "E", "4", "J", "11",
            "9", "G", "3", "I", "10",
            "10", "D", "9", "H", "6",
            "11", "F", "11", "B", "4",
            "12", "I", "5", "C", "12",
            "13", "J", "10", "A", "2",
            "14", "H", "1", "G", "7",
            "15", "D", "6", "E", "9",
            "16", "A", "3", "I", "6",
            "17", "G", "4", "C", "7",
            "18", "B", "1", "J", "9",
            "19", "H", "10", "F", "2",
            "20", "E", "0", "D", "8",
            "21", "G", "2", "A", "4",
            "22", "I", "11", "B", "0",
            "23", "J", "8", "D", "12",
            "24", "C", "6", "H", "7",
            "25", "F", "1", "E", "10",
            "26", "B", "12", "G", "9",
            "27", "H", "3", "I", "0",
            "28", "F", "8", "J", "7",
            "29", "E", "6", "C", "10",
            "30", "D", "4", "A", "5",
            "31", "I", "4", "F", "7",
            "32", "H", "11", "B", "9",
            "33", "G", "0", "J", "6",
            "34", "A", "6", "E", "8",
            "35", "C", "1", "D", "2",
            "36", "F", "9", "I", "12",
            "37", "E", "11", "G", "1",
            "38", "J", "5", "H", "4",
            "39", "D", "3", "B", "2",
            "40", "A", "7", "C", "0",
            "41", "B", "3", "E", "1",
            "42", "G", "10", "D", "5",
            "43", "I", "7", "J", "4",
            "44", "C", "11", "F", "6",
            "45", "A", "8", "H", "12",
            "46", "E", "2", "I", "1",
            "47", "F", "10", "D", "0",
            "48", "J", "3", "A", "9",
            "49", "G", "5", "C", "4",
            "50", "H", "8", "B", "7",
            "51", "F", "0", "E", "5",
            "52", "C", "3", "A", "10",
            "53", "G", "12", "J", "2",
            "54", "D", "11", "B", "6",
            "55", "I", "8", "H", "9",
            "56", "F", "4", "A", "11",
            "57", "B", "5", "C", "2",
            "58", "J", "1", "E", "12",
            "59", "I", "3", "G", "6",
            "60", "H", "0", "D", "7",
            "61", "E", "7", "H", "5",
            "62", "A", "12", "B", "11",
            "63", "C", "9", "J", "0",
            "64", "G", "8", "F", "3",
            "65", "D", "10", "I", "2"
        };
        // Each array size equals the number of patterns with that bit count, so each table is
        // filled exactly with no gaps.
        InitializeNOf13Table(table5Of13, 5, 1287);
        InitializeNOf13Table(table2Of13, 2, 78);
    }

    /// Decodes a barcode given as one letter (A, D, F or T) per bar into its tracking and routing digits.
    internal static string DecodeBarcode(string barcode)
    {
        // Only the first 65 characters are read; a shorter string throws IndexOutOfRangeException
        // from the indexer rather than BarcodeReadingException.
        int[] ascenders = new int[65];
        int[] descenders = new int[65];
        for (int i = 0; i < 65; i++)
        {
            // Each letter sets two independent bits: A is ascender only, D is descender only, F is
            // both and T is neither.
            switch (barcode[i])
            {
                case 'A':
                    ascenders[i] = 1;
                    descenders[i] = 0;
                    break;
                case 'D':
                    ascenders[i] = 0;
                    descenders[i] = 1;
                    break;
                case 'F':
                    ascenders[i] = 1;
                    descenders[i] = 1;
                    break;
                case 'T':
                    ascenders[i] = 0;
                    descenders[i] = 0;
                    break;
                default:
                    throw new BarcodeReadingException();
            }
        }

        // Bar i takes entries i*5+1 through i*5+4 of the flat table.
        string[][] bars = new string[65][];
        for (int i = 0; i < bars.Length; i++)
        {
            bars[i] = new string[]
            {
                barTable[i * 5 + 1],
                barTable[i * 5 + 2],
                barTable[i * 5 + 3],
                barTable[i * 5 + 4]
            };
        }

        // This inverts the bar table: characterBars[c - 'A'][p] names the bar that supplies bit p
        // of character c. It stores -(bar+1) for a descender and bar+1 for an ascender, so the
        // sign picks the half and no filled entry is zero.
        int[][] characterBars = new int[10][];
        for (int i = 0; i < 10; i++)
        {
            characterBars[i] = new int[13];
        }
        for (int i = 0; i < bars.Length; i++)
        {
            string[] bar = bars[i];
            // Example: bar 0 has pairs (H, 2) and (E, 3), so row 7 column 2 becomes -1 and row 4
            // column 3 becomes 1.
            characterBars[bar[0][0] - 'A'][int.Parse(bar[1])] = -(i + 1);
            characterBars[bar[2][0] - 'A'][int.Parse(bar[3])] = i + 1;
        }

        string[] characters = new string[10];
        string[] invertedCharacters = new string[10];
        int[] characterValues = new int[10];
        int[] invertedValues = new int[10];
        int[] codewords = new int[10];
        int[] invertedCodewords = new int[10];
        for (int i = 0; i < 10; i++)
        {
            int[] positions = characterBars[i];
            // Each bit is prepended, so position j ends up as bit j of the parsed value; the
            // string starts as null, which concatenates as empty.
            for (int j = 0; j < positions.Length; j++)
            {
                int bar = positions[j];
                if (bar <= 0)
                {
                    characters[i] = descenders[-bar - 1] + characters[i];
                    // (~x & 1) flips a 0 or 1, building the complement pattern at the same time.
                    invertedCharacters[i] = (~descenders[-bar - 1] & 1) + invertedCharacters[i];
                }
                else
                {
                    characters[i] = ascenders[bar - 1] + characters[i];
                    invertedCharacters[i] = (~ascenders[bar - 1] & 1) + invertedCharacters[i];
                }
            }
            characterValues[i] = Convert.ToInt32(characters[i], 2);
            invertedValues[i] = Convert.ToInt32(invertedCharacters[i], 2);
            codewords[i] = FindCodeword(characterValues[i]);
            invertedCodewords[i] = FindCodeword(invertedValues[i]);
        }

        int[] selected = new int[10];
        for (int i = 0; i < codewords.Length; i++)
        {
            int codeword = codewords[i];
            int invertedCodeword = invertedCodewords[i];
            // Exactly one of the plain or complemented patterns must match; a character that
            // matches neither, or both, is rejected.
            if (codeword == -1 && invertedCodeword == -1)
            {
                throw new BarcodeReadingException();
            }
            if (codeword > -1 && invertedCodeword > -1)
            {
                throw new BarcodeReadingException();
            }
            selected[i] = codeword <= -1 ? invertedCodeword : codeword;
        }

        // Characters 0 and 9 are adjusted before combining: a first codeword of 659 or more loses
        // 659, and an even last codeword is halved, so 1000 becomes 341 and 10 becomes 5.
        if (selected[0] >= 659)
        {
            selected[0] = selected[0] - 659;
        }
        if (selected[9] % 2 == 0)
        {
            selected[9] = selected[9] / 2;
        }

        // This combines the values in mixed radix: s0 through s7 are each followed by a multiply
        // by 1365, s8 is scaled by 636 and s9 is added last. With only s8 = 2 and s9 = 5 non-zero,
        // the result is 2 * 636 + 5 = 1277.
        BigNumber number = "0";
        for (int i = 0; i < 8; i++)
        {
            number = number + selected[i];
            number = number * 1365;
        }
        number = number + selected[8];
        number = number * 636;
        number = number + selected[9];

        string digits = number.ToString(10u);
        // Padding to 19 digits leaves at least one digit in front of the last 18, so the Substring
        // length below is never negative and the parse back never sees an empty string.
        digits = digits.PadLeft(19, '0');
        string trackingCode = digits.Substring(digits.Length - 18, 18);
        digits = digits.Substring(0, digits.Length - 18);
        number = digits;
        // Two more digits come off the low end, first a base-5 digit and then a base-10 digit,
        // each prepended, which makes the tracking code 20 characters long.
        trackingCode = (number % 5).ToString() + trackingCode;
        number = number / 5;
        trackingCode = (number % 10).ToString() + trackingCode;
        number = number / 10;

        long elevenDigitLimit = 101000100000L;
        long nineDigitLimit = 1000100000L;
        long fiveDigitLimit = 100000L;
        string routingCode = "";
        // The remainder picks the routing branch by range: 100002 takes the middle branch and
        // becomes 1, padded to 000000001, while 43 takes the last branch and becomes 00042. A
        // remainder of zero gives an empty routing code.
        if (number > elevenDigitLimit)
        {
            throw new BarcodeReadingException();
        }
        if (number > nineDigitLimit)
        {
            // Subtracting 1000100001 moves the lowest value of this range to zero before padding.
            number = number - 1000000000 - 100000 - 1;
            routingCode = number.ToString();
            while (routingCode.Length < 11)
            {
                routingCode = "0" + routingCode;
            }
        }
        else if (number > fiveDigitLimit)
        {
            number = number - 100000 - 1;
            routingCode = number.ToString();
            while (routingCode.Length < 9)
            {
                routingCode = "0" + routingCode;
            }
        }
        else if (number > 0)
        {
            number = number - 1;
            routingCode = number.ToString();
            while (routingCode.Length < 5)
            {
                routingCode = "0" + routingCode;
            }
        }
        return trackingCode + routingCode;
    }

    /// <summary>
    /// Walks all 8192 thirteen-bit values, keeps those with n set bits, and takes a value only when
    /// its mirror is not smaller, so each mirror pair is handled once. Non-palindromic patterns
    /// fill from the front as value-then-mirror pairs and palindromic ones fill from the back. The
    /// method returns true when the two ends meet, meaning length matched the pattern count
    /// exactly.
    /// </summary>
    private static bool InitializeNOf13Table(int[] table, int n, int length)
    {
        int lowerIndex = 0;
        int upperIndex = length - 1;
        for (int count = 0; count < 8192; count++)
        {
            int bitCount = 0;
            for (int bit = 0; bit < 13; bit++)
            {
                if ((count & 1 << bit) != 0)
                {
                    bitCount++;
                }
            }
            if (bitCount != n)
            {
                continue;
            }
            // Reversing 16 bits moves bit 0 to bit 15, and shifting right by 3 lands it on bit 12;
            // this gives the 13-bit mirror because bits 13 to 15 of count are zero. Example: 3
            // reverses to 0xC000, and 0xC000 >> 3 is 6144 (bits 11 and 12).
            int reverse = ReverseInt16(count) >> 3;
            bool isSymmetric = count == reverse;
            if (reverse < count)
            {
                continue;
            }
            if (!isSymmetric)
            {
                table[lowerIndex] = count;
                lowerIndex++;
                table[lowerIndex] = reverse;
                lowerIndex++;
            }
            else
            {
                table[upperIndex] = count;
                upperIndex--;
            }
        }
        return lowerIndex == upperIndex + 1;
    }

    private static int ReverseInt16(int value)
    {
        int reversed = 0;
        // The loop shifts the low bit of value into the result 16 times, so bits above 15 are
        // dropped.
        for (int i = 0; i < 16; i++)
        {
            reversed <<= 1;
            reversed |= value & 1;
            value >>= 1;
        }
        return reversed;
    }

    private static int FindCodeword(int value)
    {
        // The two tables hold values with different bit counts, so a value matches in at most one
        // of them.
        for (int i = 0; i < table2Of13.Length; i++)
        {
            if (value == table2Of13[i])
            {
                return 1287 + i;
            }
        }
        for (int i = 0; i < table5Of13.Length; i++)
        {
            if (value == table5Of13[i])
            {
                return i;
            }
        }
        return -1;
    }
}

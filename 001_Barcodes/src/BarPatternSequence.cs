/*
 * Turns a digit string, made of a 20-digit tracking part and an optional 5, 9 or 11 digit routing
 * part, into 65 four-state bars that are yielded one character at a time. Encode packs the digits
 * into a 13-byte big number in binaryData and takes an 11-bit check value of it. It then splits
 * the number by repeated division into ten codewords held in the shared static codewords arrays.
 * Each codeword maps through a lookup table to a 13-bit character, and characters are inverted by
 * check bits. Fixed tables then pick one bit of one character for each bar's top and bottom
 * halves. Enumerating runs Encode once, caches the result in barStates and rewrites formattedCode
 * as a spaced display string.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Text;

using Valrozo.Barcodes;

internal class BarPatternSequence : IEnumerable< string >, IEnumerable
{

    /// <summary>
    /// Ten [divisor, value] pairs. This is static, so every instance's Encode writes into the same
    /// arrays; Encode locks them while it fills and reads them.
    /// </summary>
    private static readonly double[][] codewords;

    /// <summary>
    /// The packed number as 13 ints that each hold one byte, most significant at index 0. Multiply,
    /// Add and DivideBy work on it in place, so after ConvertToCodewords it no longer holds the
    /// original value.
    /// </summary>
    private int[] binaryData;

    /// <summary>
    /// One pair per codeword; index 1 holds the 13-bit bar character that the bar tables read, and
    /// index 0 is set to 8192 by Encode.
    /// </summary>
    private double[][] characters;

    /// <summary>
    /// Top-half bit (0 or 1) of each of the 65 bars, filled by Encode before the output string is
    /// built.
    /// </summary>
    private int[] ascenders = new int[65];

    private int[] descenders = new int[65];

    /// <summary>
    /// For bar i, ascenderCharacters[i] names which of the ten characters supplies its top-half bit
    /// and ascenderBits[i] names which bit (0 to 12) of that character; the descender pair does the
    /// same for the bottom half.
    /// </summary>
    private static readonly int[] ascenderCharacters;

    private static readonly int[] ascenderBits;

    private static readonly int[] descenderCharacters;

    private static readonly int[] descenderBits;

    /// <summary>
    /// Display form of the input; it is the raw digits until Encode succeeds, then the digits
    /// grouped with spaces.
    /// </summary>
    internal string formattedCode = "";

    private readonly string codeText;

    /// <summary>
    /// Cached bar string; empty means Encode has not yet completed successfully, so a failed encode
    /// is retried on the next enumeration.
    /// </summary>
    private string barStates = "";

    static BarPatternSequence()

    {

        BarPatternSequence.ascenderCharacters = new int[65]

        {

            4,

            0,

            2,

            6,

            3,

            5,

            1,

            9,

            8,

            7,

            1,

            2,

            0,

            6,

            4,

            8,

            2,

            9,

            5,

            3,

            0,

            1,

            3,

            7,

            4,

            6,

            8,

            9,

            2,

            0,

            5,

            1,

            9,

            4,

            3,

            8,

            6,

            7,

            1,

            2,

            4,

            3,

            9,

            5,

            7,

            8,

            3,

            0,

            2,

            1,

            4,

            0,

            9,

            1,

            7,

            0,

            2,

            4,

            6,

            3,

            7,

            1,

            9,

            5,

            8

        };

        BarPatternSequence.ascenderBits = new int[65]

        {

            3,

            0,

            8,

            11,

            1,

            12,

            8,

            11,

            10,

            6,

            4,

            12,

            2,

            7,

            9,

            6,

            7,

            9,

            2,

            8,

            4,

            0,

            12,

            7,

            10,

            9,

            0,

            7,

            10,

            5,

            7,

            9,

            6,

            8,

            2,

            12,

            1,

            4,

            2,

            0,

            1,

            5,

            4,

            6,

            12,

            1,

            0,

            9,

            4,

            7,

            5,

            10,

            2,

            6,

            9,

            11,

            2,

            12,

            6,

            7,

            5,

            11,

            0,

            3,

            2

        };

        BarPatternSequence.descenderCharacters = new int[65]

        {

            7,

            1,

            9,

            5,

            8,

            0,

            2,

            4,

            6,

            3,

            5,

            8,

            9,

            7,

            3,

            0,

            6,

            1,

            7,

            4,

            6,

            8,

            9,

            2,

            5,

            1,

            7,

            5,

            4,

            3,

            8,

            7,

            6,

            0,

            2,

            5,

            4,

            9,

            3,

            0,

            1,

            6,

            8,

            2,

            0,

            4,

            5,

            9,

            6,

            7,

            5,

            2,

            6,

            3,

            8,

            5,

            1,

            9,

            8,

            7,

            4,

            0,

            2,

            6,

            3

        };

        BarPatternSequence.descenderBits = new int[65]

        {

            2,

            10,

            12,

            5,

            9,

            1,

            5,

            4,

            3,

            9,

            11,

            5,

            10,

            1,

            6,

            3,

            4,

            1,

            10,

            0,

            2,

            11,

            8,

            6,

            1,

            12,

            3,

            8,

            6,

            4,

            4,

            11,

            0,

            6,

            1,

            9,

            11,

            5,

            3,

            7,

            3,

            10,

            7,

            11,

            8,

            2,

            10,

            3,

            5,

            8,

            0,

            3,

            12,

            11,

            8,

            4,

            5,

            1,

            3,

            0,

            7,

            12,

            9,

            8,

            10

        };

        // Only allocates the ten pairs; Encode rewrites divisors and remainders on every call, so
        // these zeros are never read as results.
        BarPatternSequence.codewords = new double[10][];

        for (int num = 0; num < 10; num++)

        {

            BarPatternSequence.codewords[num] = new double[2]
            {

                0.0,

                0.0

            };

        }

    }

    internal BarPatternSequence(string codetext)

    {

        // Rejects any non-digit up front; length and structure are checked later in Encode, so a
        // bad length surfaces only when enumeration starts.
        ValidationResult val = CodetextValidator.ValidateCharacters(codetext, CharClass.Digits);

        if (!val.GetIsValid())

        {

            throw new BarcodeException(val.GetMessage());

        }

        this.codeText = codetext;

        this.formattedCode = this.codeText;

    }

    public IEnumerator<string> GetEnumerator()

    {

        // Encode runs lazily on the first enumeration, so construction alone never fails on length
        // or routing errors.
        this.Encode();

        string text = this.barStates;

        for (int num = 0; num < text.Length; num++)

        {

            // Each yielded item is one letter, F, A, D or T, or the '0' separator that Encode puts
            // between bars.
            yield return text[num].ToString();

        }

    }

    private void Encode()

    {

        // A nonempty barStates means a previous call finished, so the work, including the
        // formattedCode rewrite, is not repeated.
        if (this.barStates != string.Empty)

        {

            return;

        }

        this.characters = new double[10][];

        for (int num3 = 0; num3 < 10; num3++)

        {

            this.characters[num3] = new double[2];

        }

        int[] array = new int[78];

        int[] array2 = new int[1287];

        // array2 gets every 13-bit value with 5 bits set, C(13,5) = 1287 entries, and array gets
        // those with 2 bits set, C(13,2) = 78. Together they give 1365 distinct characters, one
        // for each codeword value 0 to 1364.
        BarPatternSequence.BuildTable(array2, 5, 1287);

        BarPatternSequence.BuildTable(array, 2, 78);

        try

        {

            ValidationResult val = CodetextValidator.ValidateLength(this.codeText, 20, EncodingKind.AtLeast);

            if (!val.GetIsValid())

            {

                throw new BarcodeException(val.GetMessage());

            }

            string text = this.codeText.Substring(0, 20);

            string text2 = this.codeText.Substring(20);

            // The second tracking digit is later used after a multiply by 5, so it must be 0 to 4
            // for the packing to stay unique.
            int num = int.Parse(text.Substring(1, 1));

            long num2 = 0L;

            if (num > 4)

            {

                throw new BarcodeException("Tracking code error.");

            }

            // Offsets keep the routing lengths apart: empty gives 0, "00000" gives 1, and a
            // 9-digit value starts above every 5-digit one. For example, "12345" becomes 12346.
            switch (text2.Length)

            {

            case 0:

                num2 = 0L;

                break;

            case 5:

                num2 = long.Parse(text2) + 1L;

                break;

            case 9:

                num2 = long.Parse(text2) + 100000L + 1L;

                break;

            case 11:

                num2 = long.Parse(text2) + 1000000000L + 100000L + 1L;

                break;

            default:

                throw new BarcodeException("Zip code error.");

            }

            this.binaryData = new int[13];

            // Stores the routing number big-endian in the low five bytes; bytes 0 to 7 start at
            // zero because the array is fresh.
            this.binaryData[12] = (int)(num2 & 0xFF);

            this.binaryData[11] = (int)((long)(num2 >> 8) & 0xFFL);

            this.binaryData[10] = (int)((long)(num2 >> 16) & 0xFFL);

            this.binaryData[9] = (int)((long)(num2 >> 24) & 0xFFL);

            this.binaryData[8] = (int)((long)(num2 >> 32) & 0xFFL);

            // Appends the tracking digits to the routing value: ×10 plus digit 0, ×5 plus digit 1,
            // then ×10 plus each of the 18 remaining digits.
            BarPatternSequence.Multiply(this.binaryData, 10);

            BarPatternSequence.Add(this.binaryData, int.Parse(text.Substring(0, 1)));

            BarPatternSequence.Multiply(this.binaryData, 5);

            BarPatternSequence.Add(this.binaryData, int.Parse(text.Substring(1, 1)));

            for (int num4 = 2; num4 < 20; num4++)

            {

                BarPatternSequence.Multiply(this.binaryData, 10);

                BarPatternSequence.Add(this.binaryData, int.Parse(text.Substring(num4, 1)));

            }

            // The check value is taken before ConvertToCodewords, because the divisions overwrite
            // binaryData.
            int crc = BarPatternSequence.ComputeCrc(this.binaryData);

            lock (BarPatternSequence.codewords)
            {

            for (int num5 = 0; num5 < 10; num5++)

            {

                BarPatternSequence.codewords[num5][0] = 1365.0;

                BarPatternSequence.codewords[num5][1] = 0.0;

            }

            // Divisors: codeword 9, the least significant, takes the remainder mod 636, codewords
            // 8 to 1 mod 1365, and codeword 0 mod 659.
            BarPatternSequence.codewords[0][0] = 659.0;

            BarPatternSequence.codewords[9][0] = 636.0;

            if (!this.ConvertToCodewords())

            {

                throw new BarcodeException("Code error.");

            }

            if (BarPatternSequence.codewords[0][1] >= 659.0 || BarPatternSequence.codewords[9][1] >= 636.0)

            {

                throw new BarcodeException("Code error.");

            }

            // Doubling leaves codeword 9 even. Check bit 10 moves codeword 0 into 659 to 1317, so
            // each codeword stays below 1365, the combined table size.
            BarPatternSequence.codewords[9][1] *= 2.0;

            if (crc >> 10 != 0)

            {

                BarPatternSequence.codewords[0][1] += 659.0;

            }

            for (int k = 0; k < 10; k++)

            {

                if (BarPatternSequence.codewords[k][1] >= 1365.0)

                {

                    throw new BarcodeException("Code error.");

                }

                // Values 1287 to 1364 index the 2-bit table at 0 to 77; lower values index the
                // 5-bit table directly.
                if (BarPatternSequence.codewords[k][1] >= 1287.0)

                {

                    this.characters[k][0] = 8192.0;

                    this.characters[k][1] = array[(int)(BarPatternSequence.codewords[k][1] - 1287.0)];

                }

                else

                {

                    this.characters[k][0] = 8192.0;

                    this.characters[k][1] = array2[(int)BarPatternSequence.codewords[k][1]];

                }

            }

            }

            for (int l = 0; l < 10; l++)

            {

                // Check bits 0 to 9 each flip all 13 bits of the matching character. For example,
                // a set bit 3 replaces character 3 with its complement within 0x1FFF.
                if ((crc & (1 << l)) != 0)

                {

                    this.characters[l][1] = ~(int)this.characters[l][1] & 0x1FFF;

                }

            }

            for (int i = 0; i < 65; i++)

            {

                // Reads bit ascenderBits[i] of the chosen character, so each bar half is 0 or 1.
                this.ascenders[i] = (int)this.characters[BarPatternSequence.ascenderCharacters[i]][1] >> BarPatternSequence.ascenderBits[i] & 1;

                this.descenders[i] = (int)this.characters[BarPatternSequence.descenderCharacters[i]][1] >> BarPatternSequence.descenderBits[i] & 1;

            }

            StringBuilder stringBuilder = new StringBuilder();

            for (int j = 0; j < 65; j++)

            {

                // Top and bottom both set give F, top only A, bottom only D, neither T. The 65
                // letters plus 64 separators make a 129-character string.
                if (this.ascenders[j] != 0)

                {

                    stringBuilder.Append(this.descenders[j] != 0 ? 'F' : 'A');

                }

                else

                {

                    stringBuilder.Append(this.descenders[j] != 0 ? 'D' : 'T');

                }

                if (j < 64)

                {

                    stringBuilder.Append('0');

                }

            }

            this.formattedCode = text;

            // Routing lengths are only 0, 5, 9 or 11 here, so this appends whenever routing digits
            // exist.
            if (text2.Length > 1)

            {

                this.formattedCode += text2;

            }

            // Spaces are inserted from the rightmost position leftward, so each insert leaves
            // earlier indices unchanged. For example, 20 + 11 digits give "01 234 567094 987654321
            // 01234 5678 91".
            if (text2.Length == 11)

            {

                this.formattedCode = this.formattedCode.Substring(0, 29) + " " + this.formattedCode.Substring(29);

            }

            if (text2.Length >= 9)

            {

                this.formattedCode = this.formattedCode.Substring(0, 25) + " " + this.formattedCode.Substring(25);

            }

            if (text2.Length >= 5)

            {

                this.formattedCode = this.formattedCode.Substring(0, 20) + " " + this.formattedCode.Substring(20);

            }

            this.formattedCode = this.formattedCode.Substring(0, 11) + " " + this.formattedCode.Substring(11);

            this.formattedCode = this.formattedCode.Substring(0, 5) + " " + this.formattedCode.Substring(5);

            this.formattedCode = this.formattedCode.Substring(0, 2) + " " + this.formattedCode.Substring(2);

            string text3 = stringBuilder.ToString();

            this.barStates = text3;

        }

        catch (Exception)

        {

            // Every failure inside the try, including the tracking and zip messages above, reaches
            // the caller as this single message.
            throw new BarcodeException("Encoding failed.");

        }

    }

    /// <summary>
    /// Lists every 13-bit value with bitCount bits set. A value and its bit-reversal are stored as
    /// adjacent entries from the front, and values equal to their own reversal fill from the back.
    /// It returns true when the two ends meet, meaning tableLength matched the count exactly.
    /// </summary>
    private static bool BuildTable(int[] table, int bitCount, int tableLength)

    {

        int lowIndex = 0;

        int highIndex = tableLength - 1;

        for (int value = 0; value < 8192; value++)

        {

            int setBits = 0;

            for (int bit = 0; bit < 13; bit++)

            {

                if ((value & (1 << bit)) != 0)

                {

                    setBits++;

                }

            }

            if (setBits != bitCount)

            {

                continue;

            }

            int reversed = BarPatternSequence.ReverseBits(value) >> 3;

            // A pair is stored only when its smaller member is visited, so no value appears twice.
            if (reversed < value)

            {

                continue;

            }

            if (value == reversed)

            {

                table[highIndex--] = value;

            }

            else

            {

                table[lowIndex++] = value;

                table[lowIndex++] = reversed;

            }

        }

        return lowIndex == highIndex + 1;

    }

    /// <summary>
    /// Reverses the low 16 bits, for example 1 becomes 0x8000. For values below 8192, the caller's
    /// shift by 3 yields the 13-bit reversal, so 1 maps to 0x1000.
    /// </summary>
    private static int ReverseBits(int value)

    {

        int result = 0;

        for (int bit = 0; bit < 16; bit++)

        {

            result <<= 1;

            result |= value & 1;

            value >>= 1;

        }

        return result;

    }

    /// <summary>
    /// Divides the whole 13-byte number successively from codeword 9 down to 0. Each remainder
    /// becomes a codeword and the quotient is left in binaryData for the next division, like
    /// extracting digits in a mixed radix.
    /// </summary>
    private bool ConvertToCodewords()

    {

        int num = 13;

        int num2 = 10;

        for (int num3 = num2 - 1; num3 >= 0; num3--)

        {

            short num4 = this.DivideBy(num, (int)BarPatternSequence.codewords[num3][0]);

            if (num4 < 0)

            {

                return false;

            }

            BarPatternSequence.codewords[num3][1] = num4;

        }

        return true;

    }

    /// <summary>
    /// Long division of the first length bytes of binaryData by divisor, in place, 16 bits per
    /// step, returning the remainder. A null array, length below 2 or a zero divisor returns -1,
    /// which ConvertToCodewords treats as failure.
    /// </summary>
    private short DivideBy(int length, int divisor)

    {

        if (this.binaryData == null)

        {

            return -1;

        }

        if (length < 2)

        {

            return -1;

        }

        if (divisor == 0)

        {

            return -1;

        }

        int remainder;

        int index;

        // With an odd length, the first byte is divided alone so the rest pair up. For 13 bytes
        // that is byte 0, then pairs 1-2 through 11-12.
        if (length % 2 == 1)

        {

            int first = this.binaryData[0];

            remainder = first % divisor;

            first /= divisor;

            this.binaryData[0] = (byte)first;

            index = 1;

        }

        else

        {

            remainder = 0;

            index = 0;

        }

        while (index < length)

        {

            // The remainder is below divisor, so the quotient of this 32-bit dividend fits in 16
            // bits and splits cleanly into two bytes.
            int dividend = remainder << 16;

            dividend |= (this.binaryData[index] << 8);

            dividend |= this.binaryData[index + 1];

            remainder = dividend % divisor;

            dividend /= divisor;

            this.binaryData[index] = dividend >> 8;

            this.binaryData[index + 1] = dividend;

            index += 2;

        }

        return (short)remainder;

    }

    /// <summary>
    /// 11-bit shift-register check over 102 bits: the low 6 bits of data[0], then all 8 bits of
    /// bytes 1 to 12, starting from 0x7FF with polynomial 0x0F35.
    /// </summary>
    private static int ComputeCrc(int[] data)

    {

        int polynomial = 0x0F35;

        int fcs = 0x7FF;

        // Shifting by 5 puts bit 5 of data[0] at bit 10, the tested position, so the loop's 6
        // steps read bits 5 down to 0.
        int value = data[0] << 5;

        for (int bit = 2; bit < 8; bit++)

        {

            if (((fcs ^ value) & 0x400) != 0)

            {

                fcs = (fcs << 1) ^ polynomial;

            }

            else

            {

                fcs <<= 1;

            }

            fcs &= 0x7FF;

            value <<= 1;

        }

        for (int index = 1; index < 13; index++)

        {

            // Shifting by 3 puts each byte's top bit at bit 10 for the first of its 8 steps.
            value = data[index] << 3;

            for (int bit = 0; bit < 8; bit++)

            {

                if (((fcs ^ value) & 0x400) != 0)

                {

                    fcs = (fcs << 1) ^ polynomial;

                }

                else

                {

                    fcs <<= 1;

                }

                fcs &= 0x7FF;

                value <<= 1;

            }

        }

        return fcs;

    }

    /// <summary>
    /// Adds value to the low 16 bits (bytes 11 and 12), then ripples any carry through bytes 10
    /// downward one byte at a time.
    /// </summary>
    private static bool Add(int[] data, int value)

    {

        int length = 13;

        if (data == null)

        {

            return false;

        }

        int sum = data[length - 1];

        sum |= (data[length - 2] << 8);

        sum += value;

        data[length - 1] = sum & 0xFF;

        data[length - 2] = (sum >> 8) & 0xFF;

        int carry = sum >> 16;

        int index = length - 3;

        while (carry == 1 && index > 0)

        {

            sum = carry + data[index];

            data[index] = sum & 0xFF;

            carry = sum >> 8;

            index--;

        }

        return true;

    }

    /// <summary>
    /// Multiplies the 13-byte number in place, working in 16-bit pairs from the least significant
    /// end with a carry of the bits above 16. Starting at 12 and stepping by 2 handles pairs 12-11
    /// through 2-1, leaving index 0, where byte 0 is multiplied alone.
    /// </summary>
    private static bool Multiply(int[] data, int multiplier)

    {

        int length = 13;

        if (data == null)

        {

            return false;

        }

        int carry = 0;

        int index = length - 1;

        while (index > 0)

        {

            int product = data[index];

            product |= (data[index - 1] << 8);

            product *= multiplier;

            product += carry;

            data[index] = product & 0xFF;

            data[index - 1] = (product >> 8) & 0xFF;

            carry = product >> 16;

            index -= 2;

        }

        if (index == 0)

        {

            int first = data[0];

            first *= multiplier;

            first += carry;

            data[0] = first & 0xFF;

        }

        return true;

    }

    /// <summary>
    /// The non-generic enumerator delegates to the generic one, so it also triggers Encode.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()

    {

        return GetEnumerator();

    }

}

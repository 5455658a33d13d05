/*
 * Encodes a text as an ECC200-style Data Matrix and exposes the finished symbol as a stream of
 * '0', '1' and newline characters. The constructor drives one fixed pipeline. It picks ASCII or
 * Base256 encoding, encodes and pads the codewords to a symbol's capacity, and appends
 * Reed-Solomon error codewords block by block. It then lays the bits out diagonally into a module
 * grid. The nested SymbolTable supplies each symbol's capacities and region sizes, and
 * CodewordEncoder holds the Galois-field tables and encoding routines. The grid and its dimensions
 * are stored in fields by PlaceModules and read back by GetEnumerator, so enumeration only
 * reflects a fully encoded symbol.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Valrozo.Barcodes;

/// <summary>
/// Enumerating an instance yields the rendered symbol row by row, each row ending with '\n'.
/// </summary>
internal class DataMatrixCodewordStream : IEnumerable<char>
{
    /// <summary>
    /// Holds the per-symbol size table that the encoder and the placement code index by symbol
    /// index.
    /// </summary>
    private class SymbolTable
    {
        /// <summary>
        /// Going by how the code reads each column: 0 is the size group matched against sizeMode, 1
        /// is the data codeword capacity and 2 the total error codewords. Columns 3 and 4 are the
        /// region width and height, 5 is the key into ModeBlockCounts and ModeCodewordCounts, 6 is
        /// the data length per block and 7 the error length per block. Rows are in ascending
        /// capacity order, which FindSymbolIndex relies on to return the smallest fit.
        /// </summary>
        internal static int[,] SymbolSizes = new[,]
                                       {
                                           {1, 3, 5, 8, 8, 1, 3, 5},
                                           {1, 5, 7, 10, 10, 1, 5, 7},
                                           {2, 5, 7, 16, 6, 1, 5, 7},
                                           {1, 8, 10, 12, 12, 1, 8, 10},
                                           {2, 10, 11, 14, 6, 2, 10, 11},
                                           {1, 12, 12, 14, 14, 1, 12, 12},
                                           {2, 16, 14, 24, 10, 1, 16, 14},
                                           {1, 18, 14, 16, 16, 1, 18, 14},
                                           {1, 22, 18, 18, 18, 1, 22, 18},
                                           {2, 22, 18, 16, 10, 2, 22, 18},
                                           {1, 30, 20, 20, 20, 1, 30, 20},
                                           {2, 32, 24, 16, 14, 2, 32, 24},
                                           {1, 36, 24, 22, 22, 1, 36, 24},
                                           {1, 44, 28, 24, 24, 1, 44, 28},
                                           {2, 49, 28, 22, 14, 2, 49, 28},
                                           {1, 62, 36, 14, 14, 4, 62, 36},
                                           {1, 86, 42, 16, 16, 4, 86, 42},
                                           {1, 114, 48, 18, 18, 4, 114, 48},
                                           {1, 144, 56, 20, 20, 4, 144, 56},
                                           {1, 174, 68, 22, 22, 4, 174, 68},
                                           {1, 204, 84, 24, 24, 4, 102, 42},
                                           {1, 280, 112, 14, 14, 16, 140, 56},
                                           {1, 368, 144, 16, 16, 16, 92, 36},
                                           {1, 456, 192, 18, 18, 16, 114, 48},
                                           {1, 576, 224, 20, 20, 16, 144, 56},
                                           {1, 696, 272, 22, 22, 16, 174, 68},
                                           {1, 816, 336, 24, 24, 16, 136, 56},
                                           {1, 1050, 408, 18, 18, 36, 175, 68},
                                           {1, 1304, 496, 20, 20, 36, 163, 62},
                                           {1, 1558, 620, 22, 22, 36, -1, 62}
                                       };
    }

    /// <summary>
    /// Passing 0 as sizeMode makes FindSymbolIndex accept every row regardless of column 0.
    /// </summary>
    internal static readonly int AutoSizeIndex = 0;
    /// <summary>
    /// Matches table rows whose column 0 is 1; this is the value the sizeMode field uses.
    /// </summary>
    internal static readonly int FirstSizeIndex = 1;
    /// <summary>
    /// Matches table rows whose column 0 is 2.
    /// </summary>
    internal static readonly int ExtendedSizeIndex = 2;

    /// <summary>
    /// Static helpers for codeword encoding and Reed-Solomon error generation over GF(256).
    /// </summary>
    private class CodewordEncoder
    {
        /// <summary>
        /// Maps a nonzero field element to its exponent; LogTable[0] is never filled and is only
        /// read behind nonzero checks.
        /// </summary>
        internal static readonly int[] LogTable;
        /// <summary>
        /// AntiLogTable[i] is the field element equal to 2 raised to i, for i from 0 to 254.
        /// </summary>
        internal static readonly int[] AntiLogTable;
        /// <summary>
        /// Keyed by table column 5, this gives the number of regions stacked vertically;
        /// PlaceModules multiplies it by the region height.
        /// </summary>
        internal static readonly Hashtable ModeCodewordCounts;
        /// <summary>
        /// Keyed by table column 5, this gives the number of regions side by side; it scales the
        /// region width in PlaceModules and adds two border columns per region in GetEnumerator.
        /// </summary>
        internal static readonly Hashtable ModeBlockCounts;
        /// <summary>
        /// Lists the error codeword counts that have a generator; the index found here selects the
        /// matching entry of GeneratorPolynomials.
        /// </summary>
        private static readonly int[] ErrorLengths;
        /// <summary>
        /// Generator coefficients, indexed in parallel with ErrorLengths and consumed lowest index
        /// first by the division loop.
        /// </summary>
        private static readonly int[][] GeneratorPolynomials;

        static CodewordEncoder()
        {
            ModeCodewordCounts = new Hashtable();
            ModeBlockCounts = new Hashtable();
            ErrorLengths = new[] { 5, 7, 10, 11, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 62, 68 };

            GeneratorPolynomials = new[]
                    {
                        new[] {228, 48, 15, 111, 62},
                        new[] {23, 68, 144, 134, 240, 92, 254},
                        new[] {28, 24, 185, 166, 223, 248, 116, 255, 110, 61},
                        new[] {175, 138, 205, 12, 194, 168, 39, 245, 60, 97, 120},
                        new[] {41, 153, 158, 91, 61, 42, 142, 213, 97, 178, 100, 242},
                        new[] {156, 97, 192, 252, 95, 9, 157, 119, 138, 45, 18, 186, 83, 185},
                        new[] {83, 195, 100, 39, 188, 75, 66, 61, 241, 213, 109, 129, 94, 254, 225, 48, 90, 188},
                        new[] {15, 195, 244, 9, 233, 71, 168, 2, 188, 160, 153, 145, 253, 79, 108, 82, 27, 174, 186, 172},
                        new[] {52, 190, 88, 205, 109, 39, 176, 21, 155, 197, 251, 223, 155, 21, 5, 172, 254, 124, 12, 181, 184, 96, 50, 193},
                        new[] {211, 231, 43, 97, 71, 96, 103, 174, 37, 151, 170, 53, 75, 34, 249, 121, 17, 138, 110, 213, 141, 136, 120, 151, 233, 168, 93, 255},
                        new[] {245, 127, 242, 218, 130, 250, 162, 181, 102, 120, 84, 179, 220, 251, 80, 182, 229, 18, 2, 4, 68, 33, 101, 137, 95, 119, 115, 44, 175, 184, 59, 25, 225, 98, 81, 112},
                        new[] {77, 193, 137, 31, 19, 38, 22, 153, 247, 105, 122, 2, 245, 133, 242, 8, 175, 95, 100, 9, 167, 105, 214, 111, 57, 121, 21, 1, 253, 57, 54, 101, 248, 202, 69, 50, 150, 177, 226, 5, 9, 5},
                        new[] {245, 132, 172, 223, 96, 32, 117, 22, 238, 133, 238, 231, 205, 188, 237, 87, 191, 106, 16, 147, 118, 23, 37, 90, 170, 205, 131, 88, 120, 100, 66, 138, 186, 240, 82, 44, 176, 87, 187, 147, 160, 175, 69, 213, 92, 253, 225, 19},
                        new[] {175, 9, 223, 238, 12, 17, 220, 208, 100, 29, 175, 170, 230, 192, 215, 235, 150, 159, 36, 223, 38, 200, 132, 54, 228, 146, 218, 234, 117, 203, 29, 232, 144, 238, 22, 150, 201, 117, 62, 207, 164, 13, 137, 245, 127, 67, 247, 28, 155, 43, 203, 107, 233, 53, 143, 46},
                        new[] {242, 93, 169, 50, 144, 210, 39, 118, 202, 188, 201, 189, 143, 108, 196, 37, 185, 112, 134, 230, 245, 63, 197, 190, 250, 106, 185, 221, 175, 64, 114, 71, 161, 44, 147, 6, 27, 218, 51, 63, 87, 10, 40, 130, 188, 17, 163, 31, 176, 170, 4, 107, 232, 7, 94, 166, 224, 124, 86, 47, 11, 204},
                        new[] {220, 228, 173, 89, 251, 149, 159, 56, 89, 33, 147, 244, 154, 36, 73, 127, 213, 136, 248, 180, 234, 197, 158, 177, 68, 122, 93, 213, 15, 160, 227, 236, 66, 139, 153, 185, 202, 167, 179, 25, 220, 232, 96, 210, 231, 136, 223, 239, 181, 241, 59, 52, 172, 25, 49, 232, 211, 189, 64, 54, 108, 153, 132, 63, 96, 103, 82, 186}
                    };

            // Builds both tables by repeated doubling in the field; after 255 steps the value
            // returns to 1, so every nonzero element gets exactly one log.
            LogTable = new int[256];
            AntiLogTable = new int[255];
            var value = 1;
            for (var i = 0; i < 255; i++)
            {
                AntiLogTable[i] = value;
                LogTable[value] = i;
                value <<= 1;
                if (value >= 256)
                {
                    // Doubling can set bit 8; XOR with 301 clears it and reduces modulo the field
                    // polynomial, keeping every value in 1..255.
                    value ^= 301;
                }
            }

            // With key 2 this gives one row of regions and, from ModeBlockCounts, two columns;
            // keys 4, 16 and 36 give square 2x2, 4x4 and 6x6 region layouts.
            ModeCodewordCounts.Add(1, 1);
            ModeCodewordCounts.Add(2, 1);
            ModeCodewordCounts.Add(4, 2);
            ModeCodewordCounts.Add(16, 4);
            ModeCodewordCounts.Add(36, 6);

            ModeBlockCounts.Add(1, 1);
            ModeBlockCounts.Add(2, 2);
            ModeBlockCounts.Add(4, 2);
            ModeBlockCounts.Add(16, 4);
            ModeBlockCounts.Add(36, 6);
        }

        /// <summary>
        /// Any mode other than ASCII falls through to Base256, so the Full mode chosen by
        /// SelectEncodingMode ends up here.
        /// </summary>
        internal static StringBuilder EncodeCodewords(string text, DataMatrixEncodingMode mode, int sizeMode)
        {
            if (mode == DataMatrixEncodingMode.ASCII)
            {
                return EncodeAscii(text);
            }

            return EncodeBase256(text, sizeMode);
        }

        /// <summary>
        /// Produces one codeword per character, or one per pair of digits. Example: "A42" becomes
        /// 66, then 172.
        /// </summary>
        private static StringBuilder EncodeAscii(string text)
        {
            var codewords = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                // Only 128..255 counts as extended; higher characters fall into the one-codeword
                // branch below.
                if (IsExtended(text[i]))
                {
                    // An extended character needs two codewords: the shift value 235, then the
                    // character minus 127. For example, 200 becomes 235, 73.
                    codewords.Append((char)235);
                    codewords.Append((char)(text[i] - 127));
                    i++;
                }
                else
                {
                    // Two adjacent digits pack into a single codeword, so a digit run of even
                    // length halves its size.
                    if (i + 1 < text.Length && IsDigits(text.Substring(i, 2)))
                    {
                        codewords.Append(PackDigits(text[i], text[i + 1]));
                        i += 2;
                    }
                    else
                    {
                        // Plain characters are stored as their value plus one, so 'A' (65) becomes
                        // 66.
                        codewords.Append((char)(text[i] + 1));
                        i++;
                    }
                }
            }

            return codewords;
        }

        /// <summary>
        /// Returns false for null or empty input, and otherwise true only when every character is
        /// in '0'..'9'.
        /// </summary>
        private static bool IsDigits(string text)
        {
            if (text == null || text.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] < '0' || text[i] > '9')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Emits the Base256 latch 231, then a length field and the raw characters, each randomized
        /// by its 1-based position in the output.
        /// </summary>
        private static StringBuilder EncodeBase256(string text, int sizeMode)
        {
            var codewords = new StringBuilder();
            codewords.Append((char)231);

            var data = new StringBuilder();
            // Placeholder for the length field, overwritten below once the size of the symbol is
            // known.
            data.Append('\x0');

            int i = 0;
            while (i < text.Length)
            {
                data.Append(text[i]);
                i++;
            }

            int dataLength = data.Length - 1;
            // This counts the latch, the placeholder and the data, so the symbol is chosen before
            // any second length byte is inserted.
            int totalLength = data.Length + codewords.Length;
            int symbolIndex = FindSymbolIndex(totalLength, sizeMode);

            if (symbolIndex < 0)
            {
                throw new BarcodeException("Version error.");
            }

            // The length field is written only when the symbol has spare capacity; if the data
            // exactly fills it, the placeholder stays 0.
            bool hasRemaining = SymbolTable.SymbolSizes[symbolIndex, 1] - totalLength > 0;

            if (hasRemaining)
            {
                // Up to 249 bytes the length fits in one byte; above that, two bytes are used. For
                // 300 bytes, the first is 300/250+249 = 250 and the second is 300%250 = 50.
                if (dataLength <= 249)
                {
                    data[0] = (char)dataLength;
                }
                else
                {
                    if (dataLength > 1555)
                    {
                        throw new BarcodeException("Text too long.");
                    }

                    data[0] = (char)(dataLength / 250 + 249);
                    data.Insert(1, new[] { (char)(dataLength % 250) });
                }
            }

            i = 0;
            while (i < data.Length)
            {
                // The position passed is where this codeword lands, counted from 1; the latch at
                // position 1 itself is never randomized.
                codewords.Append(RandomizeBase256(data[i], codewords.Length + 1));
                i++;
            }

            return codewords;
        }

        /// <summary>
        /// Adds a position-dependent value in 1..255 and wraps past 255. At position 2,
        /// (149*2)%255+1 = 44, so a value 5 becomes 49.
        /// </summary>
        private static char RandomizeBase256(char value, int position)
        {
            int pseudoRandom = (149 * position) % 255 + 1;
            int tmp = pseudoRandom + value;

            if (tmp <= 255)
            {
                return (char)tmp;
            }

            return (char)(tmp - 256);
        }

        /// <summary>
        /// Scans rows in table order and returns the first row whose capacity holds the given
        /// length and whose size group matches. Returns -1 when none fits.
        /// </summary>
        internal static int FindSymbolIndex(int length, int sizeMode)
        {
            for (int index = 0; index < SymbolTable.SymbolSizes.GetLength(0); index++)
            {
                if (length > SymbolTable.SymbolSizes[index, 1])
                {
                    continue;
                }

                // With the field value FirstSizeIndex, rows whose column 0 is 2 are skipped even
                // when they would fit.
                if (sizeMode == AutoSizeIndex || sizeMode == SymbolTable.SymbolSizes[index, 0])
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Computes error codewords over the whole builder.
        /// </summary>
        internal static char[] GenerateErrorCodewords(StringBuilder data, int errorCount)
        {
            return GenerateErrorCodewords(data, 0, data.Length, errorCount);
        }

        /// <summary>
        /// Divides the data polynomial by the generator for errorCount, using a shift register, and
        /// returns the remainder highest term first. Throws if errorCount has no generator.
        /// </summary>
        private static char[] GenerateErrorCodewords(StringBuilder data, int start, int length, int errorCount)
        {
            int polynomialIndex = -1;
            for (int i = 0; i < ErrorLengths.Length; i++)
            {
                if (ErrorLengths[i] == errorCount)
                {
                    polynomialIndex = i;
                    break;
                }
            }

            if (polynomialIndex < 0)
            {
                throw new BarcodeException("Block error.");
            }

            int[] polynomial = GeneratorPolynomials[polynomialIndex];
            // The register starts at zero; remainder[errorCount-1] holds the highest-order term.
            var remainder = new char[errorCount];
            for (int i = 0; i < errorCount; i++)
            {
                remainder[i] = '\x0';
            }

            for (int position = start; position < start + length; position++)
            {
                // Feedback combines the outgoing high term with the next data codeword, as in long
                // division by the generator.
                int feedback = remainder[errorCount - 1] ^ data[position];

                for (int k = errorCount - 1; k > 0; k--)
                {
                    if (feedback != 0 && polynomial[k] != 0)
                    {
                        // Shifts the register up one place while adding the feedback times
                        // coefficient k, multiplying by adding logs modulo 255. A zero factor
                        // skips the product, since zero has no log.
                        remainder[k] = (char)(remainder[k - 1] ^ AntiLogTable[(LogTable[feedback] + LogTable[polynomial[k]]) % 255]);
                    }
                    else
                    {
                        remainder[k] = remainder[k - 1];
                    }
                }

                if (feedback != 0 && polynomial[0] != 0)
                {
                    remainder[0] = (char)AntiLogTable[(LogTable[feedback] + LogTable[polynomial[0]]) % 255];
                }
                else
                {
                    remainder[0] = '\x0';
                }
            }

            // The register is read back in reverse, so the highest-order remainder term comes
            // first in the output.
            var result = new char[errorCount];
            for (int i = 0; i < errorCount; i++)
            {
                result[i] = remainder[errorCount - i - 1];
            }

            return result;
        }

        private static bool IsExtended(char value)
        {
            return value > 127 && value < 256;
        }

        /// <summary>
        /// Maps a digit pair to 130 plus its two-digit value. For example, '0','7' gives 137 and
        /// '9','9' gives 229. Throws if either character is not a digit.
        /// </summary>
        private static char PackDigits(char first, char second)
        {
            if (!IsDigit(first))
            {
                throw new BarcodeException("Encoding failed.");
            }

            if (!IsDigit(second))
            {
                throw new BarcodeException("Encoding failed.");
            }

            int i = (first - 48) * 10 + (second - 48);
            return (char)(i + 130);
        }

        private static bool IsDigit(char value)
        {
            if (value >= '0')
            {
                return value <= '9';
            }

            return false;
        }
    }

    /// <summary>
    /// Fixed at FirstSizeIndex, so only size group 1 symbols are ever selected.
    /// </summary>
    private readonly int sizeMode = FirstSizeIndex;
    /// <summary>
    /// dataWidth, dataHeight and sizeIndex are set at the end of PlaceModules and read by
    /// GetEnumerator.
    /// </summary>
    private int dataWidth;
    private int dataHeight;
    private int sizeIndex;
    /// <summary>
    /// The data module grid without finder or timing borders; it has dataHeight rows of dataWidth
    /// modules each.
    /// </summary>
    private ModuleRow[] moduleRows;
    private DataMatrixEncodingMode encodingMode;

    /// <summary>
    /// Everything is encoded here, so the instance can be enumerated as soon as it is constructed.
    /// </summary>
    public DataMatrixCodewordStream(BarcodeObject barcodeObject)
    {
        var barcode = new DataMatrixBarcode(barcodeObject);
        encodingMode = barcode.EncodingMode;
        Encode(barcode.Code);
    }

    /// <summary>
    /// Each step consumes the previous one's output: chosen mode, padded data codewords, then data
    /// plus error codewords, then the module grid.
    /// </summary>
    private void Encode(string text)
    {
        encodingMode = SelectEncodingMode(text, encodingMode);
        var stringBuilder = PadCodewords(text, sizeMode, encodingMode);
        // The padded length equals the capacity of the symbol chosen during padding, so the same
        // symbol index comes back here despite the variable's name.
        var length = CodewordEncoder.FindSymbolIndex(stringBuilder.Length, sizeMode);
        var stringBuilder2 = Interleave(stringBuilder, length);
        PlaceModules(stringBuilder2, length);
    }

    /// <summary>
    /// Draws the symbol region by region. Each region gets an alternating top line, a solid '1' on
    /// its left, an alternating right column, and a solid bottom line.
    /// </summary>
    public IEnumerator<char> GetEnumerator()
    {
        int rowStep = SymbolTable.SymbolSizes[sizeIndex, 4];
        int columnStep = SymbolTable.SymbolSizes[sizeIndex, 3];
        // Each horizontal region adds two border columns. For a 28-module data width split into 2
        // regions, lines are 28 + 2*2 = 32 characters.
        int width = dataWidth + (int)CodewordEncoder.ModeBlockCounts[SymbolTable.SymbolSizes[sizeIndex, 5]] * 2;

        for (int rowIndex = 0; rowIndex < dataHeight; rowIndex++)
        {
            // Emitted before the first data row of each region: an alternating line starting with
            // '1'.
            if (rowIndex % rowStep == 0)
            {
                for (int columnIndex = 0; columnIndex < width; columnIndex++)
                {
                    yield return columnIndex % 2 == 0 ? '1' : '0';
                }
                yield return '\n';
            }

            for (int moduleIndex = 0; moduleIndex < dataWidth; moduleIndex++)
            {
                // A solid '1' is added before the first data module of each region across the row.
                if (moduleIndex % columnStep == 0)
                {
                    yield return '1';
                }

                yield return moduleRows[rowIndex].Get(moduleIndex) ? '1' : '0';

                // After the last module of a region, the right border alternates down the rows,
                // '1' on even rows.
                if (moduleIndex % columnStep == columnStep - 1)
                {
                    yield return rowIndex % 2 == 0 ? '1' : '0';
                }
            }
            yield return '\n';

            // After the last data row of each region, a full solid line of '1' forms the bottom
            // border.
            if (rowIndex % rowStep == rowStep - 1)
            {
                for (int lineIndex = 0; lineIndex < width; lineIndex++)
                {
                    yield return '1';
                }
                yield return '\n';
            }
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// A requested Full mode is kept. Otherwise any character above 127 forces Full, and pure 7-bit
    /// text always uses ASCII, whatever mode was requested.
    /// </summary>
    private static DataMatrixEncodingMode SelectEncodingMode(string text, DataMatrixEncodingMode mode)
    {
        if (mode == DataMatrixEncodingMode.Full)
        {
            return mode;
        }

        for (int k = 0; k < text.Length; k++)
        {
            if (text[k] > 127)
            {
                return DataMatrixEncodingMode.Full;
            }
        }

        return DataMatrixEncodingMode.ASCII;
    }

    /// <summary>
    /// Encodes the text, then fills the smallest matching symbol up to its data capacity with pad
    /// codewords.
    /// </summary>
    private static StringBuilder PadCodewords(string text, int sizeMode, DataMatrixEncodingMode mode)
    {
        var codewords = CodewordEncoder.EncodeCodewords(text, mode, sizeMode);
        // If nothing fits, this returns -1 and the table access on the next line throws.
        var symbolIndex = CodewordEncoder.FindSymbolIndex(codewords.Length, sizeMode);
        var capacity = SymbolTable.SymbolSizes[symbolIndex, 1];

        // The first pad codeword is a plain 129, and every later pad is randomized by position.
        if (codewords.Length < capacity)
        {
            codewords.Append((char)129);
        }

        while (codewords.Length < capacity)
        {
            codewords.Append(RandomizePad((char)129, codewords.Length + 1));
        }

        return codewords;
    }

    /// <summary>
    /// Index 29 is the last row of the size table, the only one with 10 blocks and its own
    /// interleaving path.
    /// </summary>
    private static bool IsLargestSymbol(int symbolIndex)
    {
        return symbolIndex == 29;
    }

    /// <summary>
    /// Splits the data codewords into blocks by taking every blockCount-th codeword, computes error
    /// codewords per block, and lays them out interleaved after the data.
    /// </summary>
    private static StringBuilder Interleave(StringBuilder codewords, int symbolIndex)
    {
        // Capacity is data plus error codewords, which the multi-block path relies on below.
        var result = new StringBuilder(SymbolTable.SymbolSizes[symbolIndex, 1] + SymbolTable.SymbolSizes[symbolIndex, 2]);
        result.Append(codewords);
        var blockCount = GetBlockCount(symbolIndex);

        // With one block, the error codewords simply follow the data.
        if (blockCount == 1)
        {
            var errorCodewords = CodewordEncoder.GenerateErrorCodewords(codewords, SymbolTable.SymbolSizes[symbolIndex, 2]);
            result.Append(errorCodewords);
            return result;
        }

        // Fills the builder with '\0' up to its capacity so error slots can be written by index in
        // any order.
        result.Length = result.Capacity;
        var dataLengths = new int[blockCount];
        var errorLengths = new int[blockCount];

        for (var k = 0; k < blockCount; k++)
        {
            // Block numbers are passed from 1, which GetBlockDataLength uses to size the largest
            // symbol's blocks.
            dataLengths[k] = GetBlockDataLength(symbolIndex, k + 1);
            errorLengths[k] = SymbolTable.SymbolSizes[symbolIndex, 7];
        }

        var dataCount = SymbolTable.SymbolSizes[symbolIndex, 1];

        // The largest symbol builds each block with its errors, then interleaves them round-robin
        // into a new builder instead of writing into result.
        if (IsLargestSymbol(symbolIndex))
        {
            var blocks = new StringBuilder[blockCount];

            for (var k = 0; k < blockCount; k++)
            {
                var block = new StringBuilder(dataLengths[k]);
                // Block k takes codewords k, k+blockCount, k+2*blockCount and so on; this is the
                // reverse of the interleaving.
                for (var j = k; j < dataCount; j += blockCount)
                {
                    block.Append(codewords[j]);
                }

                block.Append(CodewordEncoder.GenerateErrorCodewords(block, errorLengths[k]));
                blocks[k] = block;
            }

            var interleaved = new StringBuilder();
            // Block 0 takes the most data codewords, so it is the longest; shorter blocks are
            // skipped once they run out.
            var longest = blocks[0].Length;

            for (var position = 0; position < longest; position++)
            {
                for (var k = 0; k < blockCount; k++)
                {
                    if (position < blocks[k].Length)
                    {
                        interleaved.Append(blocks[k][position]);
                    }
                }
            }

            return interleaved;
        }

        // The data codewords are already in interleaved order, so only the error codewords need to
        // be spread out.
        for (var k = 0; k < blockCount; k++)
        {
            var block = new StringBuilder(dataLengths[k]);
            for (var j = k; j < dataCount; j += blockCount)
            {
                block.Append(codewords[j]);
            }

            var errorCodewords = CodewordEncoder.GenerateErrorCodewords(block, errorLengths[k]);
            var position = 0;

            // The error codeword i of block k goes to dataCount + k + i*blockCount. With 2 blocks,
            // block 0 fills the even offsets and block 1 the odd ones.
            for (var j = k; j < errorLengths[k] * blockCount; j += blockCount)
            {
                result[dataCount + j] = errorCodewords[position++];
            }
        }

        return result;
    }

    /// <summary>
    /// Places each codeword's 8 bits into the grid along diagonal sweeps, using mask to record
    /// which modules are already taken. It also stores the grid size and symbol index for
    /// GetEnumerator.
    /// </summary>
    private void PlaceModules(StringBuilder codewords, int symbolIndex)
    {
        // For example, a row with region size 14 and key 4 gives 14*2 = 28 columns and 14*2 = 28
        // rows.
        int columnCount = SymbolTable.SymbolSizes[symbolIndex, 3] * (int)CodewordEncoder.ModeBlockCounts[SymbolTable.SymbolSizes[symbolIndex, 5]];
        int rowCount = SymbolTable.SymbolSizes[symbolIndex, 4] * (int)CodewordEncoder.ModeCodewordCounts[SymbolTable.SymbolSizes[symbolIndex, 5]];
        moduleRows = new ModuleRow[rowCount];
        var mask = new ModuleRow[rowCount];

        for (int k = 0; k < moduleRows.Length; k++)
        {
            moduleRows[k] = new ModuleRow(columnCount);
            mask[k] = new ModuleRow(columnCount);
        }

        // The placement walk starts at row 4, column 0, and index counts codewords in the order
        // they are placed.
        int index = 0;
        int row = 4;
        int column = 0;

        do
        {
            // The four corner cases place a codeword split across the grid edges; each fires only
            // for certain grid sizes, at a fixed point of the walk.
            if (row == rowCount && column == 0)
            {
                PlaceCodeword(new[,]
                    {
                        { rowCount - 1, 0 }, { rowCount - 1, 1 }, { rowCount - 1, 2 }, { 0, columnCount - 2 },
                        { 0, columnCount - 1 }, { 1, columnCount - 1 }, { 2, columnCount - 1 }, { 3, columnCount - 1 }
                    }, index++, rowCount, columnCount, moduleRows, mask, codewords);
            }

            if (row == rowCount - 2 && column == 0 && columnCount % 4 != 0)
            {
                PlaceCodeword(new[,]
                    {
                        { rowCount - 3, 0 }, { rowCount - 2, 0 }, { rowCount - 1, 0 }, { 0, columnCount - 4 },
                        { 0, columnCount - 3 }, { 0, columnCount - 2 }, { 0, columnCount - 1 }, { 1, columnCount - 1 }
                    }, index++, rowCount, columnCount, moduleRows, mask, codewords);
            }

            if (row == rowCount - 2 && column == 0 && columnCount % 8 == 4)
            {
                PlaceCodeword(new[,]
                    {
                        { rowCount - 3, 0 }, { rowCount - 2, 0 }, { rowCount - 1, 0 }, { 0, columnCount - 2 },
                        { 0, columnCount - 1 }, { 1, columnCount - 1 }, { 2, columnCount - 1 }, { 3, columnCount - 1 }
                    }, index++, rowCount, columnCount, moduleRows, mask, codewords);
            }

            if (row == rowCount + 4 && column == 2 && columnCount % 8 == 0)
            {
                PlaceCodeword(new[,]
                    {
                        { rowCount - 1, 0 }, { rowCount - 1, columnCount - 1 }, { 0, columnCount - 3 }, { 0, columnCount - 2 },
                        { 0, columnCount - 1 }, { 1, columnCount - 3 }, { 1, columnCount - 2 }, { 1, columnCount - 1 }
                    }, index++, rowCount, columnCount, moduleRows, mask, codewords);
            }

            // Sweeps up and to the right, placing a codeword at every free reference point that is
            // inside the grid.
            do
            {
                if (row < rowCount && column >= 0 && !mask[row].Get(column))
                {
                    PlaceStandardShape(row, column, index++, rowCount, columnCount, moduleRows, mask, codewords);
                }

                row -= 2;
                column += 2;
            }
            while (row >= 0 && column < columnCount);

            // Steps from the end of the upward sweep to the start of the downward one.
            row += 1;
            column += 3;

            // Sweeps down and to the left along the next diagonal, again skipping taken modules.
            do
            {
                if (row >= 0 && column < columnCount && !mask[row].Get(column))
                {
                    PlaceStandardShape(row, column, index++, rowCount, columnCount, moduleRows, mask, codewords);
                }

                row += 2;
                column -= 2;
            }
            while (row < rowCount && column >= 0);

            // Moves to the next diagonal pair; the walk ends once both row and column have passed
            // the grid.
            row += 3;
            column += 1;
        }
        while (row < rowCount || column < columnCount);

        // If the walk left the bottom-right corner empty, that corner and the module diagonally
        // inside it are both set to 1.
        if (!mask[rowCount - 1].Get(columnCount - 1))
        {
            SetModule(columnCount - 1, rowCount - 1, true, moduleRows, mask);
            SetModule(columnCount - 2, rowCount - 2, true, moduleRows, mask);
        }

        dataWidth = columnCount;
        dataHeight = rowCount;
        sizeIndex = symbolIndex;
    }

    /// <summary>
    /// Places a codeword in the standard 8-module shape whose bottom-right module is (row, column);
    /// bit 1 goes at (row-2, column-2) and bit 8 at (row, column).
    /// </summary>
    private static void PlaceStandardShape(int row, int column, int index, int rowCount, int columnCount, ModuleRow[] modules, ModuleRow[] mask, StringBuilder codewords)
    {
        PlaceCodeword(new[,]
            {
                { row - 2, column - 2 }, { row - 2, column - 1 }, { row - 1, column - 2 }, { row - 1, column - 1 },
                { row - 1, column }, { row, column - 2 }, { row, column - 1 }, { row, column }
            }, index, rowCount, columnCount, modules, mask, codewords);
    }

    /// <summary>
    /// Writes the 8 bits of one codeword, most significant first, at the 8 given row/column pairs.
    /// </summary>
    private static void PlaceCodeword(int[,] positions, int index, int rowCount, int columnCount, ModuleRow[] modules, ModuleRow[] mask, StringBuilder codewords)
    {
        for (int bit = 0; bit < 8; bit++)
        {
            PlaceModule(positions[bit, 0], positions[bit, 1], index, bit + 1, rowCount, columnCount, modules, mask, codewords);
        }
    }

    /// <summary>
    /// Places one bit of a codeword at a module, wrapping a position off the top or left edge to
    /// the opposite side.
    /// </summary>
    private static void PlaceModule(int row, int column, int index, int bit, int rowCount, int columnCount, ModuleRow[] modules, ModuleRow[] mask, StringBuilder codewords)
    {
        // A row above the grid wraps to the bottom and shifts the column. With 28 rows, (28+4)%8 =
        // 0, so the column moves right by 4.
        if (row < 0)
        {
            row += rowCount;
            column += 4 - (rowCount + 4) % 8;
        }

        if (column < 0)
        {
            column += columnCount;
            row += 4 - (columnCount + 4) % 8;
        }

        // Bit 1 is the most significant bit: the mask is 1 << 7 = 128 for bit 1 and 1 for bit 8.
        int value = codewords[index];
        value &= 1 << (8 - bit);
        SetModule(column, row, value != 0, modules, mask);
    }

    /// <summary>
    /// Takes the column before the row, and marks the module as used in mask whatever value is
    /// written.
    /// </summary>
    private static void SetModule(int column, int row, bool value, ModuleRow[] modules, ModuleRow[] mask)
    {
        modules[row].Set(column, value);
        mask[row].Set(column, true);
    }

    /// <summary>
    /// Below index 29, every block has the table's per-block data length. In the largest symbol,
    /// blocks 1 to 8 hold 156 codewords and the rest 155.
    /// </summary>
    private static int GetBlockDataLength(int symbolIndex, int blockNumber)
    {
        if (symbolIndex < 29)
        {
            return SymbolTable.SymbolSizes[symbolIndex, 6];
        }

        if (blockNumber <= 8)
        {
            return 156;
        }

        return 155;
    }

    /// <summary>
    /// Block count is capacity divided by block data length. For the row with capacity 204 and
    /// blocks of 102, that gives 2 blocks of 42 error codewords each.
    /// </summary>
    private static int GetBlockCount(int symbolIndex)
    {
        if (symbolIndex >= 29)
        {
            return 10;
        }

        return SymbolTable.SymbolSizes[symbolIndex, 1] / SymbolTable.SymbolSizes[symbolIndex, 6];
    }

    /// <summary>
    /// Adds a position-dependent value in 1..253 and wraps past 254. At position 4, 149*4%253+1 =
    /// 91, so the pad 129 becomes 220.
    /// </summary>
    private static char RandomizePad(char value, int position)
    {
        int pseudoRandom = 149 * position % 253 + 1;
        int tmp = value + pseudoRandom;

        if (tmp <= 254)
        {
            return (char)tmp;
        }

        return (char)(tmp - 254);
    }
}

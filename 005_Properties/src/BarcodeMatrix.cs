/*
 * Turns a barcode's text into a Data Matrix module grid and renders it as a stream of '0', '1' and
 * newline characters. The constructor runs a fixed pipeline. It chooses ASCII or Base256 mode,
 * encodes the text and pads it to the capacity of the first fitting row of the size table. It then
 * appends Reed-Solomon error codewords, interleaved across blocks for larger sizes, and places the
 * codeword bits diagonally into a BitRow grid. PlaceModules stores width, height and the size
 * index, and the enumerator later reads them to draw borders around each region.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

internal class BarcodeMatrix : IEnumerable<char> {
    /// <summary>
    /// Starts as the mode supplied by the SensitivityField and is replaced by ChooseMode in Encode,
    /// so it ends as either Ascii or Base256.
    /// </summary>
    private DataMatrixEncodingMode encodingMode;
    /// <summary>
    /// Width and height of the data area without region borders, plus the chosen table row; all
    /// three are written at the end of PlaceModules and read by GetEnumerator.
    /// </summary>
    private int width;
    private int height;
    private int sizeIndex;
    /// <summary>
    /// One BitRow per data-area row, read as matrix[row].Get(column); true renders as '1'.
    /// </summary>
    private BitRow[] matrix;
    /// <summary>
    /// Compared with column 0 of the size table by FindSizeIndex; because it is fixed at
    /// DefaultMode, size searches here consider only rows whose column 0 is 1.
    /// </summary>
    private readonly int shape = DefaultMode;
    /// <summary>
    /// All encoding happens here, so text that fits no size raises BarcodeException from the
    /// constructor, and a finished instance is ready to enumerate.
    /// </summary>
    public BarcodeMatrix(Barcode barcode) {
        SensitivityField field = new SensitivityField(barcode);
        encodingMode = field.GetMode();
        this.Encode(field.GetText());
    }
    /// <summary>
    /// The order matters: the mode must be settled before encoding, the padded length fixes the
    /// size index, error correction needs that index for its block layout, and placement needs the
    /// full codeword string.
    /// </summary>
    private void Encode(string text) {
        encodingMode = ChooseMode(text, encodingMode);
        StringBuilder data = EncodeData(text, this.shape, encodingMode);
        // The padded data is exactly the capacity of the row EncodeData chose, and shape-1
        // capacities rise row by row, so this search lands on that same row.
        int index = CodewordEncoder.FindSizeIndex(data.Length, this.shape);
        StringBuilder codewords = AppendErrorCorrection(data, index);
        this.PlaceModules(codewords, index);
    }
    /// <summary>
    /// Each band of regionRows rows opens with an alternating line and closes with a solid line of
    /// '1'. Each data row gets a '1' before every region and, after it, '1' on even rows and '0' on
    /// odd ones. The output has height + 2 × (height / regionRows) lines, each ending in '\n'.
    /// </summary>
    public IEnumerator<char> GetEnumerator() {
        int regionRows = SymbolSizeTable.SymbolSizes[sizeIndex, 4];
        int regionColumns = SymbolSizeTable.SymbolSizes[sizeIndex, 3];
        // Adds two border columns per horizontal region, the count looked up in ExtendedCapacities
        // by column 5. Example: a 28-wide area whose column 5 is 2 has 2 regions, giving 28 + 4 =
        // 32 characters per line.
        int fullWidth = width + (int)CodewordEncoder.ExtendedCapacities[SymbolSizeTable.SymbolSizes[sizeIndex, 5]] * 2;
        for (int row = 0; row < height; row++) {
            if (row % regionRows == 0) {
                for (int k = 0; k < fullWidth; k++) {
                    yield return k % 2 == 0 ? '1' : '0';
                }
                yield return '\n';
            }
            for (int column = 0; column < width; column++) {
                // The modulo makes column checks relative to the region: a solid '1' opens each
                // region, and after its last column comes the row-parity module.
                if (column % regionColumns == 0) {
                    yield return '1';
                }
                yield return matrix[row].Get(column) ? '1' : '0';
                if (column % regionColumns == regionColumns - 1) {
                    yield return row % 2 == 0 ? '1' : '0';
                }
            }
            yield return '\n';
            if (row % regionRows == regionRows - 1) {
                for (int k = 0; k < fullWidth; k++) {
                    yield return '1';
                }
                yield return '\n';
            }
        }
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// A requested Base256 mode is kept. Otherwise Base256 is chosen as soon as one character is
    /// above 127, and Ascii is chosen when every character, or none for empty text, is at most 127.
    /// </summary>
    private static DataMatrixEncodingMode ChooseMode(string text, DataMatrixEncodingMode mode) {
        if (mode == DataMatrixEncodingMode.Base256) {
            return mode;
        }
        foreach (char ch in text) {
            if (ch > 127) {
                return DataMatrixEncodingMode.Base256;
            }
        }
        return DataMatrixEncodingMode.Ascii;
    }
    /// <summary>
    /// Encodes in the chosen mode, finds the first row whose data capacity (column 1) holds the
    /// result, and pads up to that capacity. Example: 3 codewords in the capacity-5 row get 129 at
    /// position 4, then Randomize253 at position 5: 149 × 5 % 253 = 239, plus 1 is 240, and 129 +
    /// 240 = 369 wraps to 115.
    /// </summary>
    private static StringBuilder EncodeData(string text, int shape, DataMatrixEncodingMode mode) {
        StringBuilder codewords = CodewordEncoder.EncodeWithMode(text, mode, shape);
        int index = CodewordEncoder.FindSizeIndex(codewords.Length, shape);
        // A negative index means no row of this shape can hold the encoded text.
        if (index < 0) {
            throw new BarcodeException("Text too long.");
        }
        int capacity = SymbolSizeTable.SymbolSizes[index, 1];
        if (codewords.Length < capacity) {
            codewords.Append('\u0081');
        }
        // Each further pad is shifted by its 1-based position, so successive pads differ.
        while (codewords.Length < capacity) {
            codewords.Append(Randomize253('\u0081', codewords.Length + 1));
        }
        return codewords;
    }
    /// <summary>
    /// Index 29 is the last table row; its column 6 holds -1, so GetBlockDataLength and
    /// GetBlockCount hard-code its block layout.
    /// </summary>
    private static bool IsLargestSize(int index) {
        return index == 29;
    }
    /// <summary>
    /// Returns data followed by error codewords; column 2 is the total error count. Multi-block
    /// sizes split the data round-robin into blocks, each with column-7 error codewords written
    /// back in the same round-robin order. Example: row 20 has 204 / 102 = 2 blocks, so block 0
    /// takes data[0], data[2], ... and its 42 error codewords go to result[204], result[206], ...
    /// </summary>
    private static StringBuilder AppendErrorCorrection(StringBuilder data, int index) {
        StringBuilder result = new StringBuilder(SymbolSizeTable.SymbolSizes[index, 1] + SymbolSizeTable.SymbolSizes[index, 2]);
        result.Append(data.ToString());
        int blockCount = GetBlockCount(index);
        if (blockCount == 1) {
            char[] errorCodewords = CodewordEncoder.ComputeErrorCodewords(data, SymbolSizeTable.SymbolSizes[index, 2]);
            result.Append(errorCodewords);
        } else {
            // Pads the builder with '\0' up to its allocated size so interleaved error codewords
            // can be stored by index instead of appended.
            result.Length = result.Capacity;
            int[] dataLengths = new int[blockCount];
            int[] errorLengths = new int[blockCount];
            // dataLengths only sizes the block builders; the gather loops below stop at the data
            // capacity instead.
            for (int block = 0; block < blockCount; block++) {
                dataLengths[block] = GetBlockDataLength(index, block + 1);
                errorLengths[block] = SymbolSizeTable.SymbolSizes[index, 7];
            }
            if (!IsLargestSize(index)) {
                for (int block = 0; block < blockCount; block++) {
                    StringBuilder blockData = new StringBuilder(dataLengths[block]);
                    int position = block;
                    while (position < SymbolSizeTable.SymbolSizes[index, 1]) {
                        blockData.Append(data[position]);
                        position += blockCount;
                    }
                    char[] errorCodewords = CodewordEncoder.ComputeErrorCodewords(blockData, errorLengths[block]);
                    int next = 0;
                    // target steps by blockCount up to errorLength × blockCount, so block b fills
                    // slots b, b + blockCount, ... of the error region after the data.
                    for (int target = block; target < errorLengths[block] * blockCount; target += blockCount) {
                        result[SymbolSizeTable.SymbolSizes[index, 1] + target] = errorCodewords[next++];
                    }
                }
            } else {
                // The largest size has 10 blocks of unequal data length (eight of 156, two of 155,
                // totalling 1558). Here each block carries its own data plus 62 error codewords,
                // and whole blocks are interleaved position by position.
                ArrayList blockList = new ArrayList();
                for (int block = 0; block < blockCount; block++) {
                    StringBuilder blockData = new StringBuilder(dataLengths[block]);
                    int position = block;
                    while (position < SymbolSizeTable.SymbolSizes[index, 1]) {
                        blockData.Append(data[position]);
                        position += blockCount;
                    }
                    char[] errorCodewords = CodewordEncoder.ComputeErrorCodewords(blockData, errorLengths[block]);
                    blockData.Append(errorCodewords);
                    blockList.Add(blockData);
                }
                StringBuilder interleaved = new StringBuilder();
                StringBuilder[] blocks = new StringBuilder[blockList.Count];
                for (int k = 0; k < blocks.Length; k++) {
                    blocks[k] = (StringBuilder)blockList[k];
                }
                // Runs to the length of block 0, the longest, and skips exhausted blocks, so
                // blocks 8 and 9 add nothing at the last position.
                for (int length = blocks[0].Length, position = 0; position < length; position++) {
                    for (int block = 0; block < blockCount; block++) {
                        if (position < blocks[block].Length) {
                            interleaved.Append(blocks[block][position]);
                        }
                    }
                }
                return interleaved;
            }
        }
        return result;
    }
    /// <summary>
    /// Places bits by the Data Matrix diagonal walk. The cursor sweeps alternately up-right and
    /// down-left, and each unused anchor receives one codeword in a fixed pattern. Four corner
    /// patterns fire at specific cursor positions. The used grid marks placed cells so sweeps skip
    /// them, and codeword advances once per placed pattern.
    /// </summary>
    private void PlaceModules(StringBuilder codewords, int index) {
        // Region size times region count across (ExtendedCapacities) and down (CompactCapacities),
        // both keyed by column 5. Example: row 20 has 24 × 24 regions and column 5 of 4, giving a
        // 48 × 48 area.
        int columns = SymbolSizeTable.SymbolSizes[index, 3] * (int)CodewordEncoder.ExtendedCapacities[SymbolSizeTable.SymbolSizes[index, 5]];
        int rows = SymbolSizeTable.SymbolSizes[index, 4] * (int)CodewordEncoder.CompactCapacities[SymbolSizeTable.SymbolSizes[index, 5]];
        this.matrix = new BitRow[rows];
        BitRow[] used = new BitRow[rows];
        for (int k = 0; k < this.matrix.Length; k++) {
            this.matrix[k] = new BitRow(columns);
            used[k] = new BitRow(columns);
        }
        int codeword = 0;
        int row = 4;
        int column = 0;
        do {
            // Each corner case needs both a cursor position and a column-count condition; its
            // eight bits go to fixed cells at the bottom-left and top-right corners.
            if (row == rows && column == 0) {
                PlaceBit(rows - 1, 0, codeword, 1, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 1, 1, codeword, 2, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 1, 2, codeword, 3, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 2, codeword, 4, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 1, codeword, 5, rows, columns, this.matrix, used, codewords);
                PlaceBit(1, columns - 1, codeword, 6, rows, columns, this.matrix, used, codewords);
                PlaceBit(2, columns - 1, codeword, 7, rows, columns, this.matrix, used, codewords);
                PlaceBit(3, columns - 1, codeword, 8, rows, columns, this.matrix, used, codewords);
                codeword++;
            }
            if (row == rows - 2 && column == 0 && columns % 4 != 0) {
                PlaceBit(rows - 3, 0, codeword, 1, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 2, 0, codeword, 2, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 1, 0, codeword, 3, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 4, codeword, 4, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 3, codeword, 5, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 2, codeword, 6, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 1, codeword, 7, rows, columns, this.matrix, used, codewords);
                PlaceBit(1, columns - 1, codeword, 8, rows, columns, this.matrix, used, codewords);
                codeword++;
            }
            if (row == rows - 2 && column == 0 && columns % 8 == 4) {
                PlaceBit(rows - 3, 0, codeword, 1, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 2, 0, codeword, 2, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 1, 0, codeword, 3, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 2, codeword, 4, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 1, codeword, 5, rows, columns, this.matrix, used, codewords);
                PlaceBit(1, columns - 1, codeword, 6, rows, columns, this.matrix, used, codewords);
                PlaceBit(2, columns - 1, codeword, 7, rows, columns, this.matrix, used, codewords);
                PlaceBit(3, columns - 1, codeword, 8, rows, columns, this.matrix, used, codewords);
                codeword++;
            }
            if (row == rows + 4 && column == 2 && columns % 8 == 0) {
                PlaceBit(rows - 1, 0, codeword, 1, rows, columns, this.matrix, used, codewords);
                PlaceBit(rows - 1, columns - 1, codeword, 2, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 3, codeword, 3, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 2, codeword, 4, rows, columns, this.matrix, used, codewords);
                PlaceBit(0, columns - 1, codeword, 5, rows, columns, this.matrix, used, codewords);
                PlaceBit(1, columns - 3, codeword, 6, rows, columns, this.matrix, used, codewords);
                PlaceBit(1, columns - 2, codeword, 7, rows, columns, this.matrix, used, codewords);
                PlaceBit(1, columns - 1, codeword, 8, rows, columns, this.matrix, used, codewords);
                codeword++;
            }
            // An anchor at (row, column) takes the 3×3 block ending there, minus its top-right
            // cell. Anchors off the grid or already used are skipped, but the cursor still moves.
            do {
                if (row < rows && column >= 0 && !used[row].Get(column)) {
                    PlaceBit(row - 2, column - 2, codeword, 1, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 2, column - 1, codeword, 2, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 1, column - 2, codeword, 3, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 1, column - 1, codeword, 4, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 1, column, codeword, 5, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row, column - 2, codeword, 6, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row, column - 1, codeword, 7, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row, column, codeword, 8, rows, columns, this.matrix, used, codewords);
                    codeword++;
                }
                row -= 2;
                column += 2;
            } while (row >= 0 && column < columns);
            // Steps from the end of one diagonal to the start of the next, opposite one.
            row++;
            column += 3;
            do {
                if (row >= 0 && column < columns && !used[row].Get(column)) {
                    PlaceBit(row - 2, column - 2, codeword, 1, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 2, column - 1, codeword, 2, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 1, column - 2, codeword, 3, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 1, column - 1, codeword, 4, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row - 1, column, codeword, 5, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row, column - 2, codeword, 6, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row, column - 1, codeword, 7, rows, columns, this.matrix, used, codewords);
                    PlaceBit(row, column, codeword, 8, rows, columns, this.matrix, used, codewords);
                    codeword++;
                }
                row += 2;
                column -= 2;
            } while (row < rows && column >= 0);
            row += 3;
            column++;
        } while (row < rows || column < columns);
        // If the walk left the bottom-right cell unfilled, it and the cell diagonally up-left of
        // it are set to true.
        if (!used[rows - 1].Get(columns - 1)) {
            SetModule(columns - 1, rows - 1, true, this.matrix, used);
            SetModule(columns - 2, rows - 2, true, this.matrix, used);
        }
        // Stored last and as the data-area size; GetEnumerator adds the region borders itself.
        this.width = columns;
        this.height = rows;
        this.sizeIndex = index;
    }
    /// <summary>
    /// Writes one bit of codewords[codeword] at (row, column), first wrapping coordinates that
    /// patterns push past the top or left edge.
    /// </summary>
    private static void PlaceBit(int row, int column, int codeword, int bit, int rows, int columns, BitRow[] modules, BitRow[] used, StringBuilder codewords) {
        // Example with 10 rows and a negative row: row gains 10 and column shifts by 4 − (14 % 8)
        // = −2.
        if (row < 0) {
            row += rows;
            column += 4 - (rows + 4) % 8;
        }
        if (column < 0) {
            column += columns;
            row += 4 - (columns + 4) % 8;
        }
        int value = codewords[codeword];
        // Shift binds more loosely than subtraction, so the mask is 1 << (8 − bit): bit 1 is the
        // most significant (128) and bit 8 the least (1).
        value &= 1 << 8 - bit;
        SetModule(column, row, value != 0, modules, used);
    }
    /// <summary>
    /// Takes column before row, unlike PlaceBit; every write also marks the cell in used.
    /// </summary>
    private static void SetModule(int column, int row, bool value, BitRow[] modules, BitRow[] used) {
        modules[row].Set(column, value);
        used[row].Set(column, true);
    }
    /// <summary>
    /// blockNumber is 1-based: at index 29, blocks 1–8 hold 156 data codewords and blocks 9–10 hold
    /// 155.
    /// </summary>
    private static int GetBlockDataLength(int index, int blockNumber) {
        if (index < 29) {
            return SymbolSizeTable.SymbolSizes[index, 6];
        }
        if (blockNumber > 8) {
            return 155;
        }
        return 156;
    }
    /// <summary>
    /// Example: row 27 holds 1050 data codewords at 175 per block, giving 6 blocks, and 6 × 68
    /// error codewords match its column 2 of 408.
    /// </summary>
    private static int GetBlockCount(int index) {
        if (index < 29) {
            return SymbolSizeTable.SymbolSizes[index, 1] / SymbolSizeTable.SymbolSizes[index, 6];
        }
        return 10;
    }
    /// <summary>
    /// Adds a position-dependent value in 1..253 and subtracts 254 when the sum exceeds 254.
    /// </summary>
    private static char Randomize253(char value, int position) {
        int pseudoRandom = 149 * position % 253 + 1;
        int result = value + pseudoRandom;
        if (result <= 254) {
            return (char)result;
        }
        return (char)(result - 254);
    }
    /// <summary>
    /// Shape selectors compared with column 0 of the size table; WildcardMode makes FindSizeIndex
    /// accept any row.
    /// </summary>
    internal static readonly int WildcardMode = 0;
    internal static readonly int DefaultMode = 1;
    internal static readonly int FallbackMode = 2;
    /// <summary>
    /// The columns are used as follows: 0 shape tag, 1 data capacity, 2 total error codewords, 3
    /// and 4 region columns and rows, 5 key into the region-count tables, 6 data codewords per
    /// block, 7 error codewords per block.
    /// </summary>
    private class SymbolSizeTable {
        internal static int[,] SymbolSizes = new int[,]{{1, 3, 5, 8, 8, 1, 3, 5}, {1, 5, 7, 10, 10, 1, 5, 7}, {2, 5, 7, 16, 6, 1, 5, 7}, {1, 8, 10, 12, 12, 1, 8, 10}, {2, 10, 11, 14, 6, 2, 10, 11}, {1, 12, 12, 14, 14, 1, 12, 12}, {2, 16, 14, 24, 10, 1, 16, 14}, {1, 18, 14, 16, 16, 1, 18, 14}, {1, 22, 18, 18, 18, 1, 22, 18}, {2, 22, 18, 16, 10, 2, 22, 18}, {1, 30, 20, 20, 20, 1, 30, 20}, {2, 32, 24, 16, 14, 2, 32, 24}, {1, 36, 24, 22, 22, 1, 36, 24}, {1, 44, 28, 24, 24, 1, 44, 28}, {2, 49, 28, 22, 14, 2, 49, 28}, {1, 62, 36, 14, 14, 4, 62, 36}, {1, 86, 42, 16, 16, 4, 86, 42}, {1, 114, 48, 18, 18, 4, 114, 48}, {1, 144, 56, 20, 20, 4, 144, 56}, {1, 174, 68, 22, 22, 4, 174, 68}, {1, 204, 84, 24, 24, 4, 102, 42}, {1, 280, 112, 14, 14, 16, 140, 56}, {1, 368, 144, 16, 16, 16, 92, 36}, {1, 456, 192, 18, 18, 16, 114, 48}, {1, 576, 224, 20, 20, 16, 144, 56}, {1, 696, 272, 22, 22, 16, 174, 68}, {1, 816, 336, 24, 24, 16, 136, 56}, {1, 1050, 408, 18, 18, 36, 175, 68}, {1, 1304, 496, 20, 20, 36, 163, 62}, {1, 1558, 620, 22, 22, 36, -1, 62}};
    }
    private class CodewordEncoder {
        internal static readonly int[] GfLogTable;
        internal static readonly int[] GfExpTable;
        internal static readonly Hashtable CompactCapacities;
        internal static readonly Hashtable ExtendedCapacities;
        private static readonly int[] BlockSizes;
        private static readonly int[][] Generators;
        static CodewordEncoder() {
            CompactCapacities = new Hashtable();
            ExtendedCapacities = new Hashtable();
            // Error counts that have a generator; a count's position here selects the Generators
            // entry that ComputeErrorCodewords uses.
            BlockSizes = new int[]{5, 7, 10, 11, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 62, 68};
            int value, power;
            int[][] generators = new int[16][];
            generators[0] = new int[]{228, 48, 15, 111, 62};
            generators[1] = new int[]{23, 68, 144, 134, 240, 92, 254};
            generators[2] = new int[]{28, 24, 185, 166, 223, 248, 116, 255, 110, 61};
            generators[3] = new int[]{175, 138, 205, 12, 194, 168, 39, 245, 60, 97, 120};
            generators[4] = new int[]{41, 153, 158, 91, 61, 42, 142, 213, 97, 178, 100, 242};
            generators[5] = new int[]{156, 97, 192, 252, 95, 9, 157, 119, 138, 45, 18, 186, 83, 185};
            generators[6] = new int[]{83, 195, 100, 39, 188, 75, 66, 61, 241, 213, 109, 129, 94, 254, 225, 48, 90, 188};
            generators[7] = new int[]{15, 195, 244, 9, 233, 71, 168, 2, 188, 160, 153, 145, 253, 79, 108, 82, 27, 174, 186, 172};
            generators[8] = new int[]{52, 190, 88, 205, 109, 39, 176, 21, 155, 197, 251, 223, 155, 21, 5, 172, 254, 124, 12, 181, 184, 96, 50, 193};
            generators[9] = new int[]{211, 231, 43, 97, 71, 96, 103, 174, 37, 151, 170, 53, 75, 34, 249, 121, 17, 138, 110, 213, 141, 136, 120, 151, 233, 168, 93, 255};
            generators[10] = new int[]{245, 127, 242, 218, 130, 250, 162, 181, 102, 120, 84, 179, 220, 251, 80, 182, 229, 18, 2, 4, 68, 33, 101, 137, 95, 119, 115, 44, 175, 184, 59, 25, 225, 98, 81, 112};
            generators[11] = new int[]{77, 193, 137, 31, 19, 38, 22, 153, 247, 105, 122, 2, 245, 133, 242, 8, 175, 95, 100, 9, 167, 105, 214, 111, 57, 121, 21, 1, 253, 57, 54, 101, 248, 202, 69, 50, 150, 177, 226, 5, 9, 5};
            generators[12] = new int[]{245, 132, 172, 223, 96, 32, 117, 22, 238, 133, 238, 231, 205, 188, 237, 87, 191, 106, 16, 147, 118, 23, 37, 90, 170, 205, 131, 88, 120, 100, 66, 138, 186, 240, 82, 44, 176, 87, 187, 147, 160, 175, 69, 213, 92, 253, 225, 19};
            generators[13] = new int[]{175, 9, 223, 238, 12, 17, 220, 208, 100, 29, 175, 170, 230, 192, 215, 235, 150, 159, 36, 223, 38, 200, 132, 54, 228, 146, 218, 234, 117, 203, 29, 232, 144, 238, 22, 150, 201, 117, 62, 207, 164, 13, 137, 245, 127, 67, 247, 28, 155, 43, 203, 107, 233, 53, 143, 46};
            generators[14] = new int[]{242, 93, 169, 50, 144, 210, 39, 118, 202, 188, 201, 189, 143, 108, 196, 37, 185, 112, 134, 230, 245, 63, 197, 190, 250, 106, 185, 221, 175, 64, 114, 71, 161, 44, 147, 6, 27, 218, 51, 63, 87, 10, 40, 130, 188, 17, 163, 31, 176, 170, 4, 107, 232, 7, 94, 166, 224, 124, 86, 47, 11, 204};
            generators[15] = new int[]{220, 228, 173, 89, 251, 149, 159, 56, 89, 33, 147, 244, 154, 36, 73, 127, 213, 136, 248, 180, 234, 197, 158, 177, 68, 122, 93, 213, 15, 160, 227, 236, 66, 139, 153, 185, 202, 167, 179, 25, 220, 232, 96, 210, 231, 136, 223, 239, 181, 241, 59, 52, 172, 25, 49, 232, 211, 189, 64, 54, 108, 153, 132, 63, 96, 103, 82, 186};
            Generators = generators;
            // Exp and log tables for a 256-element field: value doubles each step, and once it
            // reaches 256, XOR with 301 clears bit 8. Products are then computed as exp[(log a +
            // log b) % 255].
            GfLogTable = new int[256];
            GfExpTable = new int[255];
            value = 1;
            for (power = 0; power < 255; power++) {
                GfExpTable[power] = value;
                GfLogTable[value] = power;
                value <<= 1;
                if (value >= 256) {
                    value ^= 301;
                }
            }
            // Keyed by column 5: CompactCapacities gives regions down and ExtendedCapacities
            // regions across; for example, key 2 gives 1 down and 2 across.
            CompactCapacities.Add(1, 1);
            CompactCapacities.Add(2, 1);
            CompactCapacities.Add(4, 2);
            CompactCapacities.Add(16, 4);
            CompactCapacities.Add(36, 6);
            ExtendedCapacities.Add(1, 1);
            ExtendedCapacities.Add(2, 2);
            ExtendedCapacities.Add(4, 2);
            ExtendedCapacities.Add(16, 4);
            ExtendedCapacities.Add(36, 6);
        }
        internal static StringBuilder EncodeWithMode(string text, DataMatrixEncodingMode mode, int shape) {
            if (mode == DataMatrixEncodingMode.Ascii) {
                return EncodeAscii(text);
            }
            return EncodeBase256(text, shape);
        }
        /// <summary>
        /// Example: "42A" becomes 42 + 130 = 172 for the digit pair, then 'A' (65) + 1 = 66.
        /// </summary>
        private static StringBuilder EncodeAscii(string text) {
            StringBuilder result = new StringBuilder();
            int index = 0;
            while (index < text.Length) {
                // A pair is taken only when both characters are digits, so a lone trailing digit
                // falls through to the single-character branch.
                if (index + 1 < text.Length && IsNumeric(text.Substring(index, 2))) {
                    result.Append(EncodeDigitPair(text[index], text[index + 1]));
                    index += 2;
                } else if (IsExtended(text[index])) {
                    result.Append('ë');
                    result.Append((char)(text[index] - 127));
                    index++;
                } else {
                    result.Append((char)(text[index] + 1));
                    index++;
                }
            }
            return result;
        }
        private static bool IsNumeric(string text) {
            if (text == null || text.Length == 0) {
                return false;
            }
            for (int index = 0; index < text.Length; index++) {
                if (text[index] > '9' || text[index] < '0') {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Emits an unrandomized latch codeword, then a length field and the raw characters, each
        /// randomized by its 1-based position in the output.
        /// </summary>
        private static StringBuilder EncodeBase256(string text, int shape) {
            StringBuilder result = new StringBuilder();
            result.Append('ç');
            StringBuilder field = new StringBuilder();
            field.Append('\0');
            for (int index = 0; index < text.Length; index++) {
                field.Append(text[index]);
            }
            int dataLength = field.Length - 1;
            int totalLength = field.Length + result.Length;
            int sizeIndex = FindSizeIndex(totalLength, shape);
            if (sizeIndex < 0) {
                throw new BarcodeException("Version error.");
            }
            // The length is written only when the chosen row has spare room; if latch, placeholder
            // and text fill it exactly, the placeholder stays 0. Lengths up to 249 take one
            // codeword and 250..1555 take two, e.g. 300 becomes 250 then 50; EncodeData later
            // re-searches the size with the grown length.
            bool hasRoom = SymbolSizeTable.SymbolSizes[sizeIndex, 1] - totalLength > 0;
            if (hasRoom) {
                if (dataLength <= 249) {
                    field[0] = (char)dataLength;
                } else if (dataLength > 249 && dataLength <= 1555) {
                    field[0] = (char)(dataLength / 250 + 249);
                    field.Insert(1, new char[]{(char)(dataLength % 250)});
                } else {
                    throw new BarcodeException("Text too long.");
                }
            }
            // The latch counts as position 1, so the first field codeword is randomized at
            // position 2.
            for (int index = 0, count = field.Length; index < count; index++) {
                result.Append(Randomize255(field[index], result.Length + 1));
            }
            return result;
        }
        /// <summary>
        /// Example: 5 at position 2: 149 × 2 % 255 = 43, plus 1 is 44, giving 49; sums above 255
        /// lose 256.
        /// </summary>
        private static char Randomize255(char value, int position) {
            int pseudoRandom = 149 * position % 255 + 1;
            int result = value + pseudoRandom;
            if (result <= 255) {
                return (char)result;
            }
            return (char)(result - 256);
        }
        /// <summary>
        /// Returns the first row in table order whose capacity holds length and whose shape tag
        /// equals shape, or any row under WildcardMode; -1 if none fits.
        /// </summary>
        internal static int FindSizeIndex(int length, int shape) {
            for (int index = 0; index < SymbolSizeTable.SymbolSizes.GetLength(0); index++) {
                if (length <= SymbolSizeTable.SymbolSizes[index, 1]) {
                    if (shape == BarcodeMatrix.WildcardMode || shape == SymbolSizeTable.SymbolSizes[index, 0]) {
                        return index;
                    }
                }
            }
            return -1;
        }
        internal static char[] ComputeErrorCodewords(StringBuilder data, int errorLength) {
            return ComputeErrorCodewords(data, 0, data.Length, errorLength);
        }
        /// <summary>
        /// Divides the data by the generator polynomial using a register of errorLength remainder
        /// terms; the final remainder is the error block. An errorLength absent from BlockSizes
        /// throws BarcodeException.
        /// </summary>
        private static char[] ComputeErrorCodewords(StringBuilder data, int start, int count, int errorLength) {
            int generatorIndex = -1;
            for (int index = 0; index < BlockSizes.Length; index++) {
                if (BlockSizes[index] == errorLength) {
                    generatorIndex = index;
                    break;
                }
            }
            if (generatorIndex < 0) {
                throw new BarcodeException("Block error.");
            }
            int[] generator = Generators[generatorIndex];
            char[] remainder = new char[errorLength];
            for (int index = 0; index < errorLength; index++) {
                remainder[index] = '\0';
            }
            for (int position = start; position < start + count; position++) {
                // Feedback combines the top remainder term with the next data codeword; each term
                // then shifts up and adds feedback × its generator coefficient.
                int feedback = remainder[errorLength - 1] ^ data[position];
                for (int k = errorLength - 1; k > 0; k--) {
                    // Zero has no logarithm, so zero factors are handled apart and leave just the
                    // shifted term.
                    if (feedback != 0 && generator[k] != 0) {
                        remainder[k] = (char)(remainder[k - 1] ^ GfExpTable[(GfLogTable[feedback] + GfLogTable[generator[k]]) % 255]);
                    } else {
                        remainder[k] = remainder[k - 1];
                    }
                }
                if (feedback != 0 && generator[0] != 0) {
                    remainder[0] = (char)GfExpTable[(GfLogTable[feedback] + GfLogTable[generator[0]]) % 255];
                } else {
                    remainder[0] = '\0';
                }
            }
            // The highest term sits at the end of the register, so it is reversed into output
            // order.
            char[] result = new char[errorLength];
            for (int index = 0; index < errorLength; index++) {
                result[index] = remainder[errorLength - index - 1];
            }
            return result;
        }
        private static bool IsExtended(char ch) {
            return ch > 127 && ch < 256;
        }
        /// <summary>
        /// Digit pairs 00..99 map to 130..229; for example, '0','7' gives 7 + 130 = 137.
        /// </summary>
        private static char EncodeDigitPair(char first, char second) {
            if (IsDigit(first) && IsDigit(second)) {
                int value = (first - 48) * 10 + (second - 48);
                return (char)(value + 130);
            }
            throw new BarcodeException("Encoding failed.");
        }
        private static bool IsDigit(char ch) {
            return ch >= '0' && ch <= '9';
        }
    }
}

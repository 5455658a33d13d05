using System;

/// <summary>
/// <p>Implements Reed-Solomon decoding</p>
/// </summary>
internal class ErrorCorrectingCodec
{
    private const int TableSize = 256;
    private const int MatrixSize = 37;

    private static readonly int[] BlockDataCounts = new int[]
    {
        3, 5, 8, 12, 18, 22, 30, 36, 44, 62, 86, 114, 144, 174, 102,
        140, 92, 114, 144, 174, 136, 175, 163, 156, 5, 10, 16, 22, 32, 49
    };

    private static readonly int[] BlockEccCounts = new int[]
    {
        5, 7, 10, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 68, 42,
        56, 36, 48, 56, 68, 56, 68, 62, 62, 7, 11, 14, 18, 24, 28
    };

    private static readonly int[] BlockCounts = new int[]
    {
        1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2,
        2, 4, 4, 4, 4, 6, 6, 8, 10, 1, 1, 1, 1, 1, 1
    };

    private int[] logTable;
    private int[] expTable;
    private int[] solution;
    private int[] matrix;
    private int codewordCount;
    private int[] termLogs;
    private int[] syndromes;
    private int[] errorLocations;
    private int primitiveValue;

    /// <summary>
    /// Creates a decoder.
    /// </summary>
    /// <param name="primitive">Selects the primitive polynomial used to initialize the coder.</param>
    internal ErrorCorrectingCodec(long primitive)
    {
        termLogs = new int[TableSize];
        syndromes = new int[TableSize];

        // Rows are MatrixSize apart, and each row needs room for the unknowns plus one
        // right-hand-side column.
        matrix = new int[MatrixSize * (MatrixSize + 10)];
        solution = new int[MatrixSize];
        errorLocations = new int[MatrixSize];

        if (primitive == 0x40)
        {
            primitiveValue = 0x12d;
        }
        else if (primitive == 0x20000)
        {
            primitiveValue = 0x11d;
        }

        expTable = new int[255];
        logTable = new int[256];

        for (int pos = 0; pos < 256; pos++)
        {
            logTable[pos] = 0;
        }

        int start = 1;
        // Each step multiplies by the generator and reduces by primitiveValue when the value
        // exceeds 8 bits. This fills expTable with successive powers and logTable with the
        // matching inverse.
        for (int pos = 0; pos < 255; pos++)
        {
            expTable[pos] = start;
            logTable[start] = pos;
            start <<= 1;
            if (start > 0xff)
            {
                start ^= primitiveValue;
            }
        }
    }

    /// <summary>
    /// <p>Decodes the codewords of a symbol, block by block.</p>
    /// </summary>
    /// <param name="codewords">Data and error correction codewords, modified during decoding to contain the original data</param>
    /// <param name="symbolIndex">Index of the symbol size, selecting the block layout.</param>
    /// <returns>The number of corrections performed.  -1 indicates that the errors were uncorrectible.</returns>
    internal int Decode(int[] codewords, int symbolIndex)
    {
        return DecodeBlocks(codewords, BlockDataCounts[symbolIndex], BlockEccCounts[symbolIndex], BlockCounts[symbolIndex]);
    }

    /// <summary>
    /// <p>Decodes a single block with the given numbers of data and error correction codewords.</p>
    /// </summary>
    /// <param name="codewords">Data and error correction codewords, modified during decoding to contain the original data</param>
    /// <param name="dataCount">The number of data codewords.</param>
    /// <param name="eccCount">The number of error correction codewords.</param>
    /// <returns>The number of corrections performed.  -1 indicates that the errors were uncorrectible.</returns>
    internal int DecodeWithParity(int[] codewords, int dataCount, int eccCount)
    {
        return DecodeBlocks(codewords, dataCount, eccCount, 1);
    }

    private int DecodeBlocks(int[] codewords, int dataCount, int eccCount, int blockCount)
    {
        int corrections = 0;

        for (int block = 0; block < blockCount; block++)
        {
            // The decrement happens once, at the ninth block, and carries over to every later
            // block.
            if (block == 8)
            {
                // Blocks from the ninth on hold one data codeword less.
                dataCount--;
            }

            codewordCount = dataCount + eccCount;
            // Each pair of error correction codewords fixes one error, so 10 codewords give a
            // capacity of 5. An odd count rounds down.
            BuildSyndromeMatrix(codewords, codewordCount, eccCount / 2, blockCount, block);
            int errorCount = Eliminate(eccCount / 2);

            // A rank of 0 means all syndromes are zero, and the block is left unchanged.
            if (errorCount > 0)
            {
                // A zero leading pivot after elimination is treated as uncorrectable.
                if (matrix[0] == 0)
                {
                    // Returning here ends decoding, but blocks already corrected keep their
                    // changes in codewords.
                    return -1;
                }

                SolveBackward(errorCount);
                if (FindErrorLocations(errorCount) == 0)
                {
                    return -1;
                }

                BuildMagnitudeMatrix(errorCount);
                // The magnitude system has to reach full rank. Otherwise the locations are
                // inconsistent and no values can be found.
                if (Eliminate(errorCount) != errorCount)
                {
                    return -1;
                }

                SolveBackward(errorCount);
                for (int i = 0; i < errorCount; i++)
                {
                    // FindErrorLocations stores position 255 as 0, so 0 is turned back into 255
                    // here.
                    int location = errorLocations[i] == 0 ? 255 : errorLocations[i];
                    // Codewords of several blocks are interleaved, so a block's codewords sit
                    // blockCount apart starting at block. Locations count back from the block's
                    // end: with codewordCount 26 and location 1, the fix goes to block + 25 *
                    // blockCount, the block's last codeword.
                    codewords[block + (codewordCount - location) * blockCount] ^= solution[i];
                }
            }

            corrections += errorCount;
        }

        return corrections;
    }

    /// <summary>
    /// <p>Computes the syndromes of one block and fills the equation matrix with them.</p>
    /// </summary>
    /// <param name="codewords">received data and checksum codewords</param>
    /// <param name="length">number of codewords in the block</param>
    /// <param name="errorCapacity">number of errors that can be corrected</param>
    /// <param name="stride">distance between codewords of the same block</param>
    /// <param name="offset">position of the block's first codeword</param>
    private void BuildSyndromeMatrix(int[] codewords, int length, int errorCapacity, int stride, int offset)
    {
        for (int pos = 0; pos < length; pos++)
        {
            int value = codewords[offset + pos * stride];
            // Valid logarithms run from 0 to 254, so 255 marks a zero codeword, which has no
            // logarithm and adds nothing to any syndrome.
            int term = value == 0 ? 255 : logTable[value];
            if (term != 255)
            {
                // The first syndrome weights each codeword by the generator raised to (length -
                // pos). Each later syndrome adds that exponent once more, so syndrome k uses (k +
                // 1) * (length - pos), reduced modulo 255.
                term += length - pos;
                if (term > 254)
                {
                    term -= 255;
                }
            }
            termLogs[pos] = term;
        }

        for (int index = 0; index < errorCapacity * 2; index++)
        {
            syndromes[index] = 0;
            for (int pos = 0; pos < length; pos++)
            {
                if (termLogs[pos] != 255)
                {
                    syndromes[index] ^= expTable[termLogs[pos]];
                    int next = termLogs[pos] + (length - pos);
                    if (next > 254)
                    {
                        next -= 255;
                    }
                    termLogs[pos] = next;
                }
            }
        }

        // Row r holds syndromes r through r + errorCapacity. The last column is the right-hand
        // side of the locator equations, and rows are MatrixSize apart.
        for (int rowStart = 0, row = 0; rowStart < MatrixSize * errorCapacity; rowStart += MatrixSize, row++)
        {
            for (int col = 0; col <= errorCapacity; col++)
            {
                matrix[rowStart + col] = syndromes[row + col];
            }
        }
    }

    /// <summary>
    /// Fills the equation matrix with the powers of the error locations and the syndromes,
    /// so that solving it yields the error magnitudes.
    /// </summary>
    /// <param name="count">Number of errors</param>
    private void BuildMagnitudeMatrix(int count)
    {
        int[] baseLogs = new int[MatrixSize];
        int[] powers = new int[MatrixSize];

        for (int i = 0; i < count; i++)
        {
            // Row r raises each error location to the power r + 1, matching how the syndromes were
            // weighted.
            powers[i] = baseLogs[i] = errorLocations[i];
        }

        for (int row = 0; row < count; row++)
        {
            int col;
            for (col = 0; col < count; col++)
            {
                matrix[col + MatrixSize * row] = expTable[powers[col]];
                powers[col] += baseLogs[col];
                if (powers[col] > 254)
                {
                    powers[col] -= 255;
                }
            }
            // The syndrome for row r is the right-hand side of that row.
            matrix[col + MatrixSize * row] = syndromes[row];
        }
    }

    /// <summary>
    /// Count the number of errors based on the error locator polynomial.
    /// </summary>
    /// <param name="count">order of error locator</param>
    /// <returns>1 if as many error locations as the order were found, otherwise 0</returns>
    private int FindErrorLocations(int count)
    {
        int found = 0;
        int[] terms = new int[MatrixSize];

        for (int i = 0; i < count; i++)
        {
            // The locator coefficients are read in reverse order and kept as logarithms so each
            // step is one subtraction.
            terms[i] = logTable[solution[count - 1 - i]];
        }

        for (int pos = 1; pos <= codewordCount; pos++)
        {
            int sum = 1;
            for (int i = 0; i < count; i++)
            {
                // Moving one position lowers term i's exponent by i + 1. A zero sum means the
                // current position is a root of the locator.
                terms[i] -= i + 1;
                if (terms[i] < 0)
                {
                    terms[i] += 255;
                }
                sum ^= expTable[terms[i]];
            }

            if (sum == 0)
            {
                // Position 255 would fall outside the 255-entry exponent range, so it is stored as
                // 0.
                errorLocations[found] = pos < 255 ? pos : 0;
                found++;
                if (found >= count)
                {
                    break;
                }
            }
        }

        // Finding fewer roots than the locator's order means the errors exceed what can be
        // located.
        return found >= count ? 1 : 0;
    }

    /// <summary>
    /// Solves the triangular equation matrix, storing the unknowns in the solution array.
    /// </summary>
    /// <param name="count">Number of unknowns</param>
    private void SolveBackward(int count)
    {
        // Back substitution runs from the last row up, because each row depends only on unknowns
        // already solved below it.
        for (int row = count - 1; row >= 0; row--)
        {
            int value = matrix[count + MatrixSize * row];
            for (int col = count - 1; col > row; col--)
            {
                value ^= Multiply(solution[col], matrix[col + MatrixSize * row]);
            }
            solution[row] = Divide(value, matrix[row + MatrixSize * row]);
        }
    }

    /// <summary>
    /// Brings the equation matrix into triangular form.
    /// </summary>
    /// <param name="count">Number of unknowns</param>
    /// <returns>The rank of the matrix</returns>
    private int Eliminate(int count)
    {
        int rank = 0;

        for (int col = 0; col < count; col++)
        {
            // If the pivot is zero, a lower row with a nonzero entry in this column is swapped up,
            // starting from the pivot column to the right-hand side.
            if (matrix[col + MatrixSize * rank] == 0)
            {
                int row;
                for (row = rank + 1; row < count; row++)
                {
                    if (matrix[col + MatrixSize * row] != 0)
                    {
                        for (int index = col; index <= count; index++)
                        {
                            int swap = matrix[index + MatrixSize * row];
                            matrix[index + MatrixSize * row] = matrix[index + MatrixSize * rank];
                            matrix[index + MatrixSize * rank] = swap;
                        }
                        break;
                    }
                }

                // If no row can supply a pivot, the column is skipped and rank does not grow. A
                // rank below count therefore signals a singular system.
                if (row == count)
                {
                    continue;
                }
            }

            for (int row = rank + 1; row < count; row++)
            {
                if (matrix[col + MatrixSize * row] != 0)
                {
                    int factor = Divide(matrix[col + MatrixSize * row], matrix[col + MatrixSize * rank]);
                    // The eliminated entry is set to exactly zero instead of being computed.
                    matrix[col + MatrixSize * row] = 0;
                    for (int index = col + 1; index <= count; index++)
                    {
                        matrix[index + MatrixSize * row] ^= Multiply(factor, matrix[index + MatrixSize * rank]);
                    }
                }
            }

            rank++;
        }

        return rank;
    }

    /// <summary>
    /// Multiplies two field elements.
    /// </summary>
    private int Multiply(int left, int right)
    {
        if (left == 0)
        {
            return 0;
        }
        if (right == 0)
        {
            return 0;
        }

        // Multiplication adds logarithms modulo 255. Zero operands are handled first because
        // logTable has no real entry for 0.
        int index = logTable[left] + logTable[right];
        if (index > 254)
        {
            index -= 255;
        }
        return expTable[index];
    }

    /// <summary>
    /// Divides two field elements.
    /// </summary>
    private int Divide(int numerator, int denominator)
    {
        // Division by zero yields 0 instead of throwing.
        if (denominator == 0)
        {
            return 0;
        }
        if (numerator == 0)
        {
            return 0;
        }

        // Division subtracts logarithms, wrapping negatives by adding 255.
        int index = logTable[numerator] - logTable[denominator];
        if (index < 0)
        {
            index += 255;
        }
        if (index > 254)
        {
            index -= 255;
        }
        return expTable[index];
    }
}

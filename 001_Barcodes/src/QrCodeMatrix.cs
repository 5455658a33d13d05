/*
 * Builds a per-version QR module map and walks the zigzag path that data modules follow through
 * it. The constructor fills a size-by-size byte grid indexed [row, column]: 0 is a free data
 * module, and the static codes 1, 2 and 3 mark reserved regions, timing lines and alignment
 * patterns. NextModulePosition reads that grid to step from one data position to the next, using
 * the empty Point as its start marker. The static helpers read the same per-version alignment
 * table that the constructor uses.
 */
using System.Drawing;

/// <summary>
/// Information about matrix-elements
/// </summary>
internal class QrCodeMatrix
{
    /// <summary>
    /// Alignment pattern positions for the different versions
    /// </summary>
    private static int[][] alignmentPosition;

    /// <summary>
    /// Base matrix-array
    /// </summary>
    private byte[,] matrix;

    /// <summary>
    /// Empty module
    /// </summary>
    static private byte empty;

    /// <summary>
    /// Black module
    /// </summary>
    static private byte black;

    /// <summary>
    /// White module
    /// </summary>
    static private byte white;

    /// <summary>
    /// Size of Matrix
    /// </summary>
    private int size;

    /// <summary>
    /// QRCode version
    /// </summary>
    private int version;

    static QrCodeMatrix()
    {
        // Codes are nonzero so that the grid's default 0 stays free for data; NextModulePosition
        // tells the three codes apart, so their values must stay distinct.
        empty = 1;

        alignmentPosition = new int[41][];
        // Versions 0 and 1 hold a single -1 entry; the constructor skips them through its version
        // check, and GetAlignmentCount returns 1 for them.
        alignmentPosition[0] = new int[] { -1 };
        alignmentPosition[1] = new int[] { -1 };
        alignmentPosition[2] = new int[] { 6, 18 };
        alignmentPosition[3] = new int[] { 6, 22 };
        alignmentPosition[4] = new int[] { 6, 26 };
        alignmentPosition[5] = new int[] { 6, 30 };
        alignmentPosition[6] = new int[] { 6, 34 };
        alignmentPosition[7] = new int[] { 6, 22, 38 };
        alignmentPosition[8] = new int[] { 6, 24, 42 };
        alignmentPosition[9] = new int[] { 6, 26, 46 };
        alignmentPosition[10] = new int[] { 6, 28, 50 };
        alignmentPosition[11] = new int[] { 6, 30, 54 };
        alignmentPosition[12] = new int[] { 6, 32, 58 };
        alignmentPosition[13] = new int[] { 6, 34, 62 };
        alignmentPosition[14] = new int[] { 6, 26, 46, 66 };
        alignmentPosition[15] = new int[] { 6, 26, 48, 70 };
        alignmentPosition[16] = new int[] { 6, 26, 50, 74 };
        alignmentPosition[17] = new int[] { 6, 30, 54, 78 };
        alignmentPosition[18] = new int[] { 6, 30, 56, 82 };
        alignmentPosition[19] = new int[] { 6, 30, 58, 86 };
        alignmentPosition[20] = new int[] { 6, 34, 62, 90 };
        alignmentPosition[21] = new int[] { 6, 28, 50, 72, 94 };
        alignmentPosition[22] = new int[] { 6, 26, 50, 74, 98 };
        alignmentPosition[23] = new int[] { 6, 30, 54, 78, 102 };
        alignmentPosition[24] = new int[] { 6, 28, 54, 80, 106 };
        alignmentPosition[25] = new int[] { 6, 32, 58, 84, 110 };
        alignmentPosition[26] = new int[] { 6, 30, 58, 86, 114 };
        alignmentPosition[27] = new int[] { 6, 34, 62, 90, 118 };
        alignmentPosition[28] = new int[] { 6, 26, 50, 74, 98, 122 };
        alignmentPosition[29] = new int[] { 6, 30, 54, 78, 102, 126 };
        alignmentPosition[30] = new int[] { 6, 26, 52, 78, 104, 130 };
        alignmentPosition[31] = new int[] { 6, 30, 56, 82, 108, 134 };
        alignmentPosition[32] = new int[] { 6, 34, 60, 86, 112, 138 };
        alignmentPosition[33] = new int[] { 6, 30, 58, 86, 114, 142 };
        alignmentPosition[34] = new int[] { 6, 34, 62, 90, 118, 146 };
        alignmentPosition[35] = new int[] { 6, 30, 54, 78, 102, 126, 150 };
        alignmentPosition[36] = new int[] { 6, 24, 50, 76, 102, 128, 154 };
        alignmentPosition[37] = new int[] { 6, 28, 54, 80, 106, 132, 158 };
        alignmentPosition[38] = new int[] { 6, 32, 58, 84, 110, 136, 162 };
        alignmentPosition[39] = new int[] { 6, 26, 54, 82, 110, 138, 166 };
        alignmentPosition[40] = new int[] { 6, 30, 58, 86, 114, 142, 170 };

        black = 3;
        white = 2;
    }

    /// <summary>
    /// Create base-matrix with reserved areas marked
    /// </summary>
    /// <param name="newVersion">Version of QR-code Matrix</param>
    internal QrCodeMatrix(int newVersion)
    {
        version = newVersion;
        // Each version adds four modules per side, e.g. version 1 gives 21 and version 7 gives 45.
        size = (17 + newVersion * 4);
        matrix = new byte[size, size];

        // The top-left 9x9 block, rows and columns 0..8, is reserved.
        for (int j = 0; j <= 8; j++)
            for (int i = 0; i <= 8; i++)
            {
                matrix[i, j] = empty;
            }

        // Rows 0..8 by columns size-8..size-1 form the top-right reserved block.
        for (int j = size - 8; j < size; j++)
            for (int i = 0; i <= 8; i++)
            {
                matrix[i, j] = empty;
            }

        // Rows size-8..size-1 by columns 0..8 form the bottom-left reserved block.
        for (int j = 0; j <= 8; j++)
            for (int i = size - 8; i < size; i++)
            {
                matrix[i, j] = empty;
            }

        // Row 6 between the corner blocks is marked white, so the walker hops over it.
        for (int j = 9; j < size - 8; j++)
        {
            matrix[6, j] = white;
        }

        for (int i = 9; i < size - 8; i++)
        {
            matrix[i, 6] = white;
        }

        // Every pair of table coordinates gets a 5x5 black block centred on it, except the three
        // corner pairs where finder areas sit; version 2 (size 25) therefore gets only one block,
        // rows and columns 16..20.
        if (newVersion > 1)
        {
            int max = alignmentPosition[newVersion].Length;

            for (int j = 0; j < max; j++)
                for (int i = 0; i < max; i++)
                {
                    if ((j == 0 && i == 0) || (j == 0 && i == max - 1) || (j == max - 1 && i == 0))
                        continue;

                    int x = alignmentPosition[newVersion][j];
                    int y = alignmentPosition[newVersion][i];

                    for (int k = -2; k <= 2; k++)
                        for (int l = -2; l <= 2; l++)
                        {
                            // The first index is y from the i loop, so the block spans rows
                            // y-2..y+2 and columns x-2..x+2.
                            matrix[y + l, x + k] = black;
                        }
                }
        }

        // Above version 6, a 7x3 block near the top-right and a 3x7 block near the bottom-left are
        // also marked empty.
        if (newVersion > 6)
        {
            for (int j = size - 11; j <= size - 9; j++)
                for (int i = 0; i <= 6; i++)
                {
                    matrix[i, j] = empty;
                }

            matrix[6, size - 11] = white;

            for (int j = 0; j <= 6; j++)
                for (int i = size - 11; i <= size - 9; i++)
                {
                    matrix[i, j] = empty;
                }
        }
    }

    /// <summary>
    /// Returns number of possible positions for 'alignment', in specified version
    /// </summary>
    /// <param name="version">QR-code version</param>
    /// <returns>Number of points</returns>
    internal static int GetAlignmentCount(int version)
    {
        return alignmentPosition[version].Length;
    }

    /// <summary>
    /// Returns alignment point
    /// </summary>
    /// <param name="version">QR-code version</param>
    /// <param name="x">Horizontal index of alignment point</param>
    /// <param name="y">Vertical index of alignment point</param>
    /// <returns>Alignment point</returns>
    internal static Point GetAlignmentCenter(int version, int x, int y)
    {
        // Pair (0,0) maps to (3,3) before the table is read, so it also works for versions 0 and
        // 1.
        if (x == 0 && y == 0)
            return new Point(3, 3);

        int[] positions = alignmentPosition[version];

        // The corner pairs map to finder centres at size-4, which equals 13 + 4 * version, e.g.
        // (21,3) for version 2.
        if (y == 0 && x == positions.Length - 1)
            return new Point(13 + 4 * version, 3);

        if (x == 0 && y == positions.Length - 1)
            return new Point(3, 13 + 4 * version);

        return new Point(positions[x], positions[y]);
    }

    /// <summary>
    /// Returns alignment point coordinates 
    /// </summary>
    /// <param name="version">QR-code version</param>
    /// <returns>Array of coordinates</returns>
    internal static int[] GetAlignmentPositions(int version)
    {
        return alignmentPosition[version];
    }

    /// <summary>
    /// Returns the next module position along the placement path
    /// </summary>
    /// <param name="offset">Current module position</param>
    /// <returns>Next module position</returns>
    internal Point NextModulePosition(Point offset)
    {
        // The empty Point means the walk has not started; the first data module is the
        // bottom-right corner.
        if (offset == new Point())
            return new Point(size - 1, size - 1);

        // Columns right of 6 are shifted down by one so that the timing column does not break the
        // two-column pairing.
        int column = offset.X;
        if (column > 6)
            column--;

        // A true value means the shifted column is even, i.e. the left column of its pair; a false
        // value just steps one column left.
        bool right = column % 2 == 0;
        // Shifted column divided by two picks the pair, and odd pairs move upward; size 21, X=19
        // gives 18/2=9, so up.
        bool top = column / 2 % 2 == 1;

        if (!right)
        {
            offset.X--;
            return offset;
        }

        byte module;

        if (top)
        {
            // Moves diagonally to the right column one row up, or at row 0 steps left into the
            // next pair.
            if (offset.Y != 0)
            {
                offset.Y--;
                offset.X++;
            }
            else
                offset.X--;

            module = matrix[offset.Y, offset.X];

            // The timing row is skipped by stepping one row further.
            if (module == white)
            {
                offset.Y--;
                return offset;
            }

            // A reserved area ends the upward run: the walk turns into the pair to the left, one
            // row down, skipping column 6.
            if (module == empty)
            {
                offset.Y++;
                offset.X -= 2;
                if (offset.X == 6)
                    offset.X--;
                // Landing on row 7 means row 6 was reserved; the walk jumps to row 0 one more
                // column left, e.g. version 7 (35,7) becomes (33,0).
                if (offset.Y == 7)
                {
                    offset.X--;
                    offset.Y = 0;
                }
                return offset;
            }

            // A free module (0) is returned as it is.
            if (module != black)
                return offset;

            // Alignment and timing modules are passed over by repeating the zigzag step until a
            // module that is neither black nor white appears.
            do
            {
                if (offset.X % 2 != 0)
                {
                    offset.Y--;
                    offset.X++;
                }
                else
                    offset.X--;
                module = matrix[offset.Y, offset.X];
            }
            while (module == black || module == white);

            return offset;
        }

        // Downward runs mirror the upward ones: diagonal to the next row, or one step left at the
        // bottom row.
        if (offset.Y != size - 1)
        {
            offset.Y++;
            offset.X++;
        }
        else
            offset.X--;

        module = matrix[offset.Y, offset.X];

        if (module == white)
        {
            offset.Y++;
            return offset;
        }

        if (module == empty)
        {
            // Column 8 at the bottom goes to row size-9, above the bottom-left block, e.g. (9,20)
            // becomes (8,12) for size 21.
            if (offset.X == 8)
            {
                offset.Y = size - 9;
                return offset;
            }

            // From row 7 down, a reserved area turns the walk into the pair to the left, one row
            // up.
            if (offset.Y >= 7)
            {
                offset.Y--;
                offset.X -= 2;
                // Crossing the left edge returns the empty Point.
                if (offset.X < 0)
                    offset = new Point();
                return offset;
            }

            // Above row 7, a reserved right column leaves only the left column, so the walk stays
            // in it.
            offset.X--;
            return offset;
        }

        if (module != black)
            return offset;

        // Here the parity uses the column shifted up by one when it lies left of column 6, unlike
        // the loop in the upward branch.
        do
        {
            column = offset.X;
            if (column < 6)
                column++;

            if (column % 2 != 0)
            {
                offset.Y++;
                offset.X++;
            }
            else
                offset.X--;
            module = matrix[offset.Y, offset.X];
        }
        while (module == black || module == white);

        return offset;
    }
}

/*
 * Holds a rectangle by its first and last row and column, with a getter and a setter for each
 * bound, and converts column numbers to letter names. The constructor and Create take the column
 * before the row for each corner.
 */
using System;

namespace Valrozo.Documents.Xls
{
    class CellRange3
    {
        private int lastColumn;
        private int firstRow;
        private int lastRow;
        private int firstColumn;

        public CellRange3(int firstColumn, int firstRow, int lastColumn, int lastRow)
        {
            this.firstColumn = firstColumn;
            this.lastColumn = lastColumn;
            this.firstRow = firstRow;
            this.lastRow = lastRow;
        }

        public static CellRange3 Create(int firstColumn, int firstRow, int lastColumn, int lastRow)
        {
            return new CellRange3(firstColumn, firstRow, lastColumn, lastRow);
        }

        /// <summary>
        /// Converts a one-based column number to letters. For 28, the first pass takes 27, giving
        /// 'B' and leaving 1; the next pass takes 0, giving 'A'; reversing yields "AB". Zero or
        /// negative input returns an empty string, and no more than nine letters are produced.
        /// </summary>
        public static string ToColumnName(int columnNo)
        {
            char[] chArray = new char[10];
            int index1 = 0;
            while (columnNo > 0 && index1 < 9)
            {
                // Decrementing first makes the digits run 1 to 26 rather than 0 to 25, so 26 gives
                // "Z" and 27 gives "AA".
                --columnNo;
                chArray[index1] = (char)((uint)columnNo % 26U + 65U);
                columnNo /= 26;
                checked { ++index1; }
            }
            char[] destinationArray = new char[index1];
            // Letters were collected least significant first, so they are copied in reverse.
            for (int index2 = 0; index2 < index1; index2 = checked(index2 + 1))
                destinationArray[index1 - index2 - 1] = chArray[index2];
            return new String(destinationArray);
        }

        public int LastColumn()
        {
            return this.lastColumn;
        }

        public void LastColumn(int value)
        {
            this.lastColumn = value;
        }

        public int FirstRow()
        {
            return this.firstRow;
        }

        public void FirstRow(int value)
        {
            this.firstRow = value;
        }

        public int LastRow()
        {
            return this.lastRow;
        }

        public void LastRow(int value)
        {
            this.lastRow = value;
        }

        public int FirstColumn()
        {
            return this.firstColumn;
        }

        public void FirstColumn(int value)
        {
            this.firstColumn = value;
        }
    }
}

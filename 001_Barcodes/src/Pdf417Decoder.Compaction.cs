/*
 * Decodes PDF417 codewords into text. ConvertToDecimal rebuilds a base 900 number as a decimal
 * string, and DecodeString unpacks byte compacted codewords. The overrides report the symbol as
 * not directional and pass rendering to TryFit and DrawCells, and Sample holds a pair of integer
 * coordinates.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;

    internal partial class Pdf417Decoder : SymbolDecoder
    {
        /// <summary>
        /// Converts base 900 codewords into their decimal representation.
        /// </summary>
        private string ConvertToDecimal(int[] codewords)
        {
            int count = codewords.Length;
            // Each row holds one codeword times its power of 900, taken from the end of the array,
            // as decimal digits with the least significant digit in column 0; the columns are then
            // added with carry. For [1, 234], row 0 holds 234, row 1 holds 1 times 9 shifted two
            // columns, and the columns sum to 1134.
            int[,] digits = new int[count, 3 * count];
            long factor = 1L;

            for (int row = 0; row < count; row++)
            {
                long value = codewords[count - 1 - row];
                value *= factor;
                // 900 to the power row equals 9 to the power row times 100 to the power row, so
                // factor supplies the 9 part and starting at column 2 times row supplies the 100
                // part.
                int position = 2 * row;
                while (value > 0L)
                {
                    digits[row, position++] = (int)(value % 10L);
                    value /= 10L;
                }
                factor *= 9L;
            }

            StringBuilder result = new StringBuilder();
            int carry = 0;
            for (int column = 0; column < 3 * count; column++)
            {
                int sum = carry;
                for (int row = 0; row < count; row++)
                {
                    sum += digits[row, column];
                }
                carry = sum / 10;
                // Digits come out least significant first, so each one is inserted at the front.
                result.Insert(0, new string((char)(48 + sum % 10), 1));
            }

            while (result.Length > 0 && result[0] == '0')
            {
                result.Remove(0, 1);
            }
            // After leading zeros are stripped the first remaining digit is dropped, so in the [1,
            // 234] example 1134 becomes 134.
            if (result.Length > 0)
            {
                result.Remove(0, 1);
            }
            return result.ToString();
        }

        internal override bool IsDirectional()
        {
            return false;
        }

        /// <summary>
        /// Decodes byte compacted codewords between the given positions.
        /// </summary>
        private string DecodeString(bool packed, DigitList codewords, int start, int end)
        {
            StringBuilder result = new StringBuilder();

            while (start < end)
            {
                int length;
                // Positions run from start plus 1 through end. A group of 5 codewords is read as
                // one base 900 number and written as 6 bytes, most significant first. This happens
                // when more than 5 codewords remain, or exactly 5 remain and packed is set.
                // Otherwise each remaining codeword becomes one character, so with start 0 and end
                // 7, codewords 1 to 5 form a group and 6 and 7 are copied singly.
                if (start + 5 < end || (start + 5 == end && packed))
                {
                    length = 5;
                    long value = codewords.GetValue(start + 1);
                    for (int index = start + 2; index <= start + length; index++)
                    {
                        value *= 900L;
                        value += codewords.GetValue(index);
                    }

                    int[] bytes = new int[6];
                    for (int index = 0; index < 6; index++)
                    {
                        bytes[index] = (int)(value % 256L);
                        value /= 256L;
                    }

                    for (int index = 5; index >= 0; index--)
                    {
                        result.Append((char)bytes[index]);
                    }
                }
                else
                {
                    length = end - start;
                    for (int index = start + 1; index <= end; index++)
                    {
                        result.Append((char)codewords.GetValue(index));
                    }
                }
                start += length;
            }

            return result.ToString();
        }

        internal override bool Render(Bitmap image, PixelReader reader, Rectangle area, int start, int end, SymbolDecoder renderer, Segment first, Segment second, int[] cells)
        {
            this.TryFit(0, cells, first, second);
            return true;
        }

        internal override void Paint(ScanSource context, int[] cells)
        {
            this.DrawCells(context, cells);
        }

        internal class Sample
        {
            internal int X;
            internal int Y;

            internal Sample(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
        }
    }

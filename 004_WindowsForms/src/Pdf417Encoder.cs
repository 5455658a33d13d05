/*
 * Encodes a numeric string into a 65-bar four-state symbol, with each bar written as F, A, D or T,
 * and hands the symbol out one character at a time through enumeration. The first enumeration runs
 * Encode, which packs a 20-digit tracking part and an optional 5-, 9- or 11-digit routing part
 * into a 13-byte big-endian integer using MultiplyBinary and AddToBinary. Encode then takes an
 * 11-bit CRC of that integer and splits it into ten codewords through repeated calls to
 * DivideBinaryData. Each codeword picks a 13-bit character from an N-of-13 table, and CRC bits
 * invert some of those characters. Fixed index tables then spread the character bits onto bar
 * ascenders and descenders. The bar string and a spaced text are cached on the instance, while the
 * static codewords array is rewritten by each encode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes.Writing.WindowsForms;


  /// <summary>
  /// 四态邮政条码编码器
  /// </summary>
  internal class Pdf417Encoder : IEnumerable<string> {

        /// <summary>
        /// 原始数据
        /// </summary>
        private readonly string data;
        /// <summary>
        /// 码字(除数, 余数)
        /// </summary>
        private static readonly double[][] codewords;
        /// <summary>
        /// 二进制数据(13字节)
        /// </summary>
        private int[] binaryData;
        /// <summary>
        /// 字符(13位)
        /// </summary>
        private double[][] characters;
        /// <summary>
        /// Four parallel 65-entry tables: for bar i, the ascender is bit ascenderBitIndexes[i] of
        /// character ascenderCharIndexes[i], and the descender is read the same way from the
        /// descender pair; character indexes run 0..9 and bit indexes 0..12.
        /// </summary>
        private static readonly int[] ascenderCharIndexes;
        private static readonly int[] ascenderBitIndexes;
        private static readonly int[] descenderCharIndexes;
        private static readonly int[] descenderBitIndexes;

        static Pdf417Encoder() {
            ascenderCharIndexes = new int[] { 4, 0, 2, 6, 3, 5, 1, 9, 8, 7, 1, 2, 0, 6, 4, 8, 2, 9, 5, 3, 0, 1, 3, 7, 4, 6, 8, 9, 2, 0, 5, 1, 9, 4, 3, 8, 6, 7, 1, 2, 4, 3, 9, 5, 7, 8, 3, 0, 2, 1, 4, 0, 9, 1, 7, 0, 2, 4, 6, 3, 7, 1, 9, 5, 8 };
            ascenderBitIndexes = new int[] { 3, 0, 8, 11, 1, 12, 8, 11, 10, 6, 4, 12, 2, 7, 9, 6, 7, 9, 2, 8, 4, 0, 12, 7, 10, 9, 0, 7, 10, 5, 7, 9, 6, 8, 2, 12, 1, 4, 2, 0, 1, 5, 4, 6, 12, 1, 0, 9, 4, 7, 5, 10, 2, 6, 9, 11, 2, 12, 6, 7, 5, 11, 0, 3, 2 };
            descenderCharIndexes = new int[] { 7, 1, 9, 5, 8, 0, 2, 4, 6, 3, 5, 8, 9, 7, 3, 0, 6, 1, 7, 4, 6, 8, 9, 2, 5, 1, 7, 5, 4, 3, 8, 7, 6, 0, 2, 5, 4, 9, 3, 0, 1, 6, 8, 2, 0, 4, 5, 9, 6, 7, 5, 2, 6, 3, 8, 5, 1, 9, 8, 7, 4, 0, 2, 6, 3 };
            descenderBitIndexes = new int[] { 2, 10, 12, 5, 9, 1, 5, 4, 3, 9, 11, 5, 10, 1, 6, 3, 4, 1, 10, 0, 2, 11, 8, 6, 1, 12, 3, 8, 6, 4, 4, 11, 0, 6, 1, 9, 11, 5, 3, 7, 3, 10, 7, 11, 8, 2, 10, 3, 5, 8, 0, 3, 12, 11, 8, 4, 5, 1, 3, 0, 7, 12, 9, 8, 10 };
            // Only the arrays are allocated here; Encode resets every divisor and remainder before
            // use, so values from an earlier encode never carry over.
            codewords = new double[10][];
            for (int i = 0; i < 10; i++) {
                codewords[i] = new double[2];
            }
        }

        /// <summary>
        /// 格式化后的文本
        /// </summary>
        internal string formattedText = "";
        /// <summary>
        /// 条形状态(F/A/D/T)
        /// </summary>
        private string bars = "";
        /// <summary>
        /// Per-bar flags, each 0 or 1, filled by Encode from the character bits.
        /// </summary>
        private int[] ascenders = new int[65];
        private int[] descenders = new int[65];

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="A_0">条码数据</param>
        internal Pdf417Encoder(string A_0) {
            OperationResult result = InputValidator.b(A_0, ValidationMode.a);
            if (!result.a()) {
                throw new BarcodeException(result.b());
            }
            this.data = A_0;
            // formattedText holds the raw data until the first successful Encode replaces it with
            // the spaced form.
            this.formattedText = this.data;
        }

        #region IEnumerable<string> 成员
        /// <summary>
        /// 获取枚举器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<string> GetEnumerator() {
            // Encode runs lazily here, so encoding errors surface on first enumeration rather than
            // in the constructor; each yielded string is one character of bars, including the '0'
            // separators.
            Encode();
            string source = this.bars;
            for (int index = 0; index < source.Length; index++) {
                char currentChar = source[index];
                yield return currentChar.ToString();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        #endregion

        /// <summary>
        /// 编码
        /// </summary>
        private void Encode() {
            // A non-empty bars means an earlier encode finished; bars is assigned last, so a
            // failed encode leaves it empty and the next enumeration retries.
            if (this.bars != string.Empty) {
                return;
            }
            this.characters = new double[10][];
            for (int i = 0; i < 10; i++) {
                this.characters[i] = new double[2];
            }
            // There are C(13,2)=78 thirteen-bit values with two set bits and C(13,5)=1287 with
            // five, which sets these lengths and lets codeword values 0..1364 span the two tables
            // together.
            int[] table2Of13 = new int[78];
            int[] table5Of13 = new int[1287];
            InitializeNof13Table(table5Of13, 5, 1287);
            InitializeNof13Table(table2Of13, 2, 78);
            try {
                string text = this.data;
                OperationResult result = InputValidator.a(text, 20, StepKind.Finish);
                if (!result.a()) {
                    throw new BarcodeException(result.b());
                }
                string tracking = text.Substring(0, 20);
                string routing = text.Substring(20);
                int secondDigit = int.Parse(tracking.Substring(1, 1));
                // The second digit is folded in with a multiplier of 5 rather than 10, so it must
                // be 0..4 to keep the packing reversible.
                if (secondDigit > 4) {
                    throw new BarcodeException(ErrorMessages.d());
                }

                // Each routing length gets its own offset so lengths cannot collide: empty gives
                // 0, five digits give value+1 (12345 -> 12346), nine give value+100001, eleven
                // give value+1000100001; other non-empty lengths are rejected.
                long routingValue = 0L;
                if (routing.Length == 5) {
                    routingValue = long.Parse(routing) + 1L;
                }
                else if (routing.Length == 9) {
                    routingValue = long.Parse(routing) + 100000L + 1L;
                }
                else if (routing.Length == 11) {
                    routingValue = long.Parse(routing) + 1000000000L + 100000L + 1L;
                }
                else if (routing.Length > 0) {
                    throw new BarcodeException(ErrorMessages.a());
                }

                // binaryData is a 13-byte big-endian integer, one byte per int, with index 12
                // least significant; the routing value fits the low five bytes because its largest
                // value, about 1.01e11, is under 2^40.
                this.binaryData = new int[13];
                this.binaryData[12] = (int)(routingValue & 255L);
                this.binaryData[11] = (int)(routingValue >> 8 & 255L);
                this.binaryData[10] = (int)(routingValue >> 16 & 255L);
                this.binaryData[9] = (int)(routingValue >> 24 & 255L);
                this.binaryData[8] = (int)(routingValue >> 32 & 255L);
                // Folds the digits in mixed radix: routing*10 + d0, then *5 + d1, then *10 + each
                // of d2..d19 in order.
                MultiplyBinary(this.binaryData, 10);
                AddToBinary(this.binaryData, int.Parse(tracking.Substring(0, 1)));
                MultiplyBinary(this.binaryData, 5);
                AddToBinary(this.binaryData, int.Parse(tracking.Substring(1, 1)));
                for (int i = 2; i < 20; i++) {
                    MultiplyBinary(this.binaryData, 10);
                    AddToBinary(this.binaryData, int.Parse(tracking.Substring(i, 1)));
                }

                // The CRC must be taken now, because ConvertToCodewords replaces binaryData with
                // quotients as it divides.
                int crc = GenerateCrc(this.binaryData);
                // Divisors are 636 for codeword 9, 1365 for codewords 1..8 and 659 for codeword 0;
                // dividing from codeword 9 upward makes it the least significant digit and leaves
                // codeword 0 as what remains, which must be under 659 or the input is too large.
                for (int i = 0; i < 10; i++) {
                    codewords[i][0] = 1365d;
                    codewords[i][1] = 0d;
                }
                codewords[0][0] = 659d;
                codewords[9][0] = 636d;
                if (!ConvertToCodewords() || codewords[0][1] >= 659d || codewords[9][1] >= 636d) {
                    throw new BarcodeException(ErrorMessages.i());
                }
                // Doubling makes codeword 9 even (0..1270), and CRC bit 10 lifts codeword 0 into
                // 659..1317; both stay below 1365.
                codewords[9][1] = codewords[9][1] * 2d;
                if (crc >> 10 != 0) {
                    codewords[0][1] += 659d;
                }

                // Values 0..1286 index the five-of-13 table and 1287..1364 the two-of-13 table, so
                // for example 1290 gives table2Of13[3]; slot 0 of each character pair is set to
                // 8192 and not read again here.
                for (int i = 0; i < 10; i++) {
                    if (codewords[i][1] >= 1365d) {
                        throw new BarcodeException(ErrorMessages.i());
                    }
                    this.characters[i][0] = 8192d;
                    if (codewords[i][1] >= 1287d) {
                        this.characters[i][1] = table2Of13[(int)(codewords[i][1] - 1287d)];
                    }
                    else {
                        this.characters[i][1] = table5Of13[(int)codewords[i][1]];
                    }
                }
                // CRC bits 0..9 each invert one character within 13 bits, turning a five-bit
                // character into an eight-bit one or a two-bit one into an eleven-bit one.
                for (int i = 0; i < 10; i++) {
                    if ((crc & 1 << i) != 0) {
                        this.characters[i][1] = ~(int)this.characters[i][1] & 8191;
                    }
                }

                for (int i = 0; i < 65; i++) {
                    this.ascenders[i] = (int)this.characters[ascenderCharIndexes[i]][1] >> ascenderBitIndexes[i] & 1;
                    this.descenders[i] = (int)this.characters[descenderCharIndexes[i]][1] >> descenderBitIndexes[i] & 1;
                }

                StringBuilder builder = new StringBuilder();
                // Both flags give F, ascender only A, descender only D, neither T; a '0' goes
                // between bars but not after the last, so bars has 129 characters.
                for (int i = 0; i < 65; i++) {
                    if (this.ascenders[i] != 0) {
                        builder.Append(this.descenders[i] != 0 ? 'F' : 'A');
                    }
                    else {
                        builder.Append(this.descenders[i] != 0 ? 'D' : 'T');
                    }
                    if (i < 64) {
                        builder.Append('0');
                    }
                }

                // Spaces are inserted from the rightmost position leftward so each earlier cut
                // point still falls in the unspaced prefix; tracking 01234567094987654321 with
                // routing 12345 becomes 01 234 567094 987654321 12345.
                this.formattedText = tracking;
                if (routing.Length > 1) {
                    this.formattedText += routing;
                }
                if (routing.Length == 11) {
                    this.formattedText = this.formattedText.Substring(0, 29) + " " + this.formattedText.Substring(29);
                }
                if (routing.Length >= 9) {
                    this.formattedText = this.formattedText.Substring(0, 25) + " " + this.formattedText.Substring(25);
                }
                if (routing.Length >= 5) {
                    this.formattedText = this.formattedText.Substring(0, 20) + " " + this.formattedText.Substring(20);
                }
                this.formattedText = this.formattedText.Substring(0, 11) + " " + this.formattedText.Substring(11);
                this.formattedText = this.formattedText.Substring(0, 5) + " " + this.formattedText.Substring(5);
                this.formattedText = this.formattedText.Substring(0, 2) + " " + this.formattedText.Substring(2);
                this.bars = builder.ToString();
            }
            catch (BarcodeException) {
                throw;
            }
            catch (Exception) {
                // Any other failure, such as int.Parse on a non-digit or Substring on text shorter
                // than 20 characters, is wrapped as BarcodeException with ErrorMessages.h();
                // BarcodeException itself is rethrown unchanged above.
                throw new BarcodeException(ErrorMessages.h());
            }
        }

        /// <summary>
        /// 生成 N-of-13 字符表
        /// </summary>
        private static bool InitializeNof13Table(int[] table, int bitCount, int tableLength) {
            // Non-palindromic values go in as (value, its 13-bit mirror) pairs from the front and
            // palindromes from the back; a value whose mirror is smaller is skipped because the
            // pair was stored when the mirror was visited. Returns true when the two ends meet
            // exactly.
            int lowerIndex = 0;
            int upperIndex = tableLength - 1;
            for (int value = 0; value < 8192; value++) {
                int count = 0;
                for (int bit = 0; bit < 13; bit++) {
                    if ((value & 1 << bit) != 0) {
                        count++;
                    }
                }
                if (count != bitCount) {
                    continue;
                }
                // ReverseBits mirrors 16 bits, so shifting right by 3 drops the three empty low
                // bits and leaves the 13-bit mirror, for example 1 -> 0x8000 -> 0x1000.
                int reversed = ReverseBits(value) >> 3;
                bool symmetric = value == reversed;
                if (reversed < value) {
                    continue;
                }
                if (symmetric) {
                    table[upperIndex] = value;
                    upperIndex--;
                }
                else {
                    table[lowerIndex] = value;
                    lowerIndex++;
                    table[lowerIndex] = reversed;
                    lowerIndex++;
                }
            }
            return lowerIndex == upperIndex + 1;
        }

        /// <summary>
        /// 反转16位
        /// </summary>
        private static int ReverseBits(int value) {
            // Takes bits from the low end of value and pushes each into result from the bottom, so
            // bit k lands at bit 15-k; bits above 15 are ignored.
            int result = 0;
            for (int i = 0; i < 16; i++) {
                result <<= 1;
                result |= value & 1;
                value >>= 1;
            }
            return result;
        }

        /// <summary>
        /// 将二进制数据转换为码字
        /// </summary>
        private bool ConvertToCodewords() {
            // Each division leaves its quotient in binaryData for the next, so the loop peels off
            // mixed-radix digits from the least significant (codeword 9) to the most (codeword 0);
            // it returns false if any division reports an error.
            int length = 13;
            for (int i = 9; i >= 0; i--) {
                short remainder = DivideBinaryData(length, (int)codewords[i][0]);
                if (remainder < 0) {
                    return false;
                }
                codewords[i][1] = remainder;
            }
            return true;
        }

        /// <summary>
        /// 二进制数据除法, 返回余数
        /// </summary>
        private short DivideBinaryData(int length, int divisor) {
            // -1 signals an error to ConvertToCodewords; a real remainder is never negative here
            // because the bytes and divisor are non-negative.
            if (this.binaryData == null) {
                return -1;
            }
            if (length < 2) {
                return -1;
            }
            if (divisor == 0) {
                return -1;
            }
            int remainder = 0;
            int index = 0;
            // With an odd length, byte 0 is divided alone so the rest pair up as 16-bit digits
            // (1-2, 3-4, ..., 11-12), and each remainder carries into the next digit as in long
            // division.
            if (length % 2 == 1) {
                int first = this.binaryData[0];
                remainder = first % divisor;
                first /= divisor;
                this.binaryData[0] = (byte)first;
                index = 1;
            }
            while (index < length) {
                // remainder is below the divisor, at most 1364, so remainder<<16 plus a 16-bit
                // digit stays well inside an int.
                int temp = remainder << 16;
                temp |= this.binaryData[index] << 8;
                temp |= this.binaryData[index + 1];
                remainder = temp % divisor;
                temp /= divisor;
                this.binaryData[index] = temp >> 8;
                this.binaryData[index + 1] = temp & 255;
                index += 2;
            }
            return (short)remainder;
        }

        /// <summary>
        /// 计算11位CRC
        /// </summary>
        private static int GenerateCrc(int[] bytes) {
            // An 11-bit CRC, most significant bit first, with polynomial 0x0F35 and an all-ones
            // start; only the low six bits of byte 0 are fed in, shifted so bit 5 meets the CRC's
            // top bit 10, for 102 input bits in all.
            int polynomial = 0x0F35;
            int crc = 2047;
            int data = bytes[0] << 5;
            for (int bit = 2; bit < 8; bit++) {
                if (((crc ^ data) & 1024) != 0) {
                    crc = crc << 1 ^ polynomial;
                }
                else {
                    crc <<= 1;
                }
                crc &= 2047;
                data <<= 1;
            }
            for (int index = 1; index < 13; index++) {
                // Each remaining byte is shifted left 3 so its bit 7 meets bit 10 and is consumed
                // high bit first.
                data = bytes[index] << 3;
                for (int bit = 0; bit < 8; bit++) {
                    if (((crc ^ data) & 1024) != 0) {
                        crc = crc << 1 ^ polynomial;
                    }
                    else {
                        crc <<= 1;
                    }
                    crc &= 2047;
                    data <<= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// 二进制数据加法
        /// </summary>
        private static bool AddToBinary(int[] bytes, int value) {
            // Adds value to the low 16 bits (bytes 11 and 12), then ripples the carry upward one
            // byte at a time; the loop runs only while the carry is 1 and stops before byte 0, and
            // a digit value of 0..9 never produces a larger carry.
            int length = 13;
            if (bytes == null) {
                return false;
            }
            int sum = bytes[length - 1];
            sum |= bytes[length - 2] << 8;
            sum += value;
            bytes[length - 1] = sum & 255;
            bytes[length - 2] = sum >> 8 & 255;
            int carry = sum >> 16;
            int index = length - 3;
            while (carry == 1 && index > 0) {
                int temp = carry + bytes[index];
                bytes[index] = temp & 255;
                carry = temp >> 8;
                index--;
            }
            return true;
        }

        /// <summary>
        /// 二进制数据乘法
        /// </summary>
        private static bool MultiplyBinary(int[] bytes, int multiplier) {
            int length = 13;
            if (bytes == null) {
                return false;
            }
            // Works on 16-bit digits from the low end (12-11, 10-9, ..., 2-1) and carries the
            // overflow above 16 bits into the next pair; byte 0 is left over because the length is
            // odd, so it is multiplied alone and anything above 8 bits is dropped.
            int carry = 0;
            int index = length - 1;
            while (index > 0) {
                int temp = bytes[index];
                temp |= bytes[index - 1] << 8;
                temp *= multiplier;
                temp += carry;
                bytes[index] = temp & 255;
                bytes[index - 1] = temp >> 8 & 255;
                carry = temp >> 16;
                index -= 2;
            }
            int first = bytes[0];
            first *= multiplier;
            first += carry;
            bytes[0] = first & 255;
            return true;
        }
  }

/*
 * Turns the code held by a BarcodeObject into a sequence of bar and space widths, handed out one
 * module string per element through enumeration. Each enumeration calls Prepare, which checks the
 * code, builds the numeric data string and the readable EncodedText, then encodes the data into a
 * digit string of element widths. Encoding splits the number into four parts and ranks each into
 * four odd and four even element widths. It then picks two finder patterns from a weighted
 * checksum of all those widths. The outer, inner and finder fields are scratch state shared by
 * these steps, so one encode must finish before another starts on the same instance.
 */
namespace Valrozo.Barcodes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;

    internal class DataBarEncoder : IEnumerable<string>
    {
        private const int ExtendedCharacter = 202;
        internal const string FrameMarker = "11";
        private const int ModeOne = 1;
        private const int ModeTwo = 2;
        internal const int ModeThree = 3;
        private const int ModeFour = 4;
        private const int ModeFive = 5;
        private const int ModeSix = 6;
        private const string AllowedSymbols = "*,-./!\"%&'()+:;<=>?_ ";

        /// <summary>
        /// Row 0 holds runs of '0' (space modules) and row 1 runs of '1' (bar modules); index n is
        /// a run of width n + 1.
        /// </summary>
        private static readonly string[][] ModuleStrings = new string[][]
        {
            new string[] { "0", "00", "000", "0000", "00000", "000000", "0000000", "00000000", "000000000", "0000000000" },
            new string[] { "1", "11", "111", "1111", "11111", "111111", "1111111", "11111111", "111111111", "1111111111" }
        };

        private BarcodeObject barcode;
        private bool rightFinderFlag;
        /// <summary>
        /// Outer group fields are set by SetOuterParameters for one value and read straight after
        /// by EncodeSymbol; in every group the odd and even module counts add to 16, and oddTotal
        /// times evenTotal is the group size, e.g. 31 * 34 = 1054 = 2014 - 961 + 1.
        /// </summary>
        private int outerGroup;
        private int outerOffset;
        private int outerOddModules;
        private int outerEvenModules;
        private int outerOddMaxWidth;
        private int outerEvenMaxWidth;
        private int outerOddTotal;
        private int outerEvenTotal;
        /// <summary>
        /// Inner group fields work the same way through SetInnerParameters; here the odd and even
        /// module counts add to 15.
        /// </summary>
        private int innerGroup;
        private int innerOffset;
        private int innerOddModules;
        private int innerEvenModules;
        private int innerOddMaxWidth;
        private int innerEvenMaxWidth;
        private int innerOddTotal;
        private int innerEvenTotal;
        /// <summary>
        /// Digit string of element widths from the last Prepare; empty when the data could not be
        /// encoded.
        /// </summary>
        private string symbols = "";
        /// <summary>
        /// Finder strings are filled by SetFinderPatterns during one encode and cleared again at
        /// its end.
        /// </summary>
        private string leftFinder = "";
        private string rightFinder = "";
        protected internal int Mode = ModeOne;
        private bool includeApplicationIdentifier = true;
        private bool includeLinkageFlagInText;

        public DataBarEncoder(BarcodeObject barcode)
        {
            this.leftFinder = "";
            this.rightFinder = "";
            this.barcode = barcode;
        }

        internal string EncodedText { get; private set; }

        internal bool IsValid { get; private set; }

        /// <summary>
        /// Prepare runs on every enumeration, so each pass reflects the current Code and Mode. Even
        /// positions yield spaces and odd ones bars, and the symbol starts with FrameMarker, so the
        /// first two elements are a 1-wide space and a 1-wide bar; a digit '3' yields "000" or
        /// "111".
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            this.Prepare();
            for (int position = 0; position < this.symbols.Length; position++)
            {
                char digit = this.symbols[position];
                yield return ModuleStrings[position % 2][digit - '1'];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private void Prepare()
        {
            string code;
            string data;
            code = this.barcode.Code;
            // IsValid is set first, because BuildDataString reads it for the linkage flag.
            this.IsValid = IsValidCode(code);
            data = this.BuildDataString(code);
            this.symbols = this.BuildSymbol(data);
        }

        /// <summary>
        /// True only when the trimmed code has at least 14 characters, the first 14 characters of
        /// the untrimmed code are all digits and the first is not '0'.
        /// </summary>
        private static bool IsValidCode(string code)
        {
            if (code.Trim().Length < 14)
            {
                return false;
            }
            for (int i = 0; i < 14; i++)
            {
                if (!char.IsDigit(code[i]))
                {
                    return false;
                }
            }
            return !(code[0] == '0');
        }

        /// <summary>
        /// Returns the digits to be encoded as one number and sets EncodedText as a side effect; an
        /// empty return means the value is out of range and makes BuildSymbol produce no symbol.
        /// </summary>
        private string BuildDataString(string code)
        {
            StringBuilder data = new StringBuilder();
            StringBuilder text = new StringBuilder();
            StringBuilder digits = new StringBuilder();

            if (this.Mode == ModeOne || this.Mode == ModeFour || this.Mode == ModeFive || this.Mode == ModeSix || this.Mode == ModeThree)
            {
                if (this.includeApplicationIdentifier)
                {
                    text.Append("(01)");
                }
                // Longer codes keep their first 14 characters; shorter ones are padded with
                // leading zeros, so "123" becomes "00000000000123".
                if (code.Length > 14)
                {
                    digits.Append(code.Substring(0, 14));
                }
                else
                {
                    digits.Append(code.PadLeft(14, '0'));
                }

                // Non-digits are skipped in both outputs; the 14th digit goes only into the text,
                // because the check digit is recomputed from the first 13.
                for (int i = 0; i < digits.Length; i++)
                {
                    if (!char.IsDigit(digits[i]))
                    {
                        continue;
                    }
                    if (i < digits.Length - 1)
                    {
                        data.Append(digits[i]);
                    }
                    text.Append(digits[i]);
                }

                // Fewer than 13 digits remain only when characters were skipped; zeros are
                // inserted after the first digit to restore 13.
                if (data.Length < 13)
                {
                    data.Insert(1, new string('0', 13 - data.Length));
                }

                // Mode three has a lower ceiling, and data that cannot be parsed as a number also
                // yields an empty result instead of an exception.
                if (this.Mode == ModeThree)
                {
                    try
                    {
                        if (Convert.ToInt64(data.ToString()) >= 2015133531096L)
                        {
                            return "";
                        }
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
                else if (data.ToString().Length == 13 && Convert.ToInt64(data.ToString()) > 20577821991960L)
                {
                    return "";
                }

                // Every mode except three prefixes the data with a one-digit flag taken from
                // IsValid, making it 14 digits; the text gets it too when includeLinkageFlagInText
                // is set, right after "(01)" if present.
                if (this.Mode != ModeThree)
                {
                    string flag = this.IsValid ? "1" : "0";
                    data.Insert(0, flag);
                    if (this.includeLinkageFlagInText)
                    {
                        text.Insert(this.includeApplicationIdentifier ? 4 : 0, flag);
                    }
                }

                // Mode three data has no flag, so the 13 digits start at index 0; the other modes
                // skip the flag at index 0.
                string checkDigit;
                if (this.Mode == ModeThree)
                {
                    checkDigit = ComputeCheckDigit(data.ToString(0, 13));
                }
                else
                {
                    checkDigit = ComputeCheckDigit(data.ToString(1, 13));
                }
                text.Append(checkDigit);
                // With "(01)" and no flag in the text, it is 4 + 14 + 1 = 19 characters, so the
                // code's own 14th digit is removed and the computed check digit takes its place:
                // "12345678901231" gives "(01)12345678901231".
                if (text.Length > 18)
                {
                    text.Remove(text.Length - 2, 1);
                }
            }
            else if (code.Length == 0)
            {
                data.Append("0000000000000");
                text.Append("0000000000000");
            }
            else
            {
                // Keeps digits, letters, character 202 and the listed punctuation, drops
                // everything else, and truncates to 70 characters.
                StringBuilder filtered = new StringBuilder();
                foreach (char ch in code)
                {
                    if (char.IsDigit(ch) || char.IsUpper(ch) || char.IsLower(ch) || ch == ExtendedCharacter || AllowedSymbols.IndexOf(ch) >= 0)
                    {
                        filtered.Append(ch);
                    }
                }
                string value = filtered.Length > 70 ? filtered.ToString(0, 70) : filtered.ToString();
                data.Append(value);
                text.Append(value);
            }

            this.EncodedText = text.ToString();
            return data.ToString();
        }

        /// <summary>
        /// Weights digits at even indexes by 3 and those at odd indexes by 1, then takes the amount
        /// needed to reach the next multiple of ten. For "1234567890123", the even-index sum is 29
        /// and the odd-index sum is 22; 29 * 3 + 22 = 109, remainder 9, so "1" is returned.
        /// </summary>
        private static string ComputeCheckDigit(string digits)
        {
            char[] chars = digits.ToCharArray();
            int oddSum = 0;
            int evenSum = 0;
            for (int i = 0; i < chars.Length; i++)
            {
                if (i % 2 != 0)
                {
                    oddSum += Convert.ToInt32(char.ToString(chars[i]), 10);
                }
                else
                {
                    evenSum += Convert.ToInt32(char.ToString(chars[i]), 10);
                }
            }
            int remainder = (evenSum * 3 + oddSum) % 10;
            if (remainder == 0)
            {
                return "0";
            }
            return Convert.ToString(10 - remainder);
        }

        /// <summary>
        /// Empty data yields an empty symbol, so enumeration produces no elements; a "-1" result
        /// from EncodeSymbol is turned into an empty symbol too.
        /// </summary>
        protected internal virtual string BuildSymbol(string data)
        {
            string symbol = "";
            if (string.IsNullOrEmpty(data))
            {
                return symbol;
            }
            symbol = this.EncodeSymbol(data);
            if (symbol == "-1")
            {
                symbol = "";
            }
            return symbol;
        }

        /// <summary>
        /// Splits the number by 4537077 into left and right halves, then each half by 1597 into an
        /// outer and an inner value. For 4537078, left and right are both 1, so both outer values
        /// are 0 and both inner values are 1. Since right is below 4537077, rightOuter is at most
        /// 2840, and every inner value is at most 1596, matching the parameter tables.
        /// </summary>
        internal virtual string EncodeSymbol(string data)
        {
            StringBuilder symbol = new StringBuilder();
            long value = Convert.ToInt64(data);
            long left = value / 4537077L;
            long right = value % 4537077L;
            long leftOuter = left / 1597L;
            long leftInner = left % 1597L;
            long rightOuter = right / 1597L;
            long rightInner = right % 1597L;

            // The value's offset within its group is split into an odd rank and an even rank. For
            // leftOuter 1380 the group starts at 961, so 419 gives odd 419 / 34 = 12 and even 419
            // % 34 = 11.
            this.SetOuterParameters(leftOuter);
            string leftOuterOdd = EncodeBinaryValue((leftOuter - this.outerOffset) / this.outerEvenTotal, (long) this.outerOddModules, 4L, (long) this.outerOddMaxWidth, true);
            string leftOuterEven = EncodeBinaryValue((leftOuter - this.outerOffset) % this.outerEvenTotal, (long) this.outerEvenModules, 4L, (long) this.outerEvenMaxWidth, false);
            string leftOuterWidths = "";
            // Odd and even widths are interleaved into eight digits, odd first, left to right.
            for (int i = 0; i <= 3; i++)
            {
                leftOuterWidths += leftOuterOdd.Substring(i, 1);
                leftOuterWidths += leftOuterEven.Substring(i, 1);
            }

            this.SetOuterParameters(rightOuter);
            string rightOuterOdd = EncodeBinaryValue((rightOuter - this.outerOffset) / this.outerEvenTotal, (long) this.outerOddModules, 4L, (long) this.outerOddMaxWidth, true);
            string rightOuterEven = EncodeBinaryValue((rightOuter - this.outerOffset) % this.outerEvenTotal, (long) this.outerEvenModules, 4L, (long) this.outerEvenMaxWidth, false);
            string rightOuterWidths = "";
            // The right outer pair is written mirrored, last element first with even before odd.
            for (int i = 3; i >= 0; i--)
            {
                rightOuterWidths += rightOuterEven.Substring(i, 1);
                rightOuterWidths += rightOuterOdd.Substring(i, 1);
            }

            // Inner values reverse the outer split: the odd rank is the remainder and the even
            // rank the quotient. For 202 in group 1 the odd rank is 202 % 4 = 2 and the even rank
            // 202 / 4 = 50.
            this.SetInnerParameters(leftInner);
            string leftInnerOdd = EncodeBinaryValue((leftInner - this.innerOffset) % this.innerOddTotal, (long) this.innerOddModules, 4L, (long) this.innerOddMaxWidth, false);
            string leftInnerEven = EncodeBinaryValue((leftInner - this.innerOffset) / this.innerOddTotal, (long) this.innerEvenModules, 4L, (long) this.innerEvenMaxWidth, true);
            string leftInnerWidths = "";
            for (int i = 3; i >= 0; i--)
            {
                leftInnerWidths += leftInnerEven.Substring(i, 1);
                leftInnerWidths += leftInnerOdd.Substring(i, 1);
            }

            this.SetInnerParameters(rightInner);
            string rightInnerOdd = EncodeBinaryValue((rightInner - this.innerOffset) % this.innerOddTotal, (long) this.innerOddModules, 4L, (long) this.innerOddMaxWidth, false);
            string rightInnerEven = EncodeBinaryValue((rightInner - this.innerOffset) / this.innerOddTotal, (long) this.innerEvenModules, 4L, (long) this.innerEvenMaxWidth, true);
            string rightInnerWidths = "";
            for (int i = 0; i <= 3; i++)
            {
                rightInnerWidths += rightInnerOdd.Substring(i, 1);
                rightInnerWidths += rightInnerEven.Substring(i, 1);
            }

            // The checksum covers all 32 widths and selects both finders, so it must be computed
            // after every width string is built.
            int checksum = this.ComputeChecksum(leftOuterWidths, leftInnerWidths, rightOuterWidths, rightInnerWidths);
            this.SetFinderPatterns(checksum);
            // The layout is 2 + 8 + 5 + 8 + 8 + 5 + 8 + 2 = 46 width digits.
            symbol.Append(FrameMarker);
            symbol.Append(leftOuterWidths);
            symbol.Append(this.leftFinder);
            symbol.Append(leftInnerWidths);
            symbol.Append(rightInnerWidths);
            symbol.Append(this.rightFinder);
            symbol.Append(rightOuterWidths);
            symbol.Append(FrameMarker);
            // SetFinderPatterns appends to rightFinder, so both finders must start empty for the
            // next encode.
            this.leftFinder = "";
            this.rightFinder = "";
            return symbol.ToString();
        }

        /// <summary>
        /// Converts a rank into the widths of `elements` elements that add to `modules`, each at
        /// most maxWidth. For each element but the last it tries widths from 1 upward, subtracting
        /// how many patterns start with that width, until the rank goes negative. When noNarrow is
        /// false, patterns with no width-1 element are excluded. For example, rank 0 with 4
        /// modules, 4 elements and max width 1 gives "1111".
        /// </summary>
        protected internal static string EncodeBinaryValue(long value, long modules, long elements, long maxWidth, bool noNarrow)
        {
            int narrowMask = 0;
            string widths = "";
            int bar;
            for (bar = 0; bar < elements - 1L; bar++)
            {
                int elementWidth = 1;
                int subValue;
                // narrowMask keeps a bit for the current element while it is still width 1; it is
                // cleared as soon as the element widens.
                narrowMask |= 1 << bar;
                while (true)
                {
                    // Counts the patterns in which the remaining elements share the remaining
                    // modules, before applying the width limits.
                    subValue = CombinationValue((int) (modules - elementWidth - 1L), (int) (elements - bar - 2L));
                    if (!noNarrow && narrowMask == 0 && modules - elementWidth - (elements - bar - 1L) >= elements - bar - 1L)
                    {
                        subValue -= CombinationValue((int) (modules - elementWidth - (elements - bar)), (int) (elements - bar - 2L));
                    }
                    // With two or more elements left, patterns in which one of them exceeds
                    // maxWidth are removed; with one left, the single pattern is removed when that
                    // last element would be too wide.
                    if (elements - bar - 1L > 1L)
                    {
                        int lessValue = 0;
                        for (int maxElement = (int) (modules - elementWidth - (elements - bar - 2L)); maxElement > maxWidth; maxElement--)
                        {
                            lessValue += CombinationValue((int) (modules - elementWidth - maxElement - 1L), (int) (elements - bar - 3L));
                        }
                        subValue -= lessValue * (int) (elements - 1L - bar);
                    }
                    else if (modules - elementWidth > maxWidth)
                    {
                        subValue--;
                    }
                    value -= subValue;
                    if (value < 0L)
                    {
                        break;
                    }
                    elementWidth++;
                    narrowMask &= ~(1 << bar);
                }
                // The subtraction that overshot is undone, leaving the rank relative to the chosen
                // width.
                value += subValue;
                modules -= elementWidth;
                widths += Convert.ToString(elementWidth);
            }
            // The last element takes whatever modules remain.
            widths += Convert.ToString(modules);
            return widths;
        }

        /// <summary>
        /// Computes the binomial coefficient by interleaving multiplications and exact divisions to
        /// keep intermediates small. For count 5 and chosen 2: 5 / 1 = 5, then 5 * 4 = 20 / 2 = 10,
        /// giving 10; count 0 and chosen 0 give 1.
        /// </summary>
        protected internal static int CombinationValue(int count, int chosen)
        {
            int maxDenominator;
            int minDenominator;
            if (count - chosen > chosen)
            {
                minDenominator = chosen;
                maxDenominator = count - chosen;
            }
            else
            {
                minDenominator = count - chosen;
                maxDenominator = chosen;
            }
            int result = 1;
            int divisor = 1;
            for (int i = count; i > maxDenominator; i--)
            {
                result *= i;
                if (divisor <= minDenominator)
                {
                    result /= divisor;
                    divisor++;
                }
            }
            for (; divisor <= minDenominator; divisor++)
            {
                result /= divisor;
            }
            return result;
        }

        /// <summary>
        /// Multiplies each of the 32 width digits by a fixed weight and reduces the total modulo
        /// 79, giving a result from 0 to 78.
        /// </summary>
        private int ComputeChecksum(string leftOuter, string leftInner, string rightOuter, string rightInner)
        {
            int[] leftOuterWeights = new int[] { 1, 3, 9, 0x1b, 2, 6, 0x12, 0x36 };
            int[] leftInnerWeights = new int[] { 4, 12, 0x24, 0x1d, 8, 0x18, 0x48, 0x3a };
            int[] rightOuterWeights = new int[] { 0x10, 0x30, 0x41, 0x25, 0x20, 0x11, 0x33, 0x4a };
            int[] rightInnerWeights = new int[] { 0x40, 0x22, 0x17, 0x45, 0x31, 0x44, 0x2e, 0x3b };
            int leftOuterSum = 0;
            int leftInnerSum = 0;
            int rightOuterSum = 0;
            int rightInnerSum = 0;
            for (int i = 0; i < 8; i++)
            {
                leftOuterSum += Convert.ToInt32(leftOuter.Substring(i, 1)) * leftOuterWeights[i];
                rightInnerSum += Convert.ToInt32(rightInner.Substring(i, 1)) * rightInnerWeights[i];
            }
            // Left inner and right outer digits are read back to front against their weights.
            for (int i = 0, j = 7; j >= 0; i++, j--)
            {
                leftInnerSum += Convert.ToInt32(leftInner.Substring(j, 1)) * leftInnerWeights[i];
                rightOuterSum += Convert.ToInt32(rightOuter.Substring(j, 1)) * rightOuterWeights[i];
            }
            return (leftOuterSum + leftInnerSum + rightOuterSum + rightInnerSum) % 79;
        }

        /// <summary>
        /// Picks one of five groups by range: 0 to 160, 161 to 960, 961 to 2014, 2015 to 2714 and
        /// 2715 to 2840. A value above 2840 matches none, and the fields keep their previous
        /// values.
        /// </summary>
        private void SetOuterParameters(long value)
        {
            if (value <= 160L)
            {
                this.outerGroup = 1;
                this.outerOffset = 0;
                this.outerOddModules = 12;
                this.outerEvenModules = 4;
                this.outerOddMaxWidth = 8;
                this.outerEvenMaxWidth = 1;
                this.outerOddTotal = 161;
                this.outerEvenTotal = 1;
            }
            else if (value <= 960L)
            {
                this.outerGroup = 2;
                this.outerOffset = 161;
                this.outerOddModules = 10;
                this.outerEvenModules = 6;
                this.outerOddMaxWidth = 6;
                this.outerEvenMaxWidth = 3;
                this.outerOddTotal = 80;
                this.outerEvenTotal = 10;
            }
            else if (value <= 2014L)
            {
                this.outerGroup = 3;
                this.outerOffset = 961;
                this.outerOddModules = 8;
                this.outerEvenModules = 8;
                this.outerOddMaxWidth = 4;
                this.outerEvenMaxWidth = 5;
                this.outerOddTotal = 31;
                this.outerEvenTotal = 34;
            }
            else if (value <= 2714L)
            {
                this.outerGroup = 4;
                this.outerOffset = 2015;
                this.outerOddModules = 6;
                this.outerEvenModules = 10;
                this.outerOddMaxWidth = 3;
                this.outerEvenMaxWidth = 6;
                this.outerOddTotal = 10;
                this.outerEvenTotal = 70;
            }
            else if (value <= 2840L)
            {
                this.outerGroup = 5;
                this.outerOffset = 2715;
                this.outerOddModules = 4;
                this.outerEvenModules = 12;
                this.outerOddMaxWidth = 1;
                this.outerEvenMaxWidth = 8;
                this.outerOddTotal = 1;
                this.outerEvenTotal = 126;
            }
        }

        /// <summary>
        /// Picks one of four groups covering 0 to 1596, the full range of a remainder by 1597.
        /// </summary>
        private void SetInnerParameters(long value)
        {
            if (value <= 335L)
            {
                this.innerGroup = 1;
                this.innerOffset = 0;
                this.innerOddModules = 5;
                this.innerEvenModules = 10;
                this.innerOddMaxWidth = 2;
                this.innerEvenMaxWidth = 7;
                this.innerOddTotal = 4;
                this.innerEvenTotal = 84;
            }
            else if (value <= 1035L)
            {
                this.innerGroup = 2;
                this.innerOffset = 336;
                this.innerOddModules = 7;
                this.innerEvenModules = 8;
                this.innerOddMaxWidth = 4;
                this.innerEvenMaxWidth = 5;
                this.innerOddTotal = 20;
                this.innerEvenTotal = 35;
            }
            else if (value <= 1515L)
            {
                this.innerGroup = 3;
                this.innerOffset = 1036;
                this.innerOddModules = 9;
                this.innerEvenModules = 6;
                this.innerOddMaxWidth = 6;
                this.innerEvenMaxWidth = 3;
                this.innerOddTotal = 48;
                this.innerEvenTotal = 10;
            }
            else if (value <= 1596L)
            {
                this.innerGroup = 4;
                this.innerOffset = 1516;
                this.innerOddModules = 11;
                this.innerEvenModules = 4;
                this.innerOddMaxWidth = 8;
                this.innerEvenMaxWidth = 1;
                this.innerOddTotal = 81;
                this.innerEvenTotal = 1;
            }
        }

        /// <summary>
        /// The checksum is shifted past 8 and 72, mapping 0..78 onto 0..80; the quotient by 9 picks
        /// the left finder and the remainder the right. Checksum 10 becomes 11, giving left "35511"
        /// and right index 2.
        /// </summary>
        private void SetFinderPatterns(int checksum)
        {
            string[] finders = new string[] { "38211", "35511", "33711", "31911", "27411", "25611", "23811", "15711", "13911" };
            int value = checksum;
            if (value >= 8)
            {
                value++;
            }
            if (value >= 72)
            {
                value++;
            }
            this.leftFinder = finders[value / 9];
            int rightIndex = value % 9;
            // Records whether the right finder came from index 3; the flag is not read within this
            // code.
            this.rightFinderFlag = rightIndex == 3;
            // The right finder is written reversed, so index 2 gives "11733"; this relies on
            // rightFinder being empty beforehand.
            for (int i = 4; i >= 0; i--)
            {
                this.rightFinder += finders[rightIndex].Substring(i, 1);
            }
        }
    }
}

/*
 * Turns a digit string into a sequence of module patterns. The constructor appends a weighted
 * check digit, and the static constructor precomputes one pattern per digit plus start and stop.
 * Enumeration yields start, then one pattern per digit, then stop. Each pattern is a string of '1'
 * (bar module) and '0' (space module) characters for a renderer to read bit by bit.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes {
    internal class CheckedPatternSequence : IEnumerable<string> {
        private string codeText;
        private static readonly string startPattern;
        private static readonly string stopPattern;
        private static readonly string[] patterns;

        internal CheckedPatternSequence(string value) {
            // The check digit becomes part of the code text, so it is encoded like any other
            // digit.
            codeText = value + ComputeCheckDigit(value);
        }

        /// <summary>
        /// Weights digits 3, 1, 3, ... starting from the rightmost and returns the amount needed to
        /// reach a multiple of 10; e.g. "123" gives 3*(3+1)+2 = 14, so the result is 6. An empty
        /// string gives 0, and a non-digit makes int.Parse throw FormatException.
        /// </summary>
        private static int ComputeCheckDigit(string value) {
            var _num2 = 0;
            var _num3 = 0;
            var _flag = true;
            var _num4 = 0;
            var _num6 = value.Length - 1;
            while (true) {
                if (_num6 < 0) {
                    break;
                }
                var _char3 = (value[_num6]);
                if (_flag)
                    _num3 = ((_num3 + int.Parse(_char3.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)));
                else
                    _num2 = ((_num2 + int.Parse(_char3.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)));
                _flag = (!_flag);
                _num6--;
            }
            _num4 = (_num3 * 3 + _num2);
            var _num5 = (_num4 % 10);
            if (_num5 != 0)
                _num5 = (10 - _num5);
            return (_num5);
        }

        static CheckedPatternSequence() {
            string _str2 = ("100000");
            string _str3 = ("10000");
            string[] _strArr = new [] { ("001100"), ("100010"), ("010010"), ("110000"), ("001010"), ("101000"), ("011000"), ("000110"), ("100100"), ("010100") };
            // The source strings list element widths, with 1 for wide and 0 for narrow;
            // BuildPattern expands them to modules, e.g. "001100" becomes "10110010".
            startPattern = (BuildPattern(_str2));
            stopPattern = (BuildPattern(_str3));
            patterns = (new string[12]);
            var _num = 0;
            while (_num < 10) {
                var _str4 = (_strArr[_num]);
                patterns[(_num)] = (BuildPattern(_str4));
                (_num)++;
            }
            // Start and stop sit right after the digit patterns, so DigitValue results 0-9 index
            // directly and start and stop use the fixed slots 10 and 11.
            patterns[(10)] = (startPattern);
            patterns[(11)] = (stopPattern);
        }

        /// <summary>
        /// Alternates bar and space starting with a bar, emitting one module for '0' and two for
        /// '1'; any other character throws BarcodeException.
        /// </summary>
        private static string BuildPattern(string value) {
            var _flag = (true);
            var _num2 = (0);
            var _sb3 = (new StringBuilder());
            while (_num2 < value.Length) {
                var _char3 = (_flag ? '1' : '0');
                var _char4 = (value[_num2]);
                if (((short) _char4) == 48)
                    _sb3.Append((_char3));
                else if (((short) _char4) == 49)
                    _sb3.Append((_char3)).Append((_char3));
                else
                    throw (new BarcodeException("The character is illegal."));
                _flag = (!_flag);
                (_num2)++;
            }
            return _sb3.ToString();
        }

        /// <summary>
        /// Converts a digit character to its pattern index; characters that char.IsDigit rejects
        /// throw BarcodeException.
        /// </summary>
        private static int DigitValue(char value) {
            if (char.IsDigit(value))
                return ((short) value) - 48;
            else
                throw (new BarcodeException("The character is illegal."));
        }

        public IEnumerator<string> GetEnumerator() {
            yield return (patterns[10]);
            var _num2 = (0);
            var _num3 = (codeText.Length);
            while (_num2 < _num3) {
                var _char3 = (codeText[_num2]);
                var _str2 = (patterns[(DigitValue(_char3))]);
                yield return (_str2);
                (_num2)++;
            }
            yield return (patterns[11]);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return (this.GetEnumerator());
        }
    }
}

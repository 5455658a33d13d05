/*
 * Draws an interleaved bar and space symbol from PostnetBarcode patterns in three passes that
 * share the running x position: the start pattern, then the paired data patterns, then the stop
 * pattern. Start and stop are read as binary module strings, where each 1 bit is a narrow
 * full-height bar and each 0 bit a narrow gap. Data patterns are consumed two at a time: the first
 * gives bar widths and the second the following space widths, with a set bit meaning wide.
 * base.MeasureArea runs once every rectangle is added.
 */
using System;
using System.Drawing;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes {
    internal class Interleaved2Of5Renderer : global::BarcodeRenderer {
        internal Interleaved2Of5Renderer(BarcodeObject value) : base(value) {
            // Empty
        }

        internal override BarcodeGeometry DrawSymbol(BarcodeGeometry objSvgWriter, BarcodeRenderer2 svgWriterMetrics) {
            // Bit positions index this table, so every pattern must fit in 15 bits.
            var _arr = (new int[15]{ 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384 });
            var emptyPointF = new PointF();
            var _num6 = (svgWriterMetrics.GetDimensionWidth());
            var _num7 = (emptyPointF.X);
            var _num8 = ((emptyPointF.Y + svgWriterMetrics.GetBarHeight()));
            var _num9 = (0);
            var itfTable = new global::PostnetBarcode(Barcode.Code);
            var _str2 = (itfTable.GetStartPattern());
            var _num10 = (Convert.ToInt32(_str2, 2));
            var _num2 = (_str2.Length - 1);
            while (_num2 >= 0) {
                if ((((_num10 & _arr[_num2])) >> _num2) == 1) {
                    var _num11 = (_num7);
                    var _num12 = (emptyPointF.Y);
                    _num7 = (float) ((_num7 + _num6));
                    var _num13 = (_num7 - _num11);
                    var _num14 = (_num8 - _num12);
                    objSvgWriter.AddRectangle(new RectangleF((_num11), (_num12), (_num13), (_num14)));
                    (_num9)++;
                } else {
                    _num7 = (float) ((_num7 + _num6));
                }
                (_num2)--;
            }
            var codeItfTable = itfTable.GetEnumerator();
            while (codeItfTable.MoveNext()) {
                _str2 = (codeItfTable.Current);
                _num10 = (Convert.ToInt32(_str2, 2));
                // Patterns come in pairs: the one just read drives the bars and this next one the
                // spaces after them.
                codeItfTable.MoveNext();
                var _str3 = (codeItfTable.Current);
                var _num19 = (Convert.ToInt32(_str3, 2));
                // Only the bar pattern's length drives the loop, so the space pattern is read at
                // the same bit positions.
                var _num5 = (_str2.Length - 1);
                while (_num5 >= 0) {
                    var _num20 = (_num7);
                    var _num21 = (emptyPointF.Y);
                    // Bar width is narrow plus narrow*(ratio-1) when the bit is set; with narrow 1
                    // and WideNarrowRatio 3, a set bit gives 3 and a clear bit gives 1.
                    _num7 = (float) ((_num7 + _num6) + (_num6 * (((_arr[_num5] & _num10)) >> _num5) * (Barcode.BarcodeStyle.WideNarrowRatio - 1f)));
                    var _num22 = (_num7 - _num20);
                    var _num23 = (_num8 - _num21);
                    objSvgWriter.AddRectangle(new RectangleF((_num20), (_num21), (_num22), (_num23)));
                    (_num9)++;
                    // The following space is advanced the same way from the paired pattern,
                    // without drawing anything.
                    _num7 = (float) ((_num7 + _num6) + (_num6 * (((_arr[_num5] & _num19)) >> _num5) * (Barcode.BarcodeStyle.WideNarrowRatio - 1f)));
                    (_num5)--;
                }
            }
            _str2 = (itfTable.GetStopPattern());
            _num10 = (Convert.ToInt32(_str2, 2));
            var _num3 = (_str2.Length - 1);
            while (_num3 >= 0) {
                if ((((_num10 & _arr[_num3])) >> _num3) == 1) {
                    var _num15 = (_num7);
                    var _num16 = (emptyPointF.Y);
                    _num7 = (float) ((_num7 + _num6));
                    var _num17 = (_num7 - _num15);
                    var _num18 = (_num8 - _num16);
                    objSvgWriter.AddRectangle(new RectangleF((_num15), (_num16), (_num17), (_num18)));
                    (_num9)++;
                } else {
                    _num7 = (float) ((_num7 + _num6));
                }
                (_num3)--;
            }
            base.MeasureArea(objSvgWriter, svgWriterMetrics);
            return objSvgWriter;
        }
    }
}

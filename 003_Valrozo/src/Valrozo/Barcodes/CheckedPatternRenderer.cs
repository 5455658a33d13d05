/*
 * Draws a module-based symbol. Each pattern string from CheckedPatternSequence is read as binary:
 * every 1 bit becomes one bar of symbol width and full bar height, and every 0 bit leaves a gap of
 * the same width. Bars are placed left to right from x = 0, and base.MeasureLayout runs only after
 * all rectangles are added.
 */
using System;
using System.Drawing;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes {
    internal class CheckedPatternRenderer : BarcodeRendererBase {
        internal CheckedPatternRenderer(BarcodeObject value) : base(value) {
            // Empty
        }

        internal override BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 objSvgWriter, BarcodeLayout svgWriterMetrics) {
            // Bit positions index this table, so each pattern must be at most 15 characters long.
            var _arr = (new int[15]{ 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384 });
            var emptyPointF = new PointF();
            var _num2 = (svgWriterMetrics.GetSymbolWidth());
            var _num3 = (emptyPointF.X);
            var _num4 = ((emptyPointF.Y + svgWriterMetrics.GetBarHeight()));
            var _num5 = (0);
            var codeItfTable = new CheckedPatternSequence(barcode.Code);
            foreach (var _str2 in codeItfTable) {
                var _num6 = (Convert.ToInt32(_str2, 2));
                var _num7 = (_str2.Length - 1);
                // Walks from the highest bit down so the first character of the string is drawn
                // first; e.g. "1101" parses to 13 and yields bar, bar, gap, bar.
                while (_num7 >= 0) {
                    if (((_num6 & _arr[_num7]) >> _num7) == 1) {
                        var _num8 = (_num3);
                        var _num9 = (emptyPointF.Y);
                        _num3 = (float) (_num3 + _num2);
                        var _num10 = (_num3 - _num8);
                        var _num11 = (_num4 - _num9);
                        objSvgWriter.aw(new RectangleF((_num8), (_num9), (_num10), (_num11)));
                        (_num5)++;
                    } else {
                        _num3 = (float) (_num3 + _num2);
                    }
                    (_num7)--;
                }
            }
            base.MeasureLayout(objSvgWriter, svgWriterMetrics);
            return objSvgWriter;
        }
    }
}

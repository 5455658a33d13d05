/*
 * Draws a four-state style symbol. Each character of the strings yielded by FourStateBarcode fills
 * one column of symbol width, and its letter selects which vertical band of the bar height is
 * filled. After drawing, the sequence's display text is stored and then returned by
 * FormatCodeText, so text formatting depends on ArrangeLayout having run first.
 */
using System.Drawing;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes {
    internal class CodabarRenderer : BarcodeRendererBase {
        private string codeText = "";

        internal CodabarRenderer(BarcodeObject value) : base(value) {
            // Empty
        }

        internal override string FormatCodeText(string value) {
            // Until ArrangeLayout has stored a display text, this falls back to the base
            // formatting.
            if (codeText == string.Empty)
                return base.FormatCodeText(value);
            else
                return codeText;
        }

        internal override BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 objSvgWriter, BarcodeLayout svgWriterMetrics) {
            var _num9 = (svgWriterMetrics.GetSymbolWidth());
            var emptyPointF = new PointF();
            var pointF4 = new PointF(emptyPointF.X, emptyPointF.Y);
            // Splits the bar height at 43/125; with a height of 125, 'A' fills 0-82, 'D' fills
            // 43-125, 'F' fills 0-125 and 'T' fills 43-86.
            var _num2 = (svgWriterMetrics.GetBarHeight() * 43f / 125f);
            var _num3 = ((pointF4.Y + _num2));
            var _num4 = (svgWriterMetrics.GetBarHeight() - _num2);
            var _num10 = pointF4.X;
            var ucEanSupPart = new FourStateBarcode(barcode.Code);
            foreach (var _current7 in ucEanSupPart) {
                var _str4 = _current7;
                var _num5 = 0;
                while (_num5 < _str4.Length) {
                    var _char3 = (_str4[_num5]);
                    switch (_char3) {
                        case 'A':
                            objSvgWriter.aw(new RectangleF(((float) _num10), pointF4.Y, ((float) _num9), ((float) _num4)));
                            break;
                        case 'D':
                            objSvgWriter.aw(new RectangleF(((float) _num10), ((float) _num3), ((float) _num9), ((float) _num4)));
                            break;
                        case 'E':
                            break;
                        case 'F':
                            objSvgWriter.aw(new RectangleF(((float) _num10), pointF4.Y, ((float) _num9), ((float) (svgWriterMetrics.GetBarHeight()))));
                            break;
                        case 'T':
                            objSvgWriter.aw(new RectangleF(((float) _num10), ((float) (_num3)), ((float) _num9), ((float) (_num2))));
                            break;
                        default:
                            break;
                    }
                    // The column advances for every character, so 'E' and unrecognised letters
                    // leave a blank column.
                    _num10 = (_num10 + _num9);
                    (_num5)++;
                }
            }
            base.MeasureLayout(objSvgWriter, svgWriterMetrics);
            codeText = ucEanSupPart.displayText;
            return objSvgWriter;
        }
    }
}

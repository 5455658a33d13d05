/*
 * Draws each DecodeContext's outline onto a bitmap, adding its text in a white box when labels are
 * switched on. Render draws only when the path list is non-empty and context.a().o() is true. The
 * color, bitmap and label switch all come from context.a().
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class SegmentRenderer : FrameStrategy {
    private static void Draw(PathList paths, System.Drawing.Color color, Bitmap image, bool showText) {
        Pen pen = new Pen(color, 2);
        System.Drawing.Brush brush = new SolidBrush(color);
        Font font = new Font("Arial", 8, FontStyle.Regular);
        Graphics graphics = Graphics.FromImage(image);
        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        try {
            foreach (DecodeContext item in paths) {
                System.Drawing.Point[] leftPoints = item.q();
                System.Drawing.Point[] rightPoints = item.b();
                // An exception on one item is caught and ignored, so the remaining items are still
                // drawn.
                try {
                    if ((leftPoints.Length >= 2) && (rightPoints.Length >= 2)) {
                        // Five points close the outline: left0, left1, right0, right1, then left0
                        // again.
                        graphics.DrawLines(pen, new System.Drawing.Point[5]{leftPoints[0], leftPoints[1], rightPoints[0], rightPoints[1], leftPoints[0]});
                        if (((showText && (item.s() != null)) && (item.s().Length > 0))) {
                            RectangleF labelBounds = new RectangleF(item.e().Location, graphics.MeasureString(item.s(), font));
                            graphics.FillRectangle(Brushes.White, labelBounds);
                            graphics.DrawString(item.s(), font, brush, labelBounds);
                        }
                    }
                }
                catch (Exception) {
                }
            }
        }
        finally {
            // The Graphics, pen, brush and font are disposed even if the loop throws.
            graphics.Dispose();
            pen.Dispose();
            brush.Dispose();
            font.Dispose();
        }
    }
    internal override void Render(RenderContext context) {
        if ((context.b().Count > 0) && context.a().o()) {
            Draw(context.b(), context.a().i(), context.a().d(), context.a().b());
        }
    }
}

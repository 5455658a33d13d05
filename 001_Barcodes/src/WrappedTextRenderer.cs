/*
 * Turns a stream of '1', '0' and newline characters into square cells added to the geometry, row
 * by row from the origin, then measures the area.
 */
using System.Drawing;
using Valrozo.Barcodes;

internal class WrappedTextRenderer : BarcodeRenderer
{
  public WrappedTextRenderer(BarcodeObject A_0) : base(A_0)
  {
  }

  internal override BarcodeGeometry DrawSymbol(BarcodeGeometry A_0, BarcodeRenderer2 A_1)
  {
    float num1 = A_1.GetDimensionWidth();
    // Height reuses the width value, so every cell is square; other characters are skipped.
    float num2 = A_1.GetDimensionWidth();
    PointF point = (PointF) this.Origin;
    float x = point.X;
    float num3 = point.Y;
    foreach (char a in new DataMatrixCodewordStream(this.Barcode))
    {
      if ((int) a == 10)
      {
        num3 += num2;
        x = point.X;
      }
      else if ((int) a == 49)
      {
        A_0.AddRectangle(new RectangleF(x, num3, num1, num2));
        x += num1;
      }
      else if ((int) a == 48)
        x += num1;
    }
    base.MeasureArea(A_0, A_1);
    return A_0;
  }
}

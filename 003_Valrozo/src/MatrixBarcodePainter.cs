/*
 * Lays out the barcode's character stream as a grid of square modules from Origin, one row per
 * newline, before the base measuring step.
 */
using System.Drawing;

internal class MatrixBarcodePainter : BarcodeRendererBase
{
	public MatrixBarcodePainter(Valrozo.Barcodes.BarcodeObject barcodeObject)
		: base(barcodeObject)
	{
	}

	internal override BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 canvas, BarcodeLayout layout)
	{
		PointF origin = (PointF)Origin;
		float moduleWidth = layout.GetSymbolWidth();
		// Height reuses the symbol width, so modules are square.
		float moduleHeight = layout.GetSymbolWidth();
		float x = origin.X;
		float y = origin.Y;
		foreach (char item in new DataMatrixBitStream(barcode))
		{
			if (item == '\n')
			{
				y += moduleHeight;
				x = origin.X;
				continue;
			}
			// Only '1' adds a rectangle; '0' just advances, and other characters move nothing.
			if (item == '1')
			{
				canvas.aw(new RectangleF(x, y, moduleWidth, moduleHeight));
				x += moduleWidth;
			}
			else if (item == '0')
			{
				x += moduleWidth;
			}
		}
		base.MeasureLayout(canvas, layout);
		return canvas;
	}
}

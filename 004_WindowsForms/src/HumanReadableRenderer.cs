/*
 * Draws a barcode as one-module-wide bars whose height and vertical position depend on each
 * character of the encoder's rows. Arrange paints them, runs the base measuring, then keeps the
 * encoder's formatted text; FormatText returns that text afterwards, and uses the base formatting
 * before Arrange has run or when the kept text is empty.
 */
using Valrozo.Barcodes.Writing;
using Valrozo.Barcodes.Writing.WindowsForms;
using System.Collections.Generic;
using System.Drawing;

internal class HumanReadableRenderer : BarcodeRendererBase
{
	private string cachedText = "";

	internal HumanReadableRenderer(BarcodeObject barcodeObject)
		: base(barcodeObject)
	{
	}

	internal override string FormatText(string text)
	{
		if (cachedText == string.Empty)
		{
			return base.FormatText(text);
		}
		return cachedText;
	}

	internal override DrawingSurface Arrange(DrawingSurface surface, BarcodeLayout layout)
	{
		PointF origin = default(PointF);
		float moduleWidth = layout.DimensionXPixels();
		float x = origin.X;
		float top = origin.Y;
		// With a bar height of 125 px, the upper part is 43 px, splitY is 43 and the lower part is
		// 82 px.
		float upperHeight = layout.BarHeightPixels() * 43f / 125f;
		float splitY = top + upperHeight;
		float lowerHeight = layout.BarHeightPixels() - upperHeight;
		Pdf417Encoder encoder = new Pdf417Encoder(Barcode.Code);
		using (IEnumerator<string> enumerator = encoder.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				string row = enumerator.Current;
				// x is never reset, so each row's modules continue to the right of the previous
				// row's.
				for (int index = 0; index < row.Length; index++)
				{
					switch (row[index])
					{
						case 'A':
							surface.FillRectangle(new RectangleF(x, origin.Y, moduleWidth, lowerHeight));
							break;
						case 'D':
							surface.FillRectangle(new RectangleF(x, splitY, moduleWidth, lowerHeight));
							break;
						case 'F':
							surface.FillRectangle(new RectangleF(x, origin.Y, moduleWidth, layout.BarHeightPixels()));
							break;
						case 'T':
							surface.FillRectangle(new RectangleF(x, splitY, moduleWidth, upperHeight));
							break;
					}
					x += moduleWidth;
				}
			}
		}
		base.MeasureLayout(surface, layout);
		cachedText = encoder.formattedText;
		return surface;
	}
}

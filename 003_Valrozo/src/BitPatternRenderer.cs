/*
 * Lays out bit-pattern barcodes by turning pattern rows into bar rectangles, then lets the base
 * MeasureLayout size the layout.
 */
using System;
using System.Drawing;
using Valrozo.Barcodes;

internal abstract class BitPatternRenderer : BarcodeRendererBase
{
	internal BitPatternRenderer(BarcodeObject barcodeObject)
		: base(barcodeObject)
	{
	}

	internal override BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 target, BarcodeLayout targetLayout)
	{
		float moduleWidth = targetLayout.GetSymbolWidth();
		PointF start = default(PointF);
		float x = start.X;
		float bottom = start.Y + targetLayout.GetBarHeight();
		foreach (string row in GetPatternRows())
		{
			int bits = Convert.ToInt32(row, 2);
			int bit;
			// Each character of the row, leading zeros included, advances x by one module, and
			// each 1 adds a bar: "101" at width 2 gives bars at x 0 and 4.
			for (bit = row.Length - 1; bit >= 0; bit--)
			{
				if (((1 << bit) & bits) != 0)
				{
					float left = x;
					float top = start.Y;
					x += moduleWidth;
					float width = x - left;
					float height = bottom - top;
					target.aw(new RectangleF(left, top, width, height));
					continue;
				}
				x += moduleWidth;
			}
		}
		base.MeasureLayout(target, targetLayout);
		return target;
	}
}

/*
 * Draws a barcode symbol as rectangles on a geometry surface. Each character of each segment built
 * from the barcode's code becomes a full-height bar, a shorter bottom-aligned bar, or nothing,
 * stepping rightwards after every character.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
	internal class BarcodeRenderer : global::BarcodeRenderer
	{
		internal BarcodeRenderer(BarcodeObject barcode) : base(barcode)
		{
		}

		internal override BarcodeGeometry DrawSymbol(BarcodeGeometry surface, BarcodeRenderer2 layout)
		{
			PointF origin = default(PointF);
			float moduleWidth = layout.GetDimensionWidth();
			float x = origin.X;
			layout.GetBarHeight();
			// Short bars are 0.05/0.125 = 0.4 of the full height. With a bar height of 10 this
			// gives 4, so a short bar starts at y 6 and ends level with the full bars' bottom at
			// 10.
			float shortBarHeight = (layout.GetBarHeight() * 0.05f) / 0.125f;
			float barHeight = layout.GetBarHeight();
			float shortBarTop = barHeight - shortBarHeight;
			// The second argument is true only when the barcode's type equals Planet.
			SegmentSequence segments = new SegmentSequence(Barcode.Code, BarcodeType.Planet.Equals(Barcode.BarcodeType));
			using (IEnumerator<string> enumerator = segments.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string segment = enumerator.Current;
					int j = 0;
					while (j < segment.Length)
					{
						switch (segment[j])
						{
							case '1':
							{
								surface.AddRectangle(new RectangleF(x, origin.Y, moduleWidth, layout.GetBarHeight()));
								break;
							}
							case 'D':
							{
								surface.AddRectangle(new RectangleF(x, shortBarTop, moduleWidth, shortBarHeight));
								break;
							}
						}
						// Every character, gap included, advances one module plus a one-module
						// space.
						x += moduleWidth;
						x += moduleWidth;
						j++;
					}
				}
			}
			// Called once, after every rectangle has been added, and the same surface object is
			// then returned.
			base.MeasureArea(surface, layout);
			return surface;
		}
	}
}

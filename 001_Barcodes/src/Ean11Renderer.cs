/*
 * Turns the module patterns from Ean11Encoder into rectangles one module wide, then prints the
 * code's digits under them in three groups. DrawText reads the geometry bounds, so DrawSymbol must
 * fill the geometry first.
 */
using Valrozo.Barcodes;
using BarcodeCanvas = ITransform;
using System;
using System.Collections.Generic;
using System.Drawing;
internal class Ean11Renderer : BarcodeRenderer
{
	internal Ean11Renderer(Valrozo.Barcodes.BarcodeObject barcode) : base(barcode)
	{
	}
	internal override BarcodeGeometry DrawSymbol(BarcodeGeometry geometry, BarcodeRenderer2 renderer)
	{
		int[] bitMasks = new int[]
		{
			1,
			2,
			4,
			8,
			16,
			32,
			64,
			128,
			256,
			512,
			1024,
			2048,
			4096,
			8192,
			16384
		};
		PointF origin = default(PointF);
		float moduleWidth = renderer.GetDimensionWidth();
		float x = origin.X;
		float bottom = origin.Y + renderer.GetBarHeight();
		Ean11Encoder encoder = new Ean11Encoder(Barcode.Code);
		using (IEnumerator<string> enumerator = encoder.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				string pattern = enumerator.Current;
				int bits = Convert.ToInt32(pattern, 2);
				// Walking i from the top bit down reads the pattern left to right: "0100111"
				// parses to 39, so i=6 (mask 64) is a space and i=5 (mask 32) is a bar.
				for (int i = pattern.Length - 1; i >= 0; i--)
				{
					if ((bitMasks[i] & bits) >> i != 0)
					{
						float left = x;
						float top = origin.Y;
						// Each set bit becomes its own rectangle, so a run such as "111" gives
						// three touching bars, not one wide bar.
						x += moduleWidth;
						float width = x - left;
						float height = bottom - top;
						geometry.AddBar(new RectangleF(left, top, width, height));
					}
					else
					{
						x += moduleWidth;
					}
				}
			}
		}
		base.MeasureArea(geometry, renderer);
		return geometry;
	}
	internal override void DrawText(BarcodeCanvas canvas, BarcodeGeometry geometry, BarcodeRenderer2 renderer)
	{
		// The leading is set before the visibility check, so it applies even when no text is
		// drawn.
		renderer.SetTextLeading(-renderer.GetTextHeight() / 2);
		if (!Barcode.BarcodeStyle.TextVisible)
		{
			return;
		}
		RectangleF bounds = geometry.GetBounds();
		SizeF digitSize = canvas.MeasureString("0", Barcode.BarcodeStyle.TextFont);
		float offset = 0f;
		// The offset makes six digit widths end at the far edge of the right group's 42-module
		// field; when the digits are wider, it stays 0.
		if (digitSize.Width * 6f < renderer.GetDimensionWidth() * 42)
		{
			offset = renderer.GetDimensionWidth() * 42 - digitSize.Width * 6f;
		}
		float textHeight = renderer.GetTextHeight();
		// The Substring calls need Barcode.Code to hold at least seven characters. The first
		// character is drawn one digit width left of the bars.
		canvas.DrawString(Barcode.Code.Substring(0, 1), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, bounds.Left - digitSize.Width, bounds.Bottom - textHeight / 2f);
		StringFormat format = new StringFormat();
		format.Alignment = StringAlignment.Center;
		// The field starts after the three-module start guard and spans six seven-module digits.
		// It is filled with the background colour before the digits are drawn.
		RectangleF area = new RectangleF((float)(Math.Ceiling((double)bounds.Left) + Math.Ceiling(renderer.GetDimensionWidth() * 3d)), bounds.Bottom - textHeight / 2f, (float)Math.Ceiling(renderer.GetDimensionWidth() * 42d), textHeight);
		canvas.FillRectangle(Barcode.BarcodeStyle.BackgroundColor, area);
		canvas.DrawString(Barcode.Code.Substring(1, 6), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, area, format);
		area = new RectangleF((float)(Math.Ceiling((double)bounds.Left) + Math.Ceiling(renderer.GetDimensionWidth() * 49d)), bounds.Bottom - textHeight / 2f, (float)Math.Ceiling(renderer.GetDimensionWidth() * 42d), textHeight);
		canvas.FillRectangle(Barcode.BarcodeStyle.BackgroundColor, area);
		canvas.DrawString(Barcode.Code.Substring(7), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, area.X + offset, area.Y);
	}
}

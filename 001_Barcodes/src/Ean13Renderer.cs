/*
 * Draws an EAN-13 symbol from Ean13Encoder patterns and prints its digits below. DrawSymbol writes
 * the completed code and check digit back to the barcode object. It then builds one rectangle per
 * dark module and shortens most bars to leave room for text, while the guard bars stay long.
 * DrawText reads the geometry bounds and the rewritten code.
 */
using Valrozo.Barcodes;
using BarcodeCanvas = ITransform;
using System;
using System.Collections.Generic;
using System.Drawing;
internal class Ean13Renderer : BarcodeRenderer
{
	internal Ean13Renderer(Valrozo.Barcodes.BarcodeObject barcode) : base(barcode)
	{
	}
	internal override BarcodeGeometry DrawSymbol(BarcodeGeometry geometry, BarcodeRenderer2 renderer)
	{
		renderer.SetTextLeading(-renderer.GetTextHeight() / 2);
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
		PointF origin = (PointF)this.Origin;
		float moduleWidth = renderer.GetDimensionWidth();
		float x = origin.X;
		float bottom = origin.Y + renderer.GetBarHeight();
		Ean13Encoder encoder = new Ean13Encoder(Barcode.Code);
		// From here on, Barcode.Code holds the encoder's 13-character code instead of the input.
		Barcode.Code = encoder.GetFullCode();
		Barcode.SetCheckSum(encoder.GetCheckSum());
		List<RectangleF> bars = new List<RectangleF>();
		using (IEnumerator<string> enumerator = encoder.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				string pattern = enumerator.Current;
				int bits = Convert.ToInt32(pattern, 2);
				for (int i = pattern.Length - 1; i >= 0; i--)
				{
					if ((bitMasks[i] & bits) >> i != 0)
					{
						float left = x;
						float top = origin.Y;
						x += moduleWidth;
						float width = x - left;
						// Each bar loses half the text height so the digits fit below it.
						float height = bottom - top - renderer.GetTextHeight() / 2f;
						// Bars whose left edge lies strictly between 45 and 50 module widths from
						// the origin keep full height. These include the middle guard's dark
						// modules 46 and 48.
						if (left - origin.X - moduleWidth * 45f > 0f && left - origin.X - moduleWidth * 50f < 0f)
						{
							height += renderer.GetTextHeight() / 2f;
						}
						bars.Add(new RectangleF(left, top, width, height));
					}
					else
					{
						x += moduleWidth;
					}
				}
			}
		}
		// The first two and last two bars belong to the start and end guards (modules 0, 2, 92 and
		// 94), so they get the half text height back. With two bars or fewer, nothing changes.
		if (bars.Count > 2)
		{
			RectangleF rectangleF = bars[0];
			bars[0] = new RectangleF(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height + renderer.GetTextHeight() / 2f);
			RectangleF rectangleF2 = bars[1];
			bars[1] = new RectangleF(rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height + renderer.GetTextHeight() / 2f);
			RectangleF rectangleF3 = bars[bars.Count - 1];
			bars[bars.Count - 1] = new RectangleF(rectangleF3.X, rectangleF3.Y, rectangleF3.Width, rectangleF3.Height + renderer.GetTextHeight() / 2f);
			RectangleF rectangleF4 = bars[bars.Count - 2];
			bars[bars.Count - 2] = new RectangleF(rectangleF4.X, rectangleF4.Y, rectangleF4.Width, rectangleF4.Height + renderer.GetTextHeight() / 2f);
		}
		foreach (RectangleF bar in bars)
		{
			geometry.AddBar(bar);
		}
		base.MeasureArea(geometry, renderer);
		return geometry;
	}
	internal override string TransformText(string text)
	{
		return base.TransformText(text);
	}
	internal override void DrawText(BarcodeCanvas canvas, BarcodeGeometry geometry, BarcodeRenderer2 renderer)
	{
		if (!Barcode.BarcodeStyle.TextVisible)
		{
			return;
		}
		RectangleF bounds = geometry.GetBounds();
		// Length-8 below drops the last character of this text. A 14-character text, for example,
		// gives indices 7 to 12.
		string text = Barcode.Code + Barcode.CheckSum;
		SizeF digitSize = canvas.MeasureString("0", Barcode.BarcodeStyle.TextFont);
		float offset = 0f;
		// The offset makes six digit widths end at the far edge of the right group's 42-module
		// field; when the digits are wider, it stays 0.
		if (digitSize.Width * 6f < renderer.GetDimensionWidth() * 42)
		{
			offset = renderer.GetDimensionWidth() * 42 - digitSize.Width * 6f;
		}
		float textHeight = renderer.GetTextHeight();
		canvas.DrawString(text.Substring(0, 1), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, bounds.Left - digitSize.Width, bounds.Bottom - textHeight / 2f);
		StringFormat format = new StringFormat();
		format.Alignment = StringAlignment.Center;
		RectangleF area = new RectangleF((float)(Math.Ceiling((double)bounds.Left) + Math.Ceiling(renderer.GetDimensionWidth() * 3d)), bounds.Bottom - textHeight / 2f, (float)Math.Ceiling(renderer.GetDimensionWidth() * 42d), textHeight);
		canvas.FillRectangle(Barcode.BarcodeStyle.BackgroundColor, area);
		canvas.DrawString(text.Substring(1, 6), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, area, format);
		// The right field begins 50 module widths in, just past the start guard, six left digits
		// and the middle guard (3+42+5).
		area = new RectangleF((float)(Math.Ceiling((double)bounds.Left) + Math.Ceiling(renderer.GetDimensionWidth() * 50d)), bounds.Bottom - textHeight / 2f, (float)Math.Ceiling(renderer.GetDimensionWidth() * 42d), textHeight);
		canvas.FillRectangle(Barcode.BarcodeStyle.BackgroundColor, area);
		canvas.DrawString(text.Substring(7, text.Length - 8), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, area.X + offset, area.Y);
	}
}

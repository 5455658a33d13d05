/*
 * Draws an EAN-13 style symbol from the bit strings yielded by an Ean13Builder, with guard bars
 * longer than data bars, then prints the digits in boxes laid over the bar bottoms. ArrangeLayout
 * also writes the builder's code and check sum back onto the barcode object, and DrawCaption joins
 * them into the printed text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Barcodes;

internal class Ean13GuardedRenderer : BarcodeRendererBase
{
	internal Ean13GuardedRenderer(BarcodeObject barcodeObject)
		: base(barcodeObject)
	{
	}

	internal override BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 pntngs, BarcodeLayout pD)
	{
		// A negative gap of half the text height lets the caption overlap the bars, which this
		// method shortens by the same half height.
		pD.SetTextGap(-pD.GetTextHeight() / 2);

		// Bit masks for positions 0 to 14, so no string from the builder may be longer than 15
		// characters.
		int[] codesArray = new int[15] { 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384 };
		PointF point = this.Origin;
		float barWidth = pD.GetSymbolWidth();
		float x = point.X;
		float y = point.Y + pD.GetBarHeight();

		Ean13Builder ean = new Ean13Builder(this.barcode.Code);

		// Code and check sum are replaced here so DrawCaption prints what the builder produced,
		// not the raw input.
		this.barcode.Code = ean.GetCode();

		this.barcode.SetCheckSum(ean.GetCheckSum());

		int blackBars = 0;
		List<RectangleF> bars = new List<RectangleF>();

		foreach (string code in ean)
		{
			int val = Convert.ToInt32(code, 2);
			int counter = code.Length - 1;

			// Bits are tested from the highest down, so the leftmost character is drawn first:
			// "101" parses to 5 and becomes bar, gap, bar. Every bit advances x by one module.
			while (counter >= 0)
			{
				if (((codesArray[counter] & val) >> counter) == 1)
				{
					float tempX = x;
					float tempY = point.Y;
					x += barWidth;
					float sizeX = x - tempX;
					float sizeY = y - tempY - pD.GetTextHeight() / 2f;

					// Bars starting more than 45 and less than 50 modules from the origin keep
					// full height, which after 3 start modules and 42 left-group modules are the
					// bars of the centre pattern.
					if (tempX - point.X - barWidth * 45 > 0)
					{
						if (tempX - point.X - barWidth * 50 < 0)
						{
							sizeY += pD.GetTextHeight() / 2f;
						}
					}
					bars.Add(new RectangleF(tempX, tempY, sizeX, sizeY));
					blackBars++;
				}
				else
				{
					x += barWidth;
				}
				counter--;
			}
		}

		// The first two and last two rectangles also get full height; with exactly three bars the
		// middle one is lengthened twice.
		if (bars.Count > 2)
		{
			RectangleF bar = bars[0];
			bars[0] = new RectangleF(bar.X, bar.Y, bar.Width, bar.Height + pD.GetTextHeight() / 2f);
			bar = bars[1];
			bars[1] = new RectangleF(bar.X, bar.Y, bar.Width, bar.Height + pD.GetTextHeight() / 2f);
			bar = bars[bars.Count - 1];
			bars[bars.Count - 1] = new RectangleF(bar.X, bar.Y, bar.Width, bar.Height + pD.GetTextHeight() / 2f);
			bar = bars[bars.Count - 2];
			bars[bars.Count - 2] = new RectangleF(bar.X, bar.Y, bar.Width, bar.Height + pD.GetTextHeight() / 2f);
		}

		foreach (RectangleF fillBar in bars)
		{
			pntngs.Draw(fillBar);
		}

		base.MeasureLayout(pntngs, pD);
		return pntngs;
	}

	internal override string FormatCodeText(string text)
	{
		return base.FormatCodeText(text);
	}

	internal override void DrawCaption(BarcodeCanvas graphics, BarcodeCanvas2 paintings, BarcodeLayout paintData)
	{
		if (this.barcode.BarcodeStyle.TextVisible)
		{
			RectangleF textRect = paintings.DisplayRectangle();
			string code = this.barcode.Code + this.barcode.CheckSum;
			SizeF firstLetterSize = graphics.MeasureString("0", this.barcode.BarcodeStyle.TextFont);
			float additionalOffset = 0; 

			// If six digits are narrower than 42 modules, the slack shifts the right group to end
			// at its box's right edge: module width 2 and digit width 10 give 84 - 60 = 24.
			if (firstLetterSize.Width * 6f < paintData.GetSymbolWidth() * 42f)
			{
				additionalOffset = paintData.GetSymbolWidth() * 42f - firstLetterSize.Width * 6f;
			}

			float height = paintData.GetTextHeight();
			graphics.DrawString(code.Substring(0, 1), this.barcode.BarcodeStyle.TextFont, this.barcode.BarcodeStyle.TextColor, textRect.Left - firstLetterSize.Width, textRect.Bottom - height / 2f);

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;

			// The left box starts 3 modules in and spans 42; the background fill hides the bars
			// behind the digits.
			RectangleF codeRectangle = new RectangleF((float)(Math.Ceiling(textRect.Left) + Math.Ceiling(paintData.GetSymbolWidth() * 3)), textRect.Bottom - height / 2f, (float)Math.Ceiling(paintData.GetSymbolWidth() * 42), height);
			graphics.FillRectangle(this.barcode.BarcodeStyle.BackgroundColor, codeRectangle);
			graphics.DrawString(code.Substring(1, 6), this.barcode.BarcodeStyle.TextFont, this.barcode.BarcodeStyle.TextColor, codeRectangle, format);

			// The right box starts at module 50, after 3 + 42 + 5 modules of start, left group and
			// centre.
			codeRectangle = new RectangleF((float)(Math.Ceiling(textRect.Left) + Math.Ceiling(paintData.GetSymbolWidth() * 50)), textRect.Bottom - height / 2f, (float)Math.Ceiling(paintData.GetSymbolWidth() * 42), height);
			graphics.FillRectangle(this.barcode.BarcodeStyle.BackgroundColor, codeRectangle);
			// Drawn left-aligned from index 7, leaving off the last character of the joined
			// string.
			graphics.DrawString(code.Substring(7, code.Length - 8), this.barcode.BarcodeStyle.TextFont, this.barcode.BarcodeStyle.TextColor, codeRectangle.X + additionalOffset, codeRectangle.Y);
		}
	}
}

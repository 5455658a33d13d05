/*
 * Draws an EAN-13 symbol from the module patterns of Ean13BitEncoder, every bar at full bar
 * height, and prints the code as stored under it in three groups. The barcode object's code is
 * never rewritten here.
 */
using System;
using System.Drawing;
using Valrozo.Barcodes;

internal class Ean13Renderer : BarcodeRendererBase
{
	internal Ean13Renderer(BarcodeObject barcodeObject)
		: base(barcodeObject)
	{
	}

	internal override BarcodeCanvas2 ArrangeLayout(BarcodeCanvas2 pntngs, BarcodeLayout pD)
	{
		int[] codesArray = new int[15] { 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384 };
		// Drawing starts at (0, 0), not at the renderer's Origin.
		PointF point = new PointF();
		float barWidth = pD.GetSymbolWidth();
		float x = point.X;
		float y = point.Y + pD.GetBarHeight();

		// The encoder pads or cuts the code to 13 digits and yields 95 modules: 3 start, six 7-bit
		// left patterns, 5 centre, six right patterns, 3 end.
		Ean13BitEncoder ean = new Ean13BitEncoder(this.barcode.Code);

		int blackBars = 0;

		foreach (string code in ean)
		{
			int val = Convert.ToInt32(code, 2);

			int counter = code.Length - 1;

			while (counter >= 0)
			{
				// Bits are tested from the highest down, so each pattern is drawn left to right; a
				// set bit adds a one-module bar, a clear bit leaves a gap.
				if (((codesArray[counter] & val) >> counter)==1)
				{
					float tempX = x;
					float tempY = point.Y;
					x += barWidth;
					float sizeX = x - tempX;
					float sizeY = y - tempY;
					pntngs.Draw(new RectangleF(tempX, tempY, sizeX, sizeY));
					blackBars++;
				}
				else
				{
					x += barWidth;
				}
				counter--;
			}
		}
		base.MeasureLayout(pntngs, pD);
		return pntngs;
	}
	
	internal override void DrawCaption(BarcodeCanvas graphics, BarcodeCanvas2 paintings, BarcodeLayout paintData)
	{
		// The negative gap lifts the caption by half its height onto the bars.
		paintData.SetTextGap(-paintData.GetTextHeight() / 2);

		if (this.barcode.BarcodeStyle.TextVisible)
		{
			RectangleF textRect = paintings.DisplayRectangle();
			SizeF firstLetterSize = graphics.MeasureString("0", this.barcode.BarcodeStyle.TextFont);
			float additionalOffset = 0;

			if (firstLetterSize.Width * 6f < paintData.GetSymbolWidth() * 42f)
			{
				// Slack from narrow digits shifts the right group to end at its box edge; module
				// width 2 and digit width 10 give 24.
				additionalOffset = paintData.GetSymbolWidth() * 42f - firstLetterSize.Width * 6f;
			}

			float height = paintData.GetTextHeight();
			// The first digit sits one digit width left of the display rectangle.
			graphics.DrawString(this.barcode.Code.Substring(0, 1), this.barcode.BarcodeStyle.TextFont, this.barcode.BarcodeStyle.TextColor, textRect.Left - firstLetterSize.Width, textRect.Bottom - height / 2f);

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;

			// The left box starts 3 modules in, spans 42 and is filled with background to hide the
			// bars behind the digits.
			RectangleF codeRectangle = new RectangleF((float)(Math.Ceiling(textRect.Left) + Math.Ceiling(paintData.GetSymbolWidth() * 3)), textRect.Bottom - height / 2f, (float)Math.Ceiling(paintData.GetSymbolWidth() * 42), height);
			graphics.FillRectangle(this.barcode.BarcodeStyle.BackgroundColor, codeRectangle);
			graphics.DrawString(this.barcode.Code.Substring(1, 6), this.barcode.BarcodeStyle.TextFont, this.barcode.BarcodeStyle.TextColor, codeRectangle, format);

			codeRectangle = new RectangleF((float)(Math.Ceiling(textRect.Left) + Math.Ceiling(paintData.GetSymbolWidth() * 49)), textRect.Bottom - height / 2f, (float)Math.Ceiling(paintData.GetSymbolWidth() * 42), height);
			graphics.FillRectangle(this.barcode.BarcodeStyle.BackgroundColor, codeRectangle);
			// Everything from index 7 on is printed, so the stored code needs at least 7
			// characters or Substring throws.
			graphics.DrawString(this.barcode.Code.Substring(7), this.barcode.BarcodeStyle.TextFont, this.barcode.BarcodeStyle.TextColor, codeRectangle.X + additionalOffset, codeRectangle.Y);
		}
	}
}

/*
 * Provides one shared converter that measures the device's pixels per inch once, from the screen
 * or from a 1x1 bitmap, and builds a table of per-unit factors from it. Each conversion method
 * scales by entries of that table, indexed by a Level8 value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal class UnitConverter
{
	internal static UnitConverter Instance = new UnitConverter();

	private double[] unitFactors;

	private Graphics graphics;

	private Bitmap fallbackImage;

	private SizeF pageSize = new SizeF(8.43f, 12.75f);

	public Graphics GetGraphics()
	{
		return graphics;
	}

	internal SizeF GetPageSize()
	{
		return pageSize;
	}

	public static int TwipsToPixelsX(Graphics A_0, int A_1)
	{
		// Multiplying by 1/1440 turns twips into inches before scaling by DPI. For example, 1440
		// twips at 96 DPI gives 96 pixels, and the int cast truncates any fraction.
		return (int)(A_1 * 0.0006944444444444445 * A_0.DpiX);
	}

	public static int TwipsToPixelsY(Graphics A_0, int A_1)
	{
		return (int)(A_1 * 0.0006944444444444445 * A_0.DpiY);
	}

	private UnitConverter()
	{
		graphics = null;
		try
		{
			graphics = Graphics.FromHwnd(IntPtr.Zero);
		}
		catch
		{
			// Used when Graphics.FromHwnd throws. The bitmap stays in a field as long as the
			// Graphics created from it is in use.
			fallbackImage = new Bitmap(1, 1);
			graphics = Graphics.FromImage(fallbackImage);
		}
		PointF[] array = new PointF[1]
		{
			new PointF(1f, 1f)
		};
		GraphicsContainer container = graphics.BeginContainer(new Rectangle(0, 0, 1, 1), new Rectangle(0, 0, 1, 1), GraphicsUnit.Pixel);
		graphics.PageUnit = GraphicsUnit.Inch;
		// Transforming the point (1, 1) from inch page units to device space gives the pixels per
		// inch along X, which every table entry is built from.
		graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, array);
		graphics.EndContainer(container);
		float x = array[0].X;
		unitFactors = new double[8]
		{
			x / 75.0,
			x / 300.0,
			x,
			(double)x / 25.4,
			(double)x / 2.54,
			1.0,
			(double)x / 72.0,
			(double)x / 72.0 / 12700.0
		};
		pageSize.Height = (float)ConvertToUnit(pageSize.Height, Level8.g);
		graphics.PageUnit = GraphicsUnit.Pixel;
	}

	internal double RoundToDefaultUnit(double A_0)
	{
		return ConvertUnit((float)A_0, Level8.e, Level8.g);
	}

	internal double ConvertFromUnit(double A_0, Level8 A_1)
	{
		return A_0 / unitFactors[(int)A_1];
	}

	internal double ConvertToUnit(double A_0, Level8 A_1)
	{
		return A_0 * unitFactors[(int)A_1];
	}

	internal double ConvertUnit(double A_0, Level8 A_1, Level8 A_2)
	{
		if (A_1 != A_2)
		{
			// Converts through pixels: multiply by the source factor, then divide by the target
			// factor. Equal units skip the arithmetic, unlike in ConvertUnitExact.
			return A_0 * unitFactors[(int)A_1] / unitFactors[(int)A_2];
		}
		return A_0;
	}

	internal double ConvertUnitExact(double A_0, Level8 A_1, Level8 A_2)
	{
		return A_0 * unitFactors[(int)A_1] / unitFactors[(int)A_2];
	}

	public Region[] MeasureCharacterRanges(string A_0, Font A_1, RectangleF A_2, StringFormat A_3)
	{
		return graphics.MeasureCharacterRanges(A_0, A_1, A_2, A_3);
	}

	internal double ToPointsDefault(double A_0)
	{
		return ConvertUnit((float)A_0, Level8.c, Level8.g);
	}
}

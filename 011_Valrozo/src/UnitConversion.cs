/*
 * Converts lengths between units through a table of factors, measured once in the constructor.
 * Each factor maps a MeasureUnit, by its numeric value, onto device pixels of a 1x1 bitmap's
 * Graphics. Instance shares one converter, and the same Graphics later measures text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal class UnitConversion
{
	internal SizeF CellSize
	{
		get { return this.cellSize; }
	}

	private SizeF cellSize = new SizeF(8.43f, 12.75f);

	private double[] factors;

	private Graphics graphics;

	internal static UnitConversion Instance = new UnitConversion();

	internal UnitConversion()
	{
		using (Bitmap bitmap = new Bitmap(1, 1))
		{
			this.graphics = Graphics.FromImage(bitmap);
			PointF[] array = new PointF[] { new PointF(1f, 1f) };
			GraphicsContainer graphicsContainer = this.graphics.BeginContainer(new Rectangle(0, 0, 1, 1), new Rectangle(0, 0, 1, 1), GraphicsUnit.Pixel);
			this.graphics.PageUnit = GraphicsUnit.Inch;
			// Transforming the point (1, 1) from inches to device space leaves x as device pixels
			// per inch, which scales the entries. Index 5 has factor 1.0, so that unit is the
			// pixel base.
			this.graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, array);
			this.graphics.EndContainer(graphicsContainer);
			float x = array[0].X;
			double[] values = new double[]
			{
				(double)x / 75.0,
				(double)x / 300.0,
				(double)x,
				(double)x / 25.4,
				(double)x / 2.54,
				1.0,
				(double)x / 72.0,
				(double)x / 72.0 / 12700.0,
				(double)x / 1440.0
			};
			this.factors = values;
		}
		// Only the height is converted; the width keeps 8.43 as given.
		this.cellSize.Height = (float)this.ToBaseUnit((double)this.cellSize.Height, MeasureUnit.g);
		this.graphics.PageUnit = GraphicsUnit.Pixel;
	}

	internal double ToPixels(double value)
	{
		return this.ConvertUnits((double)((float)value), MeasureUnit.e, MeasureUnit.g);
	}

	internal double FromBaseUnit(double value, MeasureUnit unit)
	{
		return value / this.factors[(int)unit];
	}

	internal double ToBaseUnit(double value, MeasureUnit unit)
	{
		return value * this.factors[(int)unit];
	}

	internal double ConvertUnits(double value, MeasureUnit from, MeasureUnit to)
	{
		if (from == to)
		{
			return value;
		}
		// Example with x = 96: converting 2 of the unit at index 2 to index 5 gives 2 * 96 / 1.0 =
		// 192.
		return value * this.factors[(int)from] / this.factors[(int)to];
	}

	internal double ConvertUnitsUnchecked(double value, MeasureUnit from, MeasureUnit to)
	{
		return value * this.factors[(int)from] / this.factors[(int)to];
	}

	internal SizeF MeasureText(string text, FontItem font, SizeF layoutArea)
	{
		return this.graphics.MeasureString(text, font.GetFont(), layoutArea);
	}

	internal double ToPoints(double value)
	{
		return this.ConvertUnits((double)((float)value), MeasureUnit.c, MeasureUnit.g);
	}
}

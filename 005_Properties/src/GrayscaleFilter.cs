/*
 * Turns an image gray by taking, for each pixel, a weighted sum of its red, green and blue values
 * and writing that sum to all three channels of the target. The three weights are plain fields
 * with get and set methods. The parameterless constructor weights the channels equally, and
 * subclasses pass other triples.
 */
using ImageFilter = Valrozo.Imaging.Processing.RasterImageFilter;
using BitmapFilterInput = Valrozo.Imaging.RasterImage;
using Pixel = Valrozo.Imaging.Processing.PixelColor;

public class GrayscaleFilter : ImageFilter
{
	private double firstWeight;

	private double secondWeight;

	private double thirdWeight;

	public double GetFirstWeight()
	{
		return this.firstWeight;
	}

	public void SetFirstWeight(double value)
	{
		this.firstWeight = value;
	}

	public double GetSecondWeight()
	{
		return this.secondWeight;
	}

	public void SetSecondWeight(double value)
	{
		this.secondWeight = value;
	}

	public double GetThirdWeight()
	{
		return this.thirdWeight;
	}

	public void SetThirdWeight(double value)
	{
		this.thirdWeight = value;
	}

	public GrayscaleFilter() : this(0.3333, 0.3333, 0.3333)
	{
	}

	public GrayscaleFilter(double first, double second, double third)
	{
		this.SetFirstWeight(first);
		this.SetSecondWeight(second);
		this.SetThirdWeight(third);
	}

	public override BitmapFilterInput Apply(BitmapFilterInput target, BitmapFilterInput source)
	{
		Pixel pixel = new Pixel(0);
		// Only the shorter of the two pixel buffers is walked, so a larger target keeps its extra
		// pixels unchanged.
		int count = (source.PixelsLength > target.PixelsLength) ? target.PixelsLength : source.PixelsLength;
		int i = 0;
		while (i < count)
		{
			pixel.Load(source.GetPixel(i));
			// The cast truncates: white 255 with the default 0.3333 weights gives 254.97, which is
			// stored as 254.
			byte gray = (byte)((pixel.GetRed() * this.GetFirstWeight()) + (pixel.GetGreen() * this.GetSecondWeight()) + (pixel.GetBlue() * this.GetThirdWeight()));
			target.SetPixel(i, gray, gray, gray);
			i++;
		}
		return target;
	}
}

/// <summary>
/// Grayscale filter with red, green and blue weights 0.5, 0.419 and 0.081, which sum to 1.
/// </summary>
public class AlternateWeightFilter : GrayscaleFilter
{
	public AlternateWeightFilter() : base(0.5, 0.419, 0.081)
	{
	}
}

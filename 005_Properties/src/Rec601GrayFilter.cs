/// <summary>
/// Grayscale filter with weights 0.299, 0.587 and 0.114, which sum to 1.
/// </summary>
public class Rec601GrayFilter : GrayscaleFilter
{
	public Rec601GrayFilter() : base(0.299, 0.587, 0.114)
	{
	}
}

/// <summary>
/// Grayscale filter with weights 0.2125, 0.7154 and 0.0721, which sum to 1.
/// </summary>
public class Rec709GrayFilter : GrayscaleFilter
{
	public Rec709GrayFilter() : base(0.2125, 0.7154, 0.0721)
	{
	}
}

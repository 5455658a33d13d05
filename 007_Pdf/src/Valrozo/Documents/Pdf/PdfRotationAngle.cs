/*
 * Quarter-turn indexes, not degrees: Angle90 is 1, Angle270 is 3.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfRotationAngle
	{
		Angle0 = 0,
		Angle90 = 1,
		Angle180 = 2,
		Angle270 = 3
	}
}

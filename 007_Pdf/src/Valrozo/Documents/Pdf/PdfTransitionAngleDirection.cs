/*
 * Members equal their degrees, 0 to 315, matching PageAngle's values.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfTransitionAngleDirection
	{
		Angle90 = 90,
		Angle0 = 0,
		Angle180 = 180,
		Angle315 = 315,
		Angle270 = 270
	}
}

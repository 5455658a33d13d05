/// <summary>
/// Members equal their degrees, as in PdfTransitionAngleDirection: 0, 90, 180, 270, 315.
/// </summary>
internal enum PageAngle
{
	Angle90 = 90,
	Angle0 = 0,
	Angle180 = 180,
	Angle315 = 315,
	Angle270 = 270
}

/// <summary>
/// FitPage at 0 is the default, then FitWidth 1 and Actual 2.
/// </summary>
internal enum ZoomMode
{
	FitPage,
	FitWidth,
	Actual
}

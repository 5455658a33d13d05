internal enum ResizeMode
{
	None,
	Fit
}

internal enum Flow
{
	LeftToRight,
	RightToLeft
}

internal enum ScrollMode
{
	None,
	Horizontal,
	Vertical,
	Both
}

/// <summary>
/// Format codes: Unknown is 0, Kind1 is 1, Emf2 through Bmp2 run from 2 to 7, and Kind32 and
/// Kind255 stand apart.
/// </summary>
internal enum FormatKind
{
	Bmp2 = 7, 
	Emf2 = 2, 
	Unknown = 0, 
	Kind32 = 32, 
	Jpeg2 = 5, 
	Kind255 = 255, 
	Png2 = 4, 
	PngStreamed = 6, 
	Kind1 = 1, 
	Wmf2 = 3, 
}

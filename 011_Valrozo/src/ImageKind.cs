/// <summary>
/// Kinds 0, 254 and 255; Emf is a second name for Kind0, so it is the default.
/// </summary>
internal enum ImageKind
{
	Kind0 = 0, 
	Kind254 = 254, 
	Kind255 = 255, 
	Emf = Kind0,
}

/// <summary>
/// Values start at 1, so 0 has no name.
/// </summary>
internal enum ProtectionKind
{
	Kind1 = 1,
	Kind2,
	// The page order of SETUP fLeftToRight: down, then over; over, then down.
	Off = Kind1,
	On = Kind2,
	Full = Kind2,
	Active = Kind2
}

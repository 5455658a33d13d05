/// <summary>
/// Weights in steps of 0x100, Thin 0x100 to Black 0x900; DontCare is 0.
/// </summary>
internal enum FontWeight
{
	Thin = 0x100,
	Black = 0x900,
	SemiBold = 0x600,
	Medium = 0x500,
	ExtraBold = 0x800,
	DontCare = 0x0,
	Light = 0x300,
	ExtraLight = 0x200,
	Normal = 0x400,
	Bold = 0x700
}

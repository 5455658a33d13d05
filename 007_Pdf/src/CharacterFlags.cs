/// <summary>
/// Bits 1 to 8 mark pitch, serif, symbolic and script; families from 0x10 up share bits.
/// </summary>
internal enum CharacterFlags
{
	Family = 0x50,
	None = 0x0,
	Roman = 0x30,
	Decorative = 0x10,
	Swiss = 0x40,
	Modern = 0x20,
	Script = 0x8,
	FixedPitch = 0x1,
	Symbolic = 0x4,
	Serif = 0x2
}

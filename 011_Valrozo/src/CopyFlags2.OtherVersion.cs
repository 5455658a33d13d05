/// <summary>
/// Nine single-bit flags, one for each bit from 1 up to 0x100.
/// </summary>
internal enum CopyFlags2
{
	Bit0 = 1,
	Bit1 = 2,
	Bit2 = 4,
	Bit3 = 8,
	Bit4 = 0x10,
	Bit5 = 0x20,
	Bit6 = 0x40,
	Bit7 = 0x80,
	Bit8 = 0x100
}

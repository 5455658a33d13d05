/// <summary>
/// Twelve single-bit flags from 1 to 2048. All (4095) sets all twelve bits, AllExceptFlag2 (4093)
/// is All without the 2 bit, and each remaining member aliases one single flag.
/// </summary>
[System.Flags]
internal enum CopyFlags2
{
	Flag1 = 1, 
	All = 4095, 
	Flag512 = 512, 
	Flag4 = 4, 
	Flag16 = 16, 
	Flag256 = 256, 
	Flag1024 = 1024, 
	Flag64 = 64, 
	Flag2 = 2, 
	Flag32 = 32, 
	Flag2048 = 2048, 
	Flag8 = 8, 
	Flag128 = 128, 
	AllExceptFlag2 = 4093, 
	None = 0, 
	c = Flag512,
	d = Flag4,
	e = Flag16,
	f = Flag256,
	g = Flag1024,
	h = Flag64,
	i = Flag2,
	k = Flag2048,
	l = Flag8,
	Shapes = Flag2,
	Bit1 = Flag2,
	Bit8 = Flag256,
	Values = Flag4,
}

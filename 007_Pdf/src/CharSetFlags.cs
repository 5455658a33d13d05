/// <summary>
/// One bit per character set, from Ansi 1 to Arabic 256.
/// </summary>
internal enum CharSetFlags : ushort
{
	Arabic = 256,
	Cyrillic = 64,
	Greek = 32,
	Latin2 = 4,
	Latin1 = 2,
	Turkish = 16,
	Baltic = 8,
	Ansi = 1,
	Hebrew = 128
}

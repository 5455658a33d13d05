/// <summary>
/// Paper sizes in 16 bits; Custom is 0, Letter 1, up to Envelope 11.
/// </summary>
internal enum PaperSize : ushort
{
	B4 = 6,
	Executive = 8,
	B5 = 7,
	A3 = 3,
	A4 = 4,
	A5 = 5,
	Letter = 1,
	Custom = 0,
	Envelope = 11,
	Legal = 2,
	Tabloid = 9,
	Ledger = 10
}

/// <summary>
/// Flags enum with single bits 1 to 32. It has no zero member, so an empty combination has no name.
/// </summary>
[System.Flags]
internal enum EntryFlags
{
	Flag8 = 8, 
	Flag2 = 2, 
	Flag4 = 4, 
	Flag32 = 32, 
	Flag16 = 16, 
	Flag1 = 1, 
	a = Flag8,
	b = Flag2,
	c = Flag4,
	d = Flag32,
	e = Flag16,
	f = Flag1,
	// What a search compares, as the cell ranges' searches test the letters: formula results and numbers for
	// a number; formulas, constant text, errors and formula string results for a text.
	FormulaResults = Flag32,
	Numbers = Flag16,
	Formulas = Flag2,
	Constants = Flag4,
	Errors = Flag1,
	Notes = Flag8,
}

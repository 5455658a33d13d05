using System;

/// <summary>
/// None is 0, the empty set. Flags 1 to 32 combine to at most 63.
/// </summary>
[Flags]
internal enum FontFlags
{
	Flag2 = 2,
	Flag4 = 4,
	None = 0,
	Flag16 = 16,
	Flag8 = 8,
	Flag1 = 1,
	Flag32 = 32,
	a = Flag2,
	b = Flag4,
	c = None,
	d = Flag16,
	e = Flag8,
	f = Flag1,
	g = Flag32,
	// The flag an operator sets for its operands: a reference operand is taken as a value.
	BaseFlag = Flag16,
	// A defined name's formula (CellFormula): the second parameter column of the class table, references
	// kept as references; an array name adds the array table.
	Names = a,
	References = b,
	Array = f,
}

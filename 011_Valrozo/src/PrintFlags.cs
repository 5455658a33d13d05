using System;

/// <summary>
/// All is 127, the sum of every single bit from 1 to 64. None is 0.
/// </summary>
[Flags]
internal enum PrintFlags
{
	All = 127,
	Wrap = 32,
	Values2 = 64,
	Shading = 16,
	Fill = 8,
	Borders = 4,
	None = 0,
	Merged = 1,
	Styles = 2,
	a = All,
	// What copying a cell's format copies.
	Formatting = Styles,
	g = None,
}

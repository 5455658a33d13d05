using System;

/// <summary>
/// Field flag bits; Required is 2 and NoExport is 4.
/// </summary>
[Flags]
internal enum DocumentFlags
{
	Comb = 0x1000000,
	Combo = 0x20000,
	CommitOnSelChange = 0x4000000,
	None = 0,
	DoNotScroll = 0x800000,
	DoNotSpellCheck = 0x400000,
	Edit = 0x40000,
	FileSelect = 0x100000,
	Multiline = 0x1000,
	MultiSelect = 0x200000,
	NoExport = 4,
	NoToggleToOff = 0x4000,
	Password = 0x2000,
	Pushbutton = 0x10000,
	Radio = 0x8000,
	RadiosInUnison = 0x2000000,
	ReadOnly = 1,
	Required = 2,
	/// <summary>
	/// RichText and RadiosInUnison both equal 0x2000000, so testing that bit does not tell them
	/// apart.
	/// </summary>
	RichText = 0x2000000,
	// The field classes' own names, by the place of each flag above.
	b = Combo,
	g = Edit,
	j = MultiSelect,
	n = Pushbutton,
	Sort = 0x80000
}

using System;

/// <summary>
/// The options of a protected sheet [MS-XLS 2.5.104 EnhancedProtection]: each bit is an action the
/// protection covers (objects, scenarios, formatting, inserting, deleting, selecting, sorting,
/// filtering, pivot tables).
/// </summary>
[Flags]
internal enum ShapeFlags
{
	NoneFlag = 0,
	Objects = 0x0001,
	Scenarios = 0x0002,
	FormatCells = 0x0004,
	FormatColumns = 0x0008,
	FormatRows = 0x0010,
	InsertColumns = 0x0020,
	InsertRows = 0x0040,
	InsertHyperlinks = 0x0080,
	DeleteColumns = 0x0100,
	DeleteRows = 0x0200,
	SelectLockedCells = 0x0400,
	Sort = 0x0800,
	AutoFilter = 0x1000,
	PivotTables = 0x2000,
	SelectUnlockedCells = 0x4000,
}

/// <summary>
/// How a sheet's comments print (SETUP fNotes and fEndNotes, [MS-XLS] 2.4.257): not at all, where they stand, or at
/// the end of the sheet.
/// </summary>
internal enum FillMode2
{
	Linear = 0,
	Radial = 1,
	Solid2 = 2
}

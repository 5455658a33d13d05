/// <summary>
/// Values 0 to 2 by position.
/// </summary>
internal enum ExportFormat
{
	Format0,
	Format1,
	Format2,
	/// <summary>The error-bar directions, in the order of the XLSX errBarType values their names are written as.</summary>
	Both = Format0,
	Minus = Format1,
	Plus = Format2
}

/// <summary>
/// Values 0 to 2 by position.
/// </summary>
internal enum ExportFormat
{
	Format0,
	Format1,
	Format2
}

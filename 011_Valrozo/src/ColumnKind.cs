/// <summary>
/// Contiguous values 0 to 2.
/// </summary>
internal enum ColumnKind
{
	Kind0 = 0, 
	Kind1 = 1, 
	Kind2 = 2, 
	/// <summary>The property set: SummaryInformation, DocumentSummaryInformation, user-defined.</summary>
	BIFF8 = Kind0,
	BIFF7 = Kind1,
	Custom = Kind2,
}

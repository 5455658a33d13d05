/// <summary>
/// Three modes, Manual 0, Automatic 1 and AutomaticExceptTables 2, with no attribute strings.
/// </summary>
internal enum CalcMode
{
	Manual,
	Automatic,
	AutomaticExceptTables
}

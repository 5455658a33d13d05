/// <summary>
/// Levels None 0 through Max 4; None is the default.
/// </summary>
internal enum Severity
{
	None = 0,
	Low = 1,
	Medium = 2,
	High = 3,
	Max = 4
}

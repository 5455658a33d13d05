/// <summary>
/// Default is 0, then Include, Exclude and Only as 1 to 3.
/// </summary>
internal enum Option
{
	Default,
	Include,
	Exclude,
	Only
}

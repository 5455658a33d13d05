/// <summary>
/// A flags enum with None at 0, also named a and Default, and a single flag with the value 2.
/// </summary>
[System.Flags]
internal enum ControlSite
{
	None = 0, 
	Flag2 = 2, 
	a = None,
	Default = None,
}

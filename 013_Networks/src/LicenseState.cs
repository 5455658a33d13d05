/// <summary>
/// Two values: Off is 0 and the default, Licensed is 1.
/// </summary>
internal enum LicenseState
{
	Off = 0,
	Licensed = 1
}

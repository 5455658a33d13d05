/// <summary>
/// Enum with a single member, Default, whose value is 0.
/// </summary>
internal enum SingleValue
{
	Default
}

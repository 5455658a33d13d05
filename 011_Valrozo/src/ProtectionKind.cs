/// <summary>
/// Values start at 1, so 0 has no name.
/// </summary>
internal enum ProtectionKind
{
	Kind1 = 1,
	Kind2
}

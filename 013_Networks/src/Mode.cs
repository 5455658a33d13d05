/// <summary>
/// Byte-backed two-state enum; Disabled is 0 and the default, Enabled 1.
/// </summary>
internal enum Mode : byte
{
	Disabled = 0,
	Enabled = 1
}

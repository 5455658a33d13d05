/// <summary>
/// A separate bit per permission, from Read 1 up to Sign 0x40000.
/// </summary>
internal enum PermissionFlags
{
	Read = 0x1,
	Sign = 0x40000,
	Fill = 0x40,
	Annotate = 0x20,
	Copy = 0x8,
	Print = 0x2,
	Modify = 0x4
}

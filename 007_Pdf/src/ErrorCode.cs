/// <summary>
/// All codes are 0x10000000, General, plus an offset of 0 to 3.
/// </summary>
internal enum ErrorCode
{
	InvalidFormat = 0x10000002,
	InvalidArgument = 0x10000001,
	Unsupported = 0x10000003,
	General = 0x10000000
}

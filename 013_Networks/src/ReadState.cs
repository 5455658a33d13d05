/// <summary>
/// Byte-backed states 0 to 6, declared out of order; Idle is default.
/// </summary>
internal enum ReadState : byte
{
	Ready = 6,
	Start = 1,
	Pending = 5,
	Done = 4,
	Waiting = 2,
	Failed = 3,
	Idle = 0
}

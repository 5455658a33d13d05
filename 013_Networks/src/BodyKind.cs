/// <summary>
/// Explicit values -1 to 6, out of numeric order; Succeeded is zero, the default.
/// </summary>
internal enum BodyKind
{
	Failed = -1,
	Queued = 2,
	Running = 3,
	Paused = 4,
	Succeeded = 0,
	Skipped = 1,
	Cancelled = 5,
	Expired = 6
}

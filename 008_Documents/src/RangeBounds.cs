/// <summary>
/// Pairs two BiffRecord values that mark a start and an end.
/// </summary>
internal struct RangeBounds
{
	public BiffRecord Start;

	public BiffRecord End;
}

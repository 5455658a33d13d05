/// <summary>
/// Values run from 0 to 5 by position, so inserting a member shifts every later value.
/// </summary>
internal enum RecordKind3
{
	Kind0,
	Kind1,
	Kind2,
	Kind3,
	Kind4,
	Kind5
}

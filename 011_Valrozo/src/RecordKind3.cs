/// <summary>
/// Values run from 0 to 5 by position, so inserting a member shifts every later value.
/// Read in XlsOpenType's order: the aliases give the kinds DocumentCollection sniffs.
/// </summary>
internal enum RecordKind3
{
	Kind0,
	Kind1,
	Kind2,
	Kind3,
	Kind4,
	Kind5,
	Unknown = Kind0,
	Binary = Kind1,
	Xml = Kind2,
	Text = Kind3,
	Package = Kind4
}

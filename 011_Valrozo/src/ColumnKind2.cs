/// <summary>
/// Kind4 and Kind4B share 4, e aliases Kind1, and Mixed is -2.
/// </summary>
internal enum ColumnKind2
{
	Kind2 = 2,
	Kind7 = 7,
	Kind4 = 4,
	Kind4B = 4,
	Kind1 = 1,
	Kind3 = 3,
	e = Kind1,
	Mixed = -2,
}

/// <summary>
/// Implicit values 0, 1, 2 in declaration order.
/// </summary>
internal enum EntryKind
{
	Begin,
	Middle,
	End
}

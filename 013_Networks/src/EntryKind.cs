/// <summary>
/// Kind of a POP3 reply line: Ok for "+OK" (also the primary greeting), Continue for a "+ "
/// continuation, Error for "-ERR". Implicit values 0, 1, 2 in declaration order.
/// </summary>
internal enum EntryKind
{
	Ok,
	Primary = Ok,
	Continue,
	Error
}

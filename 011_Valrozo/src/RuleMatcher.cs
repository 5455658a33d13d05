/// <summary>
/// The number format table's store object, made on first request (SymbolTable.GetStore).
/// </summary>
internal class RuleMatcher : ProxyWrapper
{
	public RuleMatcher(OwnerContext owner, object parent)
		: base(owner, parent)
	{
	}
}

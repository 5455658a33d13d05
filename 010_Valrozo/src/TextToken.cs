internal struct FontEntry
{
	public string Name;

	public Operand Value;

	public FontEntry(string A_0)
	{
		this.Name = A_0;
		// Only Name comes from the argument; Value is the default Operand.
		this.Value = default(Operand);
	}
}

/// <summary>
/// The set of property ids (other than flags) a node or style defines.
/// </summary>
internal struct Constraint
{
	private ulong bits;

	public void Clear()
	{
		this.bits = 0;
	}

	public void Include(Opcode code)
	{
		this.bits |= 1UL << (int)code;
	}

	public void Exclude(Opcode code)
	{
		this.bits &= ~(1UL << (int)code);
	}

	public bool Contains(Opcode code)
	{
		return (this.bits & (1UL << (int)code)) != 0;
	}

	public bool IsEmpty()
	{
		return this.bits == 0;
	}
}

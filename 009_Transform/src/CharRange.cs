/// <summary>
/// One property of a node or style: its id and its value.
/// </summary>
internal struct CharRange
{
	private Opcode code;

	private Operand value;

	public CharRange(Opcode code, Operand value)
	{
		this.code = code;
		this.value = value;
	}

	public Opcode Code()
	{
		return this.code;
	}

	public void Set(Opcode code, Operand value)
	{
		this.code = code;
		this.value = value;
	}

	public Opcode GetCode()
	{
		return this.code;
	}

	public Operand GetNode()
	{
		return this.value;
	}

	public void SetNode(Operand value)
	{
		this.value = value;
	}
}

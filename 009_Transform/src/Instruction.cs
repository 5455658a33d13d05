using Valrozo.Documents.Transform;

/// <summary>
/// What the HTML reader does with one tag (OpcodeTables.Instructions is indexed by TagKind): the
/// format element it opens (GetKind, ElementKind.o for none), the style it starts from (GetStyle,
/// an index into the writer's style list, 0 for none) and the attributes it maps to format
/// properties (GetOperands).
/// </summary>
internal sealed class Instruction
{
	private readonly ElementKind kind;

	private readonly string name;

	private readonly int style;

	private readonly Operand2[] operands;

	public Instruction()
	{
	}

	public Instruction(ElementKind kind, string name, int style, Operand2[] operands)
	{
		this.kind = kind;
		this.name = name;
		this.style = style;
		this.operands = operands;
	}

	public int GetStyle()
	{
		return this.style;
	}

	public Operand2[] GetOperands()
	{
		return this.operands;
	}

	public ElementKind GetKind()
	{
		return this.kind;
	}

	public string GetName()
	{
		return this.name;
	}
}

/// <summary>
/// One CSS property (OpcodeTables.Bindings is indexed by NameRef): the format property it sets
/// (GetOpcode) and the parser of its value (GetParser); null when the property is not used.
/// </summary>
internal sealed class Binding
{
	private readonly Opcode opcode;

	private readonly Marker marker;

	public Binding()
	{
	}

	public Binding(Opcode opcode, Marker marker)
	{
		this.opcode = opcode;
		this.marker = marker;
	}

	public Opcode GetOpcode()
	{
		return this.opcode;
	}

	public Marker GetParser()
	{
		return this.marker;
	}
}

/// <summary>
/// A view of the parser's attribute entry at CurrentAttrIndex, re-read on every call. HasValue
/// tests whether Name is non-empty, and HasNext tests whether Value is non-empty. Children and
/// Siblings build NameCursor and ValueCursor over the same parser. IsTerminalSequence is true only
/// when the current Kind is the default value and either this is the last of AttrCount entries or
/// the next entry's Kind is Terminal. For example, at index 2 with AttrCount 3, a default Kind
/// gives true.
/// </summary>
internal struct SiblingCursor
{
	private MarkupParser2 parser;

	internal SiblingCursor(MarkupParser2 parser)
	{
		this.parser = parser;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public int Index()
	{
		return parser.CurrentAttrIndex;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsLast()
	{
		return parser.Attributes[parser.CurrentAttrIndex].IsLast();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public NameToken Tag()
	{
		return parser.Attributes[parser.CurrentAttrIndex].Tag;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool HasValue()
	{
		return !parser.Attributes[parser.CurrentAttrIndex].Name.IsEmpty();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public MarkupParser2.NameCursor Children()
	{
		return new MarkupParser2.NameCursor(parser);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool HasNext()
	{
		return !parser.Attributes[parser.CurrentAttrIndex].Value.IsEmpty();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public MarkupParser2.ValueCursor Siblings()
	{
		return new MarkupParser2.ValueCursor(parser);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public ElementInfo Owner()
	{
		return parser.Attributes[parser.CurrentAttrIndex].Owner;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsTerminalSequence()
	{
		if (parser.Attributes[parser.CurrentAttrIndex].Kind != default(NodeInfo))
		{
			return false;
		}
		if (parser.CurrentAttrIndex + 1 == parser.AttrCount)
		{
			return true;
		}
		return parser.Attributes[parser.CurrentAttrIndex + 1].Kind == NodeInfo.Terminal;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public NodeInfo Kind()
	{
		return parser.Attributes[parser.CurrentAttrIndex].Kind;
	}
}

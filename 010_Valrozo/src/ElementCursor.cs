/// <summary>
/// A view of the parser's node at CurrentIndex. Each accessor indexes Nodes on every call, so a
/// cursor reflects whatever node the parser points at when it is queried, not when the cursor was
/// created. Symbol casts SymbolCode to char. HasNoName returns true when the node's Name is not
/// empty, and HasNoValue does the same for Value. Content and Attributes return new cursors built
/// over the same parser. SetFrame passes the flags to the node stored in the parser's array.
/// </summary>
internal struct ElementCursor
{
	private MarkupParser2 parser;

	internal ElementCursor(MarkupParser2 parser)
	{
		this.parser = parser;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public int Index()
	{
		return parser.CurrentIndex;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsClosing()
	{
		return parser.Nodes[parser.CurrentIndex].IsClosing();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsOpen()
	{
		return parser.Nodes[parser.CurrentIndex].IsOpen();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsSelfClosing()
	{
		return parser.Nodes[parser.CurrentIndex].IsSelfClosing();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsWhitespace()
	{
		return parser.Nodes[parser.CurrentIndex].IsWhitespace();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsComment()
	{
		return parser.Nodes[parser.CurrentIndex].IsComment();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsDeclaration()
	{
		return parser.Nodes[parser.CurrentIndex].IsDeclaration();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public Annotation Payload()
	{
		return parser.Nodes[parser.CurrentIndex].Payload;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public char Symbol()
	{
		return (char)parser.Nodes[parser.CurrentIndex].SymbolCode;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool HasNoName()
	{
		return !parser.Nodes[parser.CurrentIndex].Name.IsEmpty();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public MarkupParser2.TextCursor Content()
	{
		return new MarkupParser2.TextCursor(parser);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool HasNoValue()
	{
		return !parser.Nodes[parser.CurrentIndex].Value.IsEmpty();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public MarkupParser2.NodeCursor Attributes()
	{
		return new MarkupParser2.NodeCursor(parser);
	}

	public void SetFrame(MarkupParser2.ContentFlags value)
	{
		parser.Nodes[parser.CurrentIndex].SetFrame(value);
	}
}

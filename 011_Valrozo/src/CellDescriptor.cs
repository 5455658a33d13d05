/// <summary>
/// One kind a token class stands for, with the text an operator of that kind is written with, and whether
/// the operator follows its operand (a postfix one).
/// </summary>
internal class CellDescriptor
{
	private readonly TokenKind3 kind;

	private readonly string text;

	private readonly bool postfix;

	internal CellDescriptor(TokenKind3 kind)
		: this(kind, null, false)
	{
	}

	internal CellDescriptor(TokenKind3 kind, string text)
		: this(kind, text, false)
	{
	}

	internal CellDescriptor(TokenKind3 kind, string text, bool postfix)
	{
		this.kind = kind;
		this.text = text;
		this.postfix = postfix;
	}

	internal TokenKind3 GetKind()
	{
		return this.kind;
	}

	internal string GetText()
	{
		return this.text;
	}

	internal bool IsMarked()
	{
		return this.postfix;
	}

	internal TokenKind3 GetCode() { return this.GetKind(); }
	internal string GetName() { return this.GetText(); }
	internal bool IsReference() { return this.IsMarked(); }
}

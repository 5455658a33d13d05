/*
 * Creates ElementReference tokens by index, from text with or without a worksheet, or empty. The
 * variants that take a kind set it on the token after construction. One shared instance is exposed
 * statically as Instance.
 */
using System.Windows.Forms;
class ReferenceTokenFactory : UnsupportedTokenFactory
{
    internal override FormulaToken Create()
    {
        return new ElementReference();
    }

    /// <summary>
    /// This helper and the two after it are not TokenFactory2 members, so callers reach them only
    /// through this type.
    /// </summary>
    internal FormulaToken CreateTokenAt(TokenKind3 kind, int index)
    {
        FormulaToken token = new ElementReference(index);
        token.b(kind);
        return token;
    }

    internal FormulaToken CreateTokenNamed(TokenKind3 kind, string text, Document2 format, Worksheet sheet)
    {
        FormulaToken token = new ElementReference(text, format, sheet);
        token.b(kind);
        return token;
    }

    internal FormulaToken CreateTokenNamedNoBook(TokenKind3 kind, string text, Document2 format)
    {
        FormulaToken token = new ElementReference(text, format);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// Unlike CreateTokenNamedNoBook, this override does not set a kind on the new token.
    /// </summary>
    internal override FormulaToken CreateFromTextWithFormat(string text, Document2 format)
    {
        return new ElementReference(text, format);
    }

    public ReferenceTokenFactory() : base()
    {
    }

    internal static ReferenceTokenFactory Instance = new ReferenceTokenFactory();
}

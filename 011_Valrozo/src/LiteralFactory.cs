/// <summary>
/// Builds QuotedStringType tokens, default or from a string, and CreateWithKind sets the requested
/// kind afterwards; Instance holds a shared factory object.
/// </summary>
internal class LiteralFactory : UnsupportedTokenFactory {
    internal FormulaToken CreateWithKind(TokenKind3 A_0, string A_1) {
        FormulaToken num = new QuotedStringType(A_1);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken Create() {
        return new QuotedStringType();
    }
    internal override FormulaToken CreateFromText(string A_0) {
        return new QuotedStringType(A_0);
    }

    internal static LiteralFactory Instance = new LiteralFactory();
}

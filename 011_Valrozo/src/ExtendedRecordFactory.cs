/// <summary>
/// Produces StringConcatOperator tokens: Create gives a default one, CreateFromText passes a string
/// and CreateFromKind passes a TokenKind3 to the constructor, each returning a new token.
/// </summary>
internal class ExtendedRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new StringConcatOperator();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new StringConcatOperator(A_0);
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromKind(TokenKind3 A_0) {
        return new StringConcatOperator(A_0);
    }
}

/// <summary>
/// Factory for NumberItem tokens that are created empty, from text, or from a double through
/// CreateNumber; Instance holds a shared factory object.
/// </summary>
internal class DocumentFactory : UnsupportedTokenFactory {
    internal FormulaToken CreateNumber(TokenKind3 A_0, double A_1) {
        return new NumberItem(A_1);
    }
    internal override FormulaToken Create() {
        return new NumberItem();
    }
    internal override FormulaToken CreateFromText(string A_0) {
        return new NumberItem(A_0);
    }

    internal static DocumentFactory Instance = new DocumentFactory();
}

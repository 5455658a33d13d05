/// <summary>
/// Creates ErrorToken instances from nothing, from text, from text with a Document2, or from a
/// CellRef, and CreateFromRef then applies the requested kind with SetKind; Instance holds a shared
/// factory.
/// </summary>
internal class TokenRegistry : UnsupportedTokenFactory {
    internal FormulaToken CreateFromRef(TokenKind3 A_0, CellRef A_1) {
        FormulaToken num = new ErrorToken(A_1);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken Create() {
        return new ErrorToken();
    }
    internal override FormulaToken CreateFromText(string A_0) {
        return new ErrorToken(A_0);
    }
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new ErrorToken(A_0, A_1);
    }

    internal static TokenRegistry Instance = new TokenRegistry();
}

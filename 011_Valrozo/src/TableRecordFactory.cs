/// <summary>
/// Supplies GridSpan tokens: a default one, one from text with a Document2, or one from
/// CreateExternalName's eight arguments passed straight to the constructor, with each call
/// returning a new instance.
/// </summary>
internal class TableRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new GridSpan();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new GridSpan(A_0, A_1);
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateExternalName(int A_0, int A_1, string A_2, string A_3, string A_4, string A_5, bool A_6, Document2 A_7) {
        return new GridSpan(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7);
    }
}

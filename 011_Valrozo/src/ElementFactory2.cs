/// <summary>
/// Builds ShortValue tokens in four ways: empty, from text with a Document2, from the
/// seven-argument area form, or from the nine-argument external form. CreateArea and
/// CreateExternalWithKind call SetKind after construction, so the requested kind replaces any kind
/// the constructor set. CreateExternalRef3D does not call SetKind. Instance holds one shared
/// factory object.
/// </summary>
internal class ElementFactory2 : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new ShortValue();
    }
    internal override FormulaToken CreateArea(TokenKind3 A_0, int A_1, int A_2, int A_3, int A_4, int A_5, byte A_6, byte A_7) {
        FormulaToken num = new ShortValue(A_1, A_2, A_3, A_4, A_5, A_6, A_7);
        num.SetKind(A_0);
        return num;
    }
    internal FormulaToken CreateExternalWithKind(TokenKind3 A_0, int A_1, int A_2, int A_3, string A_4, string A_5, string A_6, string A_7, bool A_8, Document2 A_9) {
        FormulaToken num = new ShortValue(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new ShortValue(A_0, A_1);
    }
    internal override FormulaToken CreateExternalRef3D(int A_0, int A_1, int A_2, string A_3, string A_4, string A_5, string A_6, bool A_7, Document2 A_8) {
        return new ShortValue(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8);
    }

    internal static ElementFactory2 Instance = new ElementFactory2();
}

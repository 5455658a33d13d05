/// <summary>
/// Builds ExtendedRef tokens, default or from text with a Document2. Two CreateWithKind overloads
/// take either a numeric form ending in a byte or a form with two strings and a bool, and both call
/// SetKind after construction. Instance holds a shared factory.
/// </summary>
internal class RangeFactory : UnsupportedTokenFactory {
    internal override FormulaToken Create() {
        return new ExtendedRef();
    }
    internal FormulaToken CreateWithKind(TokenKind3 A_0, int A_1, int A_2, int A_3, byte A_4) {
        FormulaToken num = new ExtendedRef(A_1, A_2, A_3, A_4);
        num.SetKind(A_0);
        return num;
    }
    internal FormulaToken CreateWithKind(TokenKind3 A_0, int A_1, int A_2, int A_3, string A_4, string A_5, bool A_6) {
        FormulaToken num = new ExtendedRef(A_1, A_2, A_3, A_4, A_5, A_6);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new ExtendedRef(A_0, A_1);
    }

    internal static RangeFactory Instance = new RangeFactory();
}

/// <summary>
/// Builds ArrayLiteral tokens, default or from a string and an ExcelReferenceParser with the kind
/// set afterwards; the static NodeBinder field holds the shared factory.
/// </summary>
internal class NamedRecordFactory : UnsupportedTokenFactory {
    internal override FormulaToken Create() {
        return new ArrayLiteral();
    }
    internal FormulaToken CreateWithKind(TokenKind3 A_0, string A_1, ExcelReferenceParser A_2) {
        FormulaToken num = new ArrayLiteral(A_1, A_2);
        num.SetKind(A_0);
        return num;
    }

    internal static NamedRecordFactory NodeBinder = new NamedRecordFactory();
}

/// <summary>
/// Builds SingleTokenOperator tokens, default or from a string, and CreateWithKind applies SetKind
/// after construction; Instance holds a shared factory object.
/// </summary>
internal class LabelRecordFactory : UnsupportedTokenFactory {
    internal FormulaToken CreateWithKind(TokenKind3 A_0, string A_1) {
        FormulaToken num = new SingleTokenOperator(A_1);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken Create() {
        return new SingleTokenOperator();
    }
    internal override FormulaToken CreateFromText(string A_0) {
        return new SingleTokenOperator(A_0);
    }

    internal static LabelRecordFactory Instance = new LabelRecordFactory();
}

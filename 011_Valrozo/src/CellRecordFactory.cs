/// <summary>
/// Builds CellRecord3 tokens from two ints or two ushorts, and CreateWithKind calls SetKind after
/// construction so the caller's kind is the one kept; Instance holds a shared factory.
/// </summary>
internal class CellRecordFactory : UnsupportedTokenFactory {
    internal override FormulaToken Create() {
        return new CellRecord3();
    }
    internal FormulaToken CreateWithKind(TokenKind3 A_0, int A_1, int A_2) {
        FormulaToken num = new CellRecord3(A_1, A_2);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken CreateFromPair(ushort A_0, ushort A_1) {
        return new CellRecord3((int) A_0, (int) A_1);
    }

    internal static CellRecordFactory Instance = new CellRecordFactory();
}

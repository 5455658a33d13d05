/// <summary>
/// Creates FlaggedRecord attribute tokens: a default one, or one from a flag and options pair given
/// as ints or ushorts. CreateWithKind then replaces the Attribute kind the constructor set, and
/// Instance holds a shared factory.
/// </summary>
internal class InstructionEmitter : UnsupportedTokenFactory {
    internal FormulaToken CreateWithKind(TokenKind3 A_0, int A_1, int A_2) {
        FormulaToken num = new FlaggedRecord(A_1, A_2);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken Create() {
        return new FlaggedRecord();
    }
    internal override FormulaToken CreateFromRange(int A_0, int A_1) {
        return new FlaggedRecord(A_0, A_1);
    }
    internal override FormulaToken CreateFromPair(ushort A_0, ushort A_1) {
        return new FlaggedRecord((int) A_0, (int) A_1);
    }

    internal static InstructionEmitter Instance = new InstructionEmitter();
}

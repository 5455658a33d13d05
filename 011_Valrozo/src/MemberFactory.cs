/// <summary>
/// Builds Segment tokens from nothing, from two ints or ushorts, or from text with a Document2.
/// CreateWithKind calls SetKind after construction, and Instance holds a shared factory object.
/// </summary>
internal class MemberFactory : UnsupportedTokenFactory {
    internal override FormulaToken Create() {
        return new Segment();
    }
    internal FormulaToken CreateWithKind(TokenKind3 A_0, int A_1, int A_2) {
        FormulaToken num = new Segment(A_1, A_2);
        num.SetKind(A_0);
        return num;
    }
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new Segment(A_0, A_1);
    }
    internal override FormulaToken CreateFromPair(ushort A_0, ushort A_1) {
        return new Segment((int) A_0, (int) A_1);
    }

    internal static MemberFactory Instance = new MemberFactory();
}

/// <summary>
/// Creates SimpleToken instances: Create returns a default one and CreateFromText passes its string
/// to the constructor, with each call returning a new token.
/// </summary>
internal class SimpleRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new SimpleToken();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new SimpleToken(A_0);
    }
}

/// <summary>
/// Creates ListToken instances: Create returns a default one and CreateFromText passes its string
/// to the constructor, with a new token per call.
/// </summary>
internal class ListRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new ListToken();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new ListToken(A_0);
    }
}

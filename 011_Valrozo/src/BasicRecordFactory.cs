/// <summary>
/// Creates BoolToken instances, empty through Create or from a string through CreateFromText, and
/// every call allocates a new token.
/// </summary>
internal class BasicRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new BoolToken();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new BoolToken(A_0);
    }
}

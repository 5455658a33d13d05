/// <summary>
/// Creates SmallIntToken instances, a default one from Create or one built from a string by
/// CreateFromText, with a new token per call.
/// </summary>
internal class FormatRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new SmallIntToken();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new SmallIntToken(A_0);
    }
}

/// <summary>
/// Factory whose only override, Create, returns a new default UShortField token.
/// </summary>
internal class EmptyRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new UShortField();
    }
}

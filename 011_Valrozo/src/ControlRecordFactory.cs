/// <summary>
/// Supplies CallFactory tokens through the factory overrides, built empty, from a string or from a
/// ValueCode, with each call returning a new instance.
/// </summary>
internal class ControlRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new CallFactory();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new CallFactory(A_0);
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromSheetRef(ValueCode A_0) {
        return new CallFactory(A_0);
    }
}

/// <summary>
/// Supplies FunctionFactory tokens through the UnsupportedTokenFactory overrides, built empty, from
/// a string or from a ValueCode, and every call returns a new instance.
/// </summary>
internal class BaseRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new FunctionFactory();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new FunctionFactory(A_0);
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromSheetRef(ValueCode A_0) {
        return new FunctionFactory(A_0);
    }
}

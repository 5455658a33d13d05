/// <summary>
/// Supplies CellRef tokens through three overrides: a default instance, one parsed from a string,
/// and one from CreateNameRef's two ints, two strings and a bool passed straight to the
/// constructor.
/// </summary>
internal class PrimaryRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new CellRef();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new CellRef(A_0);
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateNameRef(int A_0, int A_1, string A_2, string A_3, bool A_4) {
        return new CellRef(A_0, A_1, A_2, A_3, A_4);
    }
}

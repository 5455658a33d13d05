/// <summary>
/// Creates DataToken instances: Create gives a default one and CreateFromTextWithFormat passes a
/// string and a Document2 straight to the constructor.
/// </summary>
internal class DataRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new DataToken();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new DataToken(A_0, A_1);
    }
}

/// <summary>
/// Creates SerialDateItem instances: Create returns a default one and CreateFromText passes its
/// string to the constructor, with each call returning a new token.
/// </summary>
internal class StyleRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new SerialDateItem();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new SerialDateItem(A_0);
    }
}

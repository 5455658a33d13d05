/// <summary>
/// Produces CharClassifier tokens: Create returns a default instance and CreateFromText passes its
/// string to the constructor, each call returning a new object.
/// </summary>
internal class CaptionRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new CharClassifier();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromText(string A_0) {
        return new CharClassifier(A_0);
    }
}

/// <summary>
/// Creates ShortValueVariant instances: Create gives a default one and CreateFromTextWithFormat
/// passes a string and a Document2 straight to the constructor.
/// </summary>
internal class NameRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new ShortValueVariant();
    }
    // ---------------------------------------------------------------------------------
    internal override FormulaToken CreateFromTextWithFormat(string A_0, Document2 A_1) {
        return new ShortValueVariant(A_0, A_1);
    }
}

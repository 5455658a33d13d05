/// <summary>
/// Holds document-level actions. The open action is written into the catalog passed to the
/// constructor. The five JavaScript event actions go into this object's own dictionary under DP,
/// DS, WC, WP and WS, and IColorSpace exposes that dictionary. Every setter writes only when the
/// new value differs from the stored one, so setting the same value twice writes once.
/// </summary>
internal class DocumentActions : IColorSpace {
    internal DocumentActions(PdfDictionary catalog) {
        if (catalog == null) {
            throw new System.ArgumentNullException("catalog");
        }
        // The catalog is checked first. Then construction fails with ConformanceLevelException
        // whenever the global conformance level is PDF/A-1b, so no instance exists for such
        // documents.
        if (Document.Conformance == ConformanceLevel.PdfA1B) {
            throw new ConformanceLevelException("Usage of Javascript are not allowed by the PDF/A1-B");
        }
        this.catalog = catalog;
    }
    public Action GetOpenAction() {
        return this.openAction;
    }
    public void SetOpenAction(Action value) {
        if (value != this.openAction) {
            this.openAction = value;
            // Unlike the other setters, this one writes into the catalog rather than into this
            // object's own dictionary.
            PdfDictionary.a(this.catalog, "OpenAction", this.openAction);
        }
    }
    public JavaScriptAction GetDidPrintAction() {
        return this.didPrintAction;
    }
    public void SetDidPrintAction(JavaScriptAction value) {
        if (value != this.didPrintAction) {
            this.didPrintAction = value;
            this.dictionary.Set("DP", this.didPrintAction);
        }
    }
    public JavaScriptAction GetDidSaveAction() {
        return this.didSaveAction;
    }
    public void SetDidSaveAction(JavaScriptAction value) {
        if (value != this.didSaveAction) {
            this.didSaveAction = value;
            this.dictionary.Set("DS", this.didSaveAction);
        }
    }
    public JavaScriptAction GetWillCloseAction() {
        return this.willCloseAction;
    }
    public void SetWillCloseAction(JavaScriptAction value) {
        if (value != this.willCloseAction) {
            this.willCloseAction = value;
            this.dictionary.Set("WC", this.willCloseAction);
        }
    }
    public JavaScriptAction GetWillPrintAction() {
        return this.willPrintAction;
    }
    public void SetWillPrintAction(JavaScriptAction value) {
        if (value != this.willPrintAction) {
            this.willPrintAction = value;
            this.dictionary.Set("WP", this.willPrintAction);
        }
    }
    public JavaScriptAction GetWillSaveAction() {
        return this.willSaveAction;
    }
    public void SetWillSaveAction(JavaScriptAction value) {
        if (value != this.willSaveAction) {
            this.willSaveAction = value;
            this.dictionary.Set("WS", this.willSaveAction);
        }
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return this.dictionary;
    }
    private Action openAction;
    private JavaScriptAction didPrintAction;
    private JavaScriptAction didSaveAction;
    private JavaScriptAction willCloseAction;
    private JavaScriptAction willPrintAction;
    private JavaScriptAction willSaveAction;
    /// <summary>
    /// The catalog is kept only so that SetOpenAction can write into it.
    /// </summary>
    private PdfDictionary catalog;
    private PdfDictionary dictionary = new PdfDictionary();
}

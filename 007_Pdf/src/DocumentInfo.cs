internal partial class DocumentInfo : IColorSpace {
    private int size;
    private System.DateTime creationDate = System.DateTime.Now;
    private PdfDictionary dictionary = new PdfDictionary();
    private System.DateTime modDate = System.DateTime.Now;
    public DocumentInfo() {
        // Goes through the setters rather than only the field initializers so that CreationDate
        // and ModDate also land in the dictionary; each call reads the clock separately.
        this.SetCreationDate(System.DateTime.Now);
        this.SetModDate(System.DateTime.Now);
    }
    public System.DateTime GetCreationDate() {
        return creationDate;
    }
    public void SetCreationDate(System.DateTime value) {
        creationDate = value;
        dictionary.SetValue("CreationDate", value);
    }
    public System.DateTime GetModDate() {
        return modDate;
    }
    public void SetModDate(System.DateTime value) {
        modDate = value;
        dictionary.SetValue("ModDate", value);
    }
    internal int GetSize() {
        return size;
    }
    internal void SetSize(int value) {
        // Writes Size to the dictionary only on a change; since size starts at 0, SetSize(0) on a
        // new instance adds no Size entry.
        if (size != value) {
            size = value;
            dictionary.SetValue("Size", size);
        }
    }
    /// <summary>
    /// The dictionary filled by the setters is reachable only through IColorSpace.
    /// </summary>
    ContentEntry IColorSpace.GetContentEntry() {
        return dictionary;
    }
}

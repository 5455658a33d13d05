/// <summary>
/// The text entries of the document information: author, creator, keywords, producer, subject
/// and title. A null value removes the entry.
/// </summary>
internal partial class DocumentInfo
{
    private string GetText(string key)
    {
        ByteEncoding value = PdfHelpers.CastAs<ByteEncoding>(dictionary.Get(key));
        return value == null ? null : value.Text();
    }

    private void SetText(string key, string value)
    {
        dictionary.Set(key, value == null ? null : new ByteEncoding(value));
    }

    public string GetAuthor() { return GetText("Author"); }
    public void SetAuthor(string value) { SetText("Author", value); }
    public string GetCreator() { return GetText("Creator"); }
    public void SetCreator(string value) { SetText("Creator", value); }
    public string GetKeywords() { return GetText("Keywords"); }
    public void SetKeywords(string value) { SetText("Keywords", value); }
    public string GetProducer() { return GetText("Producer"); }
    public void SetProducer(string value) { SetText("Producer", value); }
    public string GetSubject() { return GetText("Subject"); }
    public void SetSubject(string value) { SetText("Subject", value); }
    public string GetTitle() { return GetText("Title"); }
    public void SetTitle(string value) { SetText("Title", value); }

    /// <summary>
    /// Takes the entries of a document's /Info dictionary; its dates replace the ones set at
    /// construction.
    /// </summary>
    internal void Load(PdfDictionary info)
    {
        foreach (PdfName key in info.Keys())
        {
            ContentEntry value = new ObjectResolver().Resolve(info.Get(key));
            if (value != null)
            {
                dictionary.Entries()[key] = value;
            }
        }
        System.DateTime date = Serializer.ParseDate(GetText("CreationDate"));
        if (date != System.DateTime.MinValue)
        {
            creationDate = date;
        }
        date = Serializer.ParseDate(GetText("ModDate"));
        if (date != System.DateTime.MinValue)
        {
            modDate = date;
        }
    }
}

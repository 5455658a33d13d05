/// <summary>
/// Bundles the inputs for reading a formula: the worksheet, a name table, whether references are
/// relative, the start row and column, the reference parser and the document. The serialization
/// options are read from the document once, at construction.
/// </summary>
class EvalContext
{
    public readonly int StartColumn;
    public readonly int StartRow;
    public readonly ExcelReferenceParser Context;
    public readonly bool Relative;
    public readonly SerializationContext Options;
    public readonly Document2 Format;
    public readonly Worksheet Book;
    public readonly System.Collections.Hashtable Names;
    public EvalContext(Worksheet book, System.Collections.Hashtable names, bool relative, int startRow, int startColumn, ExcelReferenceParser context, Document2 format)
    {
        Book = book;
        this.Names = names;
        Relative = relative;
        this.StartRow = startRow;
        StartColumn = startColumn;
        Context = context;
        this.Format = format;
        Options = this.Format.GetFormat();
    }
}

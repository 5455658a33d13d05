namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// None = 0 is the default. The rest take 1 to 6 in declaration order.
    /// </summary>
    internal enum FieldKind
    {
        None,
        Packed,
        Ascii,
        Unicode2,
        Compressed,
        Rich,
        Extended,
        c = Ascii,
        g = Extended,
    }
}

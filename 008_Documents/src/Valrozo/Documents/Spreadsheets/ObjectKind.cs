namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The kind of a compound file directory entry (MS-CFB object type byte).
    /// </summary>
    internal enum ObjectKind : byte
    {
        Empty = 0,
        Storage = 1,
        Stream = 2,
        Root = 5
    }
}

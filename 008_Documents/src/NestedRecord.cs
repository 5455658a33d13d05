namespace Valrozo.Documents.Spreadsheets.Formats
{
    /// <summary>
    /// The nested structure of CompositeRecord. Nothing creates a CompositeRecord and no file shows
    /// the structure's fields, so it reads and writes no bytes of its own.
    /// </summary>
    internal class NestedRecord : SizedRecord
    {
        public NestedRecord(RecordReader reader) : base(reader)
        {
        }
    }
}

namespace Valrozo.Documents.Spreadsheets.Formats
{
    /// <summary>
    /// An item of ItemListRecord. Nothing creates an ItemListRecord and no file shows the item's
    /// fields, so it reads and writes no bytes of its own.
    /// </summary>
    internal class ListItem2 : SizedRecord
    {
        public ListItem2(RecordReader reader) : base(reader)
        {
        }
    }
}

namespace Valrozo.Documents.Spreadsheets.Formats
{
    /// <summary>
    /// The type of a shape block's child list (ShapeBlockRecord.ChildList). Nothing fills or reads
    /// that field, so the type has no members.
    /// </summary>
    internal class ChildRecordGroup
    {
    }
}

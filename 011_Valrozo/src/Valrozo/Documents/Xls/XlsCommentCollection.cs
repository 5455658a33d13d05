namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// The comments of a worksheet (XlsWorksheet.Comments). Nothing in the library reaches its content yet, so it declares no member beyond the handle it wraps.
  /// </summary>
  public class XlsCommentCollection
  {
    private readonly Worksheet sheet;

    internal XlsCommentCollection(Worksheet sheet)
    {
      this.sheet = sheet;
    }
  }
}

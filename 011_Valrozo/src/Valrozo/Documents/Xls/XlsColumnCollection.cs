namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// The columns of a worksheet (XlsWorksheet.Columns). Nothing in the library reaches its content yet, so it declares no member beyond the handle it wraps.
  /// </summary>
  public class XlsColumnCollection
  {
    private readonly CellRange range;

    internal XlsColumnCollection(CellRange range)
    {
      this.range = range;
    }
  }
}

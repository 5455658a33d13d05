namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// A range of cells of a worksheet, as the worksheet's indexers, the row collection and the charts hand it out.
  /// </summary>
  public class XlsRange
  {
    private readonly CellRange range;

    internal XlsRange(CellRange range)
    {
      this.range = range;
    }

    /// <summary>The range this object stands for.</summary>
    internal CellRange a()
    {
      return this.range;
    }
  }
}

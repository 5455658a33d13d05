/*
 * Exposes a vertical page break as a column and a row span, reading each value from the wrapped
 * range's Anchor on every access without storing any of them.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsVPageBreak
  {
    private readonly CellRangeObject cellRange;

    internal CellRangeObject GetHandle()
    {
      return cellRange;
    }

    internal XlsVPageBreak(CellRangeObject cellRange)
    {
      this.cellRange = cellRange;
    }

    public int Column
    {
      get
      {
        return cellRange.Anchor.StartCode();
      }
    }

    public uint EndRow
    {
      get
      {
        return cellRange.Anchor.MappedValue();
      }
    }

    public uint StartRow
    {
      get
      {
        return cellRange.Anchor.EndCode();
      }
    }
  }
}

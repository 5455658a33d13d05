/*
 * Wraps a gridline core: Border styles its line, and Delete is passed on to the core.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsGridLine
  {
    private GridLineCore _gridLine;

    internal XlsGridLine(GridLineCore gridLine) => _gridLine = gridLine;

    public void Delete() => _gridLine.j();

    public XlsChartBorder Border => new XlsChartBorder(_gridLine.ak());
  }
}

/*
 * Wraps the chart walls model and gives new fill and border wrappers over its cores on every read.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsWalls
  {
    private AxisModel _walls;

    internal XlsWalls(AxisModel walls) => _walls = walls;

    public XlsFillFormat Fill => new XlsFillFormat(_walls.ae());

    public XlsChartBorder Border => new XlsChartBorder(_walls.ak());
  }
}

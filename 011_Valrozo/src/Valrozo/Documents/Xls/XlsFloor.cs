namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// Chart floor; like the walls, each property read builds a new wrapper over the shared core fill or border.
  /// </summary>
  public class XlsFloor
  {
    private AxisModel _floor;

    internal XlsFloor(AxisModel floor) => _floor = floor;

    public XlsFillFormat Fill => new XlsFillFormat(_floor.ae());

    public XlsChartBorder Border => new XlsChartBorder(_floor.ak());
  }
}

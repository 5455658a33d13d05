namespace Valrozo.Documents.Xls
{
  /// <summary>The legend of a chart.</summary>
  public class XlsLegend
  {
    private ChartShadow _legend;

    internal XlsLegend(ChartShadow legend) => _legend = legend;
  }
}

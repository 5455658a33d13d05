namespace Valrozo.Documents.Xls
{
  /// <summary>The core value axis the public axis wraps.</summary>
  public partial class XlsValueAxis
  {
    private ChartControl a;
  }
}

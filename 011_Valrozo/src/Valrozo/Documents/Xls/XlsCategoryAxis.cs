namespace Valrozo.Documents.Xls
{
  /// <summary>The category axis of a chart.</summary>
  public class XlsCategoryAxis
  {
    private PageRenderer _axis;

    internal XlsCategoryAxis(PageRenderer axis) => _axis = axis;
  }
}

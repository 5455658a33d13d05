namespace Valrozo.Documents.Xls
{
  /// <summary>The series axis of a 3-D chart.</summary>
  public class XlsSerieAxis
  {
    private Counter _axis;

    internal XlsSerieAxis(Counter axis) => _axis = axis;
  }
}

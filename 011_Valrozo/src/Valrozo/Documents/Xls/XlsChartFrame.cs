/*
 * Wraps a chart frame core and gives a new border or fill wrapper on every read. The fill is
 * converted to PatternFill by a runtime cast through object.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsChartFrame
  {
    private ChartFrameCore _frame;

    internal XlsChartFrame(ChartFrameCore frame) => _frame = frame;

    public XlsChartBorder Border => new XlsChartBorder(_frame.ai());

    public XlsFillFormat Fill => new XlsFillFormat((PatternFill) (object) _frame.a());

    public XlsRectangleStyle RectangleStyle
    {
      get => (XlsRectangleStyle) _frame.aj();
      set => _frame.a((RectangleStyleCode) value);
    }
  }
}

/*
 * Wraps a chart or axis title's IStyleSheet. Font passes the title object itself to XlsFont, so
 * font edits apply to the title. FrameFormat wraps its border frame.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsTitle
  {
    private IStyleSheet _title;

    internal XlsTitle(IStyleSheet title) => _title = title;

    public XlsBackgroundMode BackgroundMode
    {
      get => (XlsBackgroundMode) this._title.Style();
      set => _title.Style((BackgroundModeCode) value);
    }

    public XlsChartFrame FrameFormat => new XlsChartFrame(_title.Border());

    public string Text
    {
      get => _title.Name();
      set => _title.Name(value);
    }

    public XlsFont Font => new XlsFont(_title);
  }
}

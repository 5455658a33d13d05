/*
 * Wraps a chart error bar's ElementEditor: its border, its cap flag, its display and type enums,
 * and the numeric amount kept in Level.
 */
using System;

namespace Valrozo.Documents.Xls
{
  public class XlsErrorBar
  {
    private ElementEditor _errorBar;

    internal XlsErrorBar(ElementEditor errorBar) => _errorBar = errorBar;

    public XlsChartBorder Border => new XlsChartBorder(_errorBar.Binder);

    public bool HasCap
    {
      get => _errorBar.GetTargetProxy();
      set => _errorBar.IsEnabled = value;
    }

    public XlsErrorBarDisplayType DisplayType
    {
      get => (XlsErrorBarDisplayType) _errorBar.Mode;
      // DisplayType and Type are cast by number between the public and internal enums, so their
      // values must stay aligned.
      set => _errorBar.Mode = (ExportFormat) value;
    }

    public Double NumberValue
    {
      get => _errorBar.Level;
      set => _errorBar.Level = value;
    }

    public XlsErrorBarType Type
    {
      get => (XlsErrorBarType) _errorBar.Status;
      set => _errorBar.Status = (ErrorBarTypeCode) value;
    }
  }
}

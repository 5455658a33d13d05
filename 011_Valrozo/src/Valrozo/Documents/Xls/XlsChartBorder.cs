/*
 * Adapts a chart StyleDescriptor into line colour, pattern and weight. The colour is kept in
 * FillColor and the weight in FillPattern. The enum casts require matching numeric values.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  public class XlsChartBorder
  {
    private StyleDescriptor _border;

    internal XlsChartBorder(StyleDescriptor border) => _border = border;

    public Color LineColor
    {
      get => _border.FillColor;
      set => _border.FillColor = value;
    }

    public XlsChartLinePattern LinePattern
    {
      get => (XlsChartLinePattern) _border.LineStyle;
      set => _border.LineStyle = (ChartLinePatternCode) value;
    }

    public XlsChartLineWeight LineWeight
    {
      get => (XlsChartLineWeight) _border.FillPattern;
      set => _border.FillPattern = (ChartLayerKind) value;
    }
  }
}

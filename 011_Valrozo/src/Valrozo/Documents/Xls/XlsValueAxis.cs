/*
 * Exposes a chart value axis over the ChartControl given to the internal constructor: crossing
 * point, display unit, log scale, tick marks, gridlines, labels and title. Several members cast
 * the core to AxisCore, which throws InvalidCastException if the core is not an AxisCore.
 */
namespace Valrozo.Documents.Xls
{
  public partial class XlsValueAxis
  {
    private XlsValueAxis() { }
    internal XlsValueAxis(ChartControl axis) => a = axis;

    public double CrossesAt
    {
      get => a.s();
      set => a.a(value);
    }

    public XlsChartDisplayUnit DisplayUnit
    {
      // DisplayUnit, MajorTickMark, MinorTickMark and TickLabelPosition cast by number to internal
      // enums, so both enum sets must keep identical values.
      get => (XlsChartDisplayUnit) a.bg();
      set => a.a((FontSize) value);
    }

    public bool IsLogarithmic
    {
      get => a.k();
      set => a.l(value);
    }

    public XlsAxisTextDirection Alignment
    {
      get => (XlsAxisTextDirection) ((AxisCore) a).q();
      set => ((AxisCore) a).a((AxisTextDirectionCode) value);
    }

    public XlsAxisType AxisType => (XlsAxisType) a.r();

    /// <summary>
    /// The border, font, gridline and title wrappers are created new on every read.
    /// </summary>
    public XlsChartBorder Border => new XlsChartBorder(((AxisCore) a).s());

    public XlsFont Font => new XlsFont(a.t());

    public XlsGridLine MajorGridLines => new XlsGridLine(a.w());

    public XlsTickMarkType MajorTickMark
    {
      get => (XlsTickMarkType) a.x();
      set => ((AxisCore) a).a((ItemMode) value);
    }

    public XlsGridLine MinorGridLines => new XlsGridLine(a.y());

    public XlsTickMarkType MinorTickMark
    {
      get => (XlsTickMarkType) a.z();
      set => ((AxisCore) a).b((ItemMode) value);
    }

    public string NumberFormat
    {
      get => a.aa();
      set => a.b(value);
    }

    public bool IsPlotOrderReversed
    {
      get => a.gi();
      set => a.gj(value);
    }

    public int TextRotationAngle
    {
      get => a.ab();
      set => ((AxisCore) a).h(value);
    }

    public XlsTickLabelPositionType TickLabelPosition
    {
      get => (XlsTickLabelPositionType) a.ac();
      set => ((AxisCore) a).a((ColorMode) value);
    }

    public XlsTitle Title => new XlsTitle(((AxisCore) a).ae());

    public bool Visible
    {
      set => a.q(value);
    }
  }
}

/*
 * Presents an embedded worksheet chart to public callers as a flat set of properties over one
 * ChartCore. Placement, size, name and visibility are read from the core. Several of their setters
 * write through the core's ChartLayoutCore view instead. Chart-wide options such as type, legend,
 * rotation, perspective and data range map directly onto core members. Sub-objects such as title,
 * areas, axes, series and walls come back as new wrappers around core objects fetched on every
 * read.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsChart
  {
    private ChartCore _chart;

    private XlsChart() { }
    internal XlsChart(ChartCore chart) => _chart = chart;

    public int BottomRow
    {
      get => _chart.GetToRow();
      // Several setters cast the core to ChartLayoutCore rather than calling the chart's own
      // members. The explicit cast throws InvalidCastException if the core is not a
      // ChartLayoutCore.
      set => ((ChartLayoutCore) _chart).s(value);
    }

    public int LeftColumn
    {
      get => _chart.GetFromColumn();
      set => ((ChartLayoutCore) _chart).j(value);
    }

    public int RightColumn
    {
      get => _chart.GetToColumn();
      set => _chart.m(value);
    }

    public int TopRow
    {
      get => _chart.GetFromRow();
      set => _chart.r(value);
    }

    public string AlternativeText
    {
      get => _chart.fa();
      set => _chart.i(value);
    }

    /// <summary>
    /// Each read builds a new XlsFillFormat that holds only the core reference returned here, so
    /// edits made through it go to that core object.
    /// </summary>
    public XlsFillFormat Fill => new XlsFillFormat(_chart.d1());

    public int Height
    {
      get => _chart.es();
      set => ((ChartLayoutCore) _chart).g(value);
    }

    public bool IsMoveWithCell
    {
      get => _chart.ef();
      set => _chart.r(value);
    }

    public bool Visible
    {
      get => _chart.fi();
      set => ((ChartLayoutCore) _chart).q(value);
    }

    public bool IsSizeWithCell
    {
      get => _chart.ff();
      set => ((ChartLayoutCore) _chart).l(value);
    }

    public int Left
    {
      get => _chart.e0();
      set => ((ChartLayoutCore) _chart).n(value);
    }

    public string Name
    {
      get => _chart.d();
      set => _chart.e(value);
    }

    public XlsShapeType ShapeType => (XlsShapeType) _chart.d4();

    public int Top
    {
      get => _chart.ep();
      set => ((ChartLayoutCore) _chart).h(value);
    }

    public int Width
    {
      get => _chart.d8();
      set => _chart.t(value);
    }

    public bool AutoScaling
    {
      get => _chart.x();
      set => _chart.d(value);
    }

    public XlsChartFrame ChartArea => new XlsChartFrame(_chart.y());

    public XlsTitle Title => new XlsTitle(_chart.aa());

    public XlsChartType ChartType
    {
      get => (XlsChartType) _chart.by();
      // The public enum is cast straight to the internal one, so both must keep the same numeric
      // values. A C# enum cast does no range check, so an undefined value passes through
      // unchanged.
      set => _chart.a((RecordKind) value);
    }

    public XlsRange DataRange
    {
      get => new XlsRange(_chart.ac());
      // Setting the range unwraps the XlsRange to its core, so a null value throws
      // NullReferenceException before the chart is touched.
      set => _chart.a(value.a());
    }

    public int DepthPercent
    {
      get => _chart.bg();
      set => _chart.a(value);
    }

    public XlsDisplayBlanksAs DisplayBlanksAs
    {
      get => (XlsDisplayBlanksAs) _chart.af();
      set => _chart.a((PageOrientation) value);
    }

    public int Elevation
    {
      get => _chart.ag();
      set => _chart.h(value);
    }

    public XlsFloor Floor => new XlsFloor(_chart.ah());

    public int GapDepth
    {
      get => _chart.ai();
      set => _chart.j(value);
    }

    public bool HasDataTable
    {
      get => _chart.a3();
      set => _chart.g(value);
    }

    public bool HasLegend
    {
      get => _chart.bj();
      set => _chart.c(value);
    }

    public bool HasPlotArea
    {
      get => _chart.al();
      set => _chart.h(value);
    }

    public int HeightPercent
    {
      get => _chart.an();
      set => _chart.l(value);
    }

    public bool IsSeriesInRows
    {
      get => _chart.ao();
      set => _chart.e(value);
    }

    public XlsLegend Legend => new XlsLegend(_chart.ap());

    public int Perspective
    {
      get => _chart.ar();
      set => _chart.n(value);
    }

    public XlsChartFrame PlotArea => new XlsChartFrame(_chart.@as());

    public bool PlotVisibleOnly
    {
      get => _chart.at();
      set => _chart.k(value);
    }

    public XlsCategoryAxis CategoryAxis => new XlsCategoryAxis(_chart.au());

    public XlsSerieAxis SerieAxis => new XlsSerieAxis(_chart.dn());

    /// <summary>
    /// Casting through object turns this into a runtime reference conversion to ChartControl. It
    /// throws InvalidCastException if the axis core is another type; SecondValueAxis does the same.
    /// </summary>
    public XlsValueAxis ValueAxis => new XlsValueAxis((ChartControl) (object) _chart.aw());

    public bool RightAngleAxes
    {
      get => _chart.ax();
      set => _chart.q(value);
    }

    public int Rotation
    {
      get => _chart.ay();
      set => _chart.d(value);
    }

    public XlsCategoryAxis SecondCategoryAxis => new XlsCategoryAxis(_chart.az());

    public XlsValueAxis SecondValueAxis => new XlsValueAxis((ChartControl) (object) _chart.a0());

    public XlsSeriesCollection Series => new XlsSeriesCollection(_chart.a1());

    /// <summary>
    /// The walls wrapper is built from the result of GetResultCache on the returned object, not
    /// from that object itself.
    /// </summary>
    public XlsWalls Walls => new XlsWalls(_chart.ae().GetResultCache());
  }
}

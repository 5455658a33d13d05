/*
 * Wraps a ChartSeries as the public chart-sheet object, and every property reads or writes
 * straight through to that one instance, so nothing is cached here. Sub-objects such as the chart
 * area, title, floor, legend, plot area, axes and walls are built as new wrappers around parts of
 * the chart on each read. Enum properties convert by casting to and from internal enum types,
 * which holds only while their numeric values match. GetHandle passes the wrapped ChartSeries back
 * so the chart-sheet collection can register it with the underlying chart collection.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsChartSheet
  {
    /// <summary>
    /// Set once by the constructor and never replaced; each member of this class delegates to it.
    /// </summary>
    private readonly ChartSeries chart;

    /// <summary>
    /// Used by XlsChartSheetCollection.Add and Insert to pass the wrapped chart to the
    /// ChartCollection.
    /// </summary>
    internal ChartSeries GetHandle()
    {
      return chart;
    }

    internal XlsChartSheet(ChartSeries chart)
    {
      this.chart = chart;
    }

    /// <summary>
    /// A new XlsChartFrame is built on each read, so two reads give distinct objects that are not
    /// reference-equal, though both wrap what the chart returns.
    /// </summary>
    public XlsChartFrame ChartArea
    {
      get
      {
        return new XlsChartFrame(chart.GetDataLabels());
      }
    }

    public XlsTitle Title
    {
      get
      {
        return new XlsTitle(chart.GetData());
      }
    }

    public XlsChartType ChartType
    {
      get
      {
        // Plain numeric cast; an XlsChartType value maps to the RecordKind member with the same
        // number, and the getter reverses that.
        return (XlsChartType)chart.GetKind();
      }

      set
      {
        chart.SetKind2((RecordKind)value);
      }
    }

    public XlsRange DataRange
    {
      get
      {
        return new XlsRange(chart.GetContainer());
      }

      set
      {
        // The range is unwrapped through its own member, so assigning null throws
        // NullReferenceException before the chart is touched.
        chart.SetContainer(value.a());
      }
    }

    public int DepthPercent
    {
      get
      {
        return chart.GetPointCount();
      }

      set
      {
        chart.SetPointCount(value);
      }
    }

    public XlsDisplayBlanksAs DisplayBlanksAs
    {
      get
      {
        return (XlsDisplayBlanksAs)chart.GetPalette();
      }

      set
      {
        // The enum goes through PageOrientation by numeric value only; the member names of the two
        // types play no part.
        chart.SetPalette((PageOrientation)value);
      }
    }

    public int Elevation
    {
      get
      {
        return chart.GetSeriesIndex();
      }

      set
      {
        chart.SetSeriesIndex(value);
      }
    }

    public XlsFloor Floor
    {
      get
      {
        return new XlsFloor(chart.GetTitleBox());
      }
    }

    public int GapDepth
    {
      get
      {
        return chart.GetSeriesValue();
      }

      set
      {
        chart.SetSeriesValue(value);
      }
    }

    public bool HasDataTable
    {
      get
      {
        return chart.IsActive();
      }

      set
      {
        chart.SetActive(value);
      }
    }

    public bool HasLegend
    {
      get
      {
        return chart.IsHighlighted();
      }

      set
      {
        chart.SetHighlighted(value);
      }
    }

    public bool HasPlotArea
    {
      get
      {
        return chart.HasGrid();
      }

      set
      {
        chart.SetGrid(value);
      }
    }

    public double Height
    {
      get
      {
        return chart.GetScale();
      }

      set
      {
        chart.SetScale(value);
      }
    }

    public int HeightPercent
    {
      get
      {
        return chart.GetSeriesSize();
      }

      set
      {
        chart.SetSeriesSize(value);
      }
    }

    public XlsLegend Legend
    {
      get
      {
        return new XlsLegend(chart.GetShadow());
      }
    }

    public int Perspective
    {
      get
      {
        return chart.GetSignalLevel();
      }

      set
      {
        chart.SetSignalLevel(value);
      }
    }

    public XlsChartFrame PlotArea
    {
      get
      {
        return new XlsChartFrame(chart.GetSession());
      }
    }

    public XlsCategoryAxis CategoryAxis
    {
      get
      {
        return new XlsCategoryAxis(chart.GetPrimaryProfile());
      }
    }

    public XlsSerieAxis SerieAxis
    {
      get
      {
        return new XlsSerieAxis(chart.GetScanner());
      }
    }

    public XlsValueAxis ValueAxis
    {
      get
      {
        // The object from GetActiveConfig is cast to ChartControl, which throws
        // InvalidCastException when it is some other type; a null result passes the cast
        // unchanged.
        return new XlsValueAxis((ChartControl)chart.GetActiveConfig());
      }
    }

    public int Rotation
    {
      get
      {
        return chart.GetStepCount();
      }

      set
      {
        chart.SetStepCount(value);
      }
    }

    public XlsCategoryAxis SecondCategoryAxis
    {
      get
      {
        return new XlsCategoryAxis(chart.GetSecondaryProfile());
      }
    }

    public XlsValueAxis SecondValueAxis
    {
      get
      {
        return new XlsValueAxis((ChartControl)chart.GetPairedConfig());
      }
    }

    public XlsWalls Walls
    {
      get
      {
        return new XlsWalls(chart.GetResultCache());
      }
    }

    public double Width
    {
      get
      {
        return chart.GetPrimaryRange();
      }

      set
      {
        chart.SetPrimaryRange(value);
      }
    }

    /// <summary>
    /// Select, Unselect and IsSelected each forward straight to the wrapped chart; selection state
    /// is not tracked in this class.
    /// </summary>
    public void Select()
    {
      chart.a9();
    }

    public void Unselect()
    {
      chart.ba();
    }

    public bool IsSelected
    {
      get
      {
        return chart.bf();
      }
    }

    public string Name
    {
      get
      {
        return chart.gh();
      }

      set
      {
        chart.en(value);
      }
    }

    public XlsVisibility Visibility
    {
      get
      {
        // The chart is viewed as SheetBase for the visibility value, and the setter casts the same
        // way, converting through EntryFlag by number.
        return (XlsVisibility)((SheetBase)chart).bm();
      }

      set
      {
        ((SheetBase)chart).a((EntryFlag)value);
      }
    }
  }
}

/// <summary>
/// The settings of a chart shape's chart under the names the public chart (<see cref="Valrozo.Documents.Xls.XlsChart"/>) calls
/// them by: each reads or writes the chart (<see cref="ChartSeries"/>) as the public chart sheet does. Where a name is also the
/// shape's (<see cref="ChartLayoutCore"/>), the public chart casts to the shape for the shape's member.
/// </summary>
internal partial class ChartCore
{
	/// <summary>
	/// Viewing the chart through ISheetSettings lets the members below reach settings that
	/// ChartSeries implements only explicitly under the interface names, such as AutoFit, Plotted,
	/// Perspective and RightAngles.
	/// </summary>
	private ISheetSettings Settings() { return this.chart; }

	/// <summary>
	/// AutoFit reads and writes the first item of b7 in ChartSeries, so both members throw
	/// ChartStateException while b7 is empty. The point count, series index, series value and
	/// series size pairs below behave the same way.
	/// </summary>
	internal bool x() { return this.Settings().AutoFit(); }
	internal void d(bool value) { this.Settings().AutoFit(value); }

	internal new ChartFrameCore y() { return this.chart.GetDataLabels(); }

	internal IStyleSheet aa() { return this.chart.GetData(); }

	internal RecordKind by() { return this.chart.GetKind(); }
	internal void a(RecordKind value) { this.chart.SetKind2(value); }

	internal CellRange ac() { return this.chart.GetContainer(); }
	internal void a(CellRange value) { this.chart.SetContainer(value); }

	internal int bg() { return this.chart.GetPointCount(); }
	internal void a(int value) { this.chart.SetPointCount(value); }

	internal PageOrientation af() { return this.chart.GetPalette(); }
	internal void a(PageOrientation value) { this.chart.SetPalette(value); }

	internal int ag() { return this.chart.GetSeriesIndex(); }
	internal new void h(int value) { this.chart.SetSeriesIndex(value); }

	internal AxisModel ah() { return this.chart.GetTitleBox(); }

	internal int ai() { return this.chart.GetSeriesValue(); }
	internal new void j(int value) { this.chart.SetSeriesValue(value); }

	/// <summary>
	/// Switching on throws NotSupportedException when the kind's name is not in ExcludedNames. A
	/// successful switch on creates a legend, and switching off drops it.
	/// </summary>
	internal bool a3() { return this.chart.IsActive(); }
	internal void g(bool value) { this.chart.SetActive(value); }

	/// <summary>
	/// c and h each create a fresh shadow or grid when turned on and discard it when turned off.
	/// Passing the current value again changes nothing.
	/// </summary>
	internal bool bj() { return this.chart.IsHighlighted(); }
	internal void c(bool value) { this.chart.SetHighlighted(value); }

	internal bool al() { return this.chart.HasGrid(); }
	internal void h(bool value) { this.chart.SetGrid(value); }

	internal int an() { return this.chart.GetSeriesSize(); }
	internal void l(int value) { this.chart.SetSeriesSize(value); }

	/// <summary>
	/// Plotted is the bh flag, which decides whether series take rows or columns of the data range.
	/// Any call throws NotSupportedException when series exist but there is no data range.
	/// </summary>
	internal bool ao() { return this.Settings().Plotted(); }
	internal void e(bool value) { this.Settings().Plotted(value); }

	internal ChartShadow ap() { return this.chart.GetShadow(); }

	internal int ar() { return this.chart.GetSignalLevel(); }
	internal new void n(int value) { this.chart.SetSignalLevel(value); }

	internal ChartFrameCore @as() { return this.chart.GetSession(); }

	internal bool at() { return this.Settings().Perspective(); }
	internal void k(bool value) { this.Settings().Perspective(value); }

	internal PageRenderer au() { return this.chart.GetPrimaryProfile(); }

	/// <summary>
	/// Throws NotSupportedException unless ChartSeries.IsAttached is true or the kind is a map
	/// kind.
	/// </summary>
	internal Counter dn() { return this.chart.GetScanner(); }

	internal IChartSettings aw() { return this.chart.GetActiveConfig(); }

	internal bool ax() { return this.Settings().RightAngles(); }
	internal new void q(bool value) { this.Settings().RightAngles(value); }

	internal int ay() { return this.chart.GetStepCount(); }
	internal void d(int value) { this.chart.SetStepCount(value); }

	internal PageRenderer az() { return this.chart.GetSecondaryProfile(); }

	internal IChartSettings a0() { return this.chart.GetPairedConfig(); }

	internal SeriesCollection a1() { return this.chart.GetMonitor(); }
}

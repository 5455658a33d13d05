/*
 * Maps a chart's source cell range onto its series, resizes the series collection to fit a range
 * and chart kind, and exposes the chart's kind checks and settings. AssignSeriesRanges and
 * FitSeriesToRange both read bh to choose between rows and columns: when bh is true, each series
 * spans one row, and otherwise one column. Many getters and setters forward to the first series
 * through GetLeadInfo, so they throw ChartStateException while b7 is empty. Optional parts such as
 * data labels, the title box, the legend, the shadow and the grid are either created lazily on
 * first read or created and dropped by their flag setters. Each explicit ISheetSettings member
 * forwards to a public method.
 */
using System;
internal partial class ChartSeries : SheetBase, ISheetSettings, IRangeSource, IActivatable, IValueConverter
{
/// <summary>
/// Gives each existing series index i its own slice of source: row FirstRow()+i across the full
/// column span when bh is true, or column FirstColumn()+i across the row span otherwise. For
/// example, with source starting at row 3 and bh true, i = 2 takes row 5.
/// </summary>
private void AssignSeriesRanges(CellRange source, CellRange header, string mode, int offset)
{
int count = b7.Count;
for (int i = 0; i < count; i++)
{
CellRange range = bh
? source.GetCellByBounds(source.FirstRow() + i, source.FirstColumn(), source.FirstRow() + i, source.GetColumnEnd())
: source.GetCellByBounds(source.FirstRow(), source.FirstColumn() + i, source.GetRowStart(), source.FirstColumn() + i);
// In this mode, rows or columns pair up: each odd slice is attached through c to the item at i-1
// instead of getting its own item, so items 0 and 1 share one series.
if (mode == Module.Decode("", 7) && i % 2 == 1)
{
SeriesItem previous = GetMonitor().e(i - 1);
previous.c(range);
continue;
}
SeriesItem item = GetMonitor().e(i);
// Clears c first so a slice left from an earlier assignment is dropped; in paired mode the
// following odd index sets it again.
item.c((CellRange)null);
item.d(b7.TakeItems(i));
int start = offset;
item.b(range);
// With no header range, the item keeps its data slice but gets no name reference.
if (header == null)
{
continue;
}
// The header cell sits at offset plus the header's first row or column, plus i. For example,
// offset 1, header first row 4 and i 2 give row 7.
start += bh ? header.FirstRow() : header.FirstColumn();
string address = bh
? source.GetCellByBounds(start + i, header.FirstColumn(), start + i, header.GetColumnEnd()).SheetQualifiedRange()
: source.GetCellByBounds(header.FirstRow(), start + i, header.GetRowStart(), start + i).SheetQualifiedRange();
// The name is stored as the decoded prefix followed by the sheet-qualified address of that header
// row or column.
item.en(Module.Decode("", 7) + address);
}
}
/// <summary>
/// Replaces b7 with a new collection built from h7() and the old collection's ex(). The old
/// collection is captured first so its items can still be read. Each old item yields a new series
/// whose b is set from the old item's ap(). When the old item's aq() is non-null, a separate item
/// holding that range is also added, so the new collection can hold more items than the old one.
/// </summary>
private void RebuildSeries()
{
CellRange range = null;
SeriesCollection previous = b7;
b7 = new SeriesCollection(h7(), b7.ex());
int count = previous.Count;
for (int i = 0; i < count; i++)
{
SeriesItem created = b7.CreateSeries();
SeriesItem source = previous.e(i);
created.b(source.ap());
range = source.aq();
if (range != null)
{
SeriesItem extra = new SeriesItem(h7(), (object)b7);
extra.b(range);
b7.AddSeries(extra);
}
}
}
/// <summary>
/// Sets the fill mode on the primary profile and the scanner, and the empty mode on the active
/// config.
/// </summary>
private void ApplyColorModes()
{
((AxisCore)GetPrimaryProfile()).b(ColorMode.Fill);
((AxisCore)(object)GetActiveConfig()).b(ColorMode.Empty);
((AxisCore)GetScanner()).b(ColorMode.Fill);
}
/// <summary>
/// Checks whether a range fits a chart kind and, if it does, adds or removes series until their
/// number matches. The needed count is the range's height when bh is true and its width otherwise;
/// rows 2 through 6 give 5. Kinds aw, ax, ay and az accept only 3, 4, 4 and 5 respectively, and any
/// other count returns false without changing b7.
/// </summary>
private bool FitSeriesToRange(CellRange range, RecordKind kind)
{
if (range == null)
{
throw new ArgumentNullException(Module.Decode("", 4));
}
string kindName = ChartKindNames.a(kind);
int needed = bh ? range.GetRowStart() - range.FirstRow() + 1 : range.GetColumnEnd() - range.FirstColumn() + 1;
if (needed < 2 && kindName == Module.Decode("", 4))
{
return false;
}
if (kind == RecordKind.aw && needed != 3)
{
return false;
}
if (kind == RecordKind.ax && needed != 4)
{
return false;
}
if (kind == RecordKind.ay && needed != 4)
{
return false;
}
if (kind == RecordKind.az && needed != 5)
{
return false;
}
// For this kind name, two rows or columns feed one series, so the count is halved and rounded up:
// 5 becomes 3.
if (kindName == Module.Decode("", 4))
{
needed = needed / 2 + needed % 2;
}
int count = b7.Count;
// When there are too many series, the loop runs from needed to count and removes index end - i +
// start - 1, which takes items from the end first. With count 5 and needed 3, it removes index 4
// and then index 3. When there are too few series, it appends new ones instead.
bool surplus = count > needed;
int start = surplus ? needed : count;
int end = surplus ? count : needed;
for (int i = start; i < end; i++)
{
if (surplus)
{
b7.RemoveAt(end - i + start - 1);
}
else
{
b7.CreateSeries();
}
}
return true;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsSmoothed()
{
return GetLeadInfo().@as();
}
bool ISheetSettings.AutoFit()
{
return IsSmoothed();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetSmoothed(bool value)
{
GetLeadInfo().r(value);
}
void ISheetSettings.AutoFit(bool value)
{
SetSmoothed(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsPieFamily()
{
return IsPieKind();
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsLineFamily()
{
return Array.IndexOf(bmx, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsContourKind()
{
return Array.IndexOf(ContourTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public string GetTitleText()
{
return GetPrimaryProfile().ad();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetTitleText(string value)
{
((AxisCore)GetPrimaryProfile()).a(value);
}
[System.Runtime.CompilerServices.SpecialName]
public ChartFrameCore GetDataLabels()
{
// Created on first read, and its alignment is set only at that point; SetDataLabelsEnabled creates
// the frame without this alignment step.
if (bny == null)
{
bny = new ChartFrameCore(h7(), (object)this);
bny.c().a(Alignment2.j);
}
return bny;
}
ChartFrameCore ISheetSettings.Frame()
{
return GetDataLabels();
}
[System.Runtime.CompilerServices.SpecialName]
private ChartKindNames GetLeadInfo()
{
// Settings such as smoothing, point count and gap are stored on the first series, so every caller
// needs at least one series.
if (b7.Count > 0)
{
return b7.e(0).u();
}
throw new ChartStateException();
}
[System.Runtime.CompilerServices.SpecialName]
public ChartTheme GetTheme()
{
return bl;
}
[System.Runtime.CompilerServices.SpecialName]
public string GetKindName()
{
return ChartKindNames.a(GetKind());
}
[System.Runtime.CompilerServices.SpecialName]
public string GetDataSourceName()
{
return GetData().Name();
}
string ISheetSettings.Name()
{
return GetDataSourceName();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetDataSourceName(string value)
{
b8.Name(value);
}
void ISheetSettings.Name(string value)
{
SetDataSourceName(value);
}
[System.Runtime.CompilerServices.SpecialName]
public IStyleSheet GetData()
{
// Calls aq() to fill b8 when it has not been set yet.
if (b8 == null)
{
aq();
}
return b8;
}
IStyleSheet ISheetSettings.StyleSheet()
{
return GetData();
}
[System.Runtime.CompilerServices.SpecialName]
public IVisualElement GetDataBinding()
{
return GetData();
}
[System.Runtime.CompilerServices.SpecialName]
public RecordKind GetKind()
{
// Calls ap() before returning bnz, so every kind check in this class runs through it.
ap();
return bnz;
}
RecordKind ISheetSettings.Kind()
{
return GetKind();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetKind2(RecordKind value)
{
b(value, false);
}
void ISheetSettings.Kind(RecordKind value)
{
SetKind2(value);
}
[System.Runtime.CompilerServices.SpecialName]
public CellRange GetContainer()
{
// Computed once by ao() and cached until SetContainer replaces it.
if (bn == null)
{
bn = ao();
}
return bn;
}
CellRange ISheetSettings.DataRange()
{
return GetContainer();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetContainer(CellRange value)
{
// Assigning the same instance again does nothing. Otherwise the current kind is read before bn
// changes and then applied again through b(kind), so the series are rebuilt against the new range.
if (ReferenceEquals(bn, value) == false)
{
RecordKind kind = GetKind();
bn = value;
b(kind);
}
}
void ISheetSettings.DataRange(CellRange value)
{
SetContainer(value);
}
[System.Runtime.CompilerServices.SpecialName]
public ChartLegend GetLegend()
{
return boa;
}
ChartLegend ISheetSettings.Legend()
{
return GetLegend();
}
[System.Runtime.CompilerServices.SpecialName]
public ChartLinePatternCode GetLegendPosition()
{
// Kind aa and waterfall kinds use pattern f; all other kinds use pattern a.
if (GetKind() == RecordKind.aa || IsWaterfallKind())
{
return ChartLinePatternCode.f;
}
else
{
return ChartLinePatternCode.a;
}
}
[System.Runtime.CompilerServices.SpecialName]
public int GetPointCount()
{
return GetLeadInfo().ey();
}
int ISheetSettings.StartIndex()
{
return GetPointCount();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetPointCount(int value)
{
GetLeadInfo().b(value);
}
void ISheetSettings.StartIndex(int value)
{
SetPointCount(value);
}
[System.Runtime.CompilerServices.SpecialName]
public RecordKind GetPreviousKind()
{
return bp;
}
[System.Runtime.CompilerServices.SpecialName]
public void SetPreviousKind(RecordKind value)
{
bp = value;
}
[System.Runtime.CompilerServices.SpecialName]
public PageOrientation GetPalette()
{
return bl.b();
}
PageOrientation ISheetSettings.Orientation()
{
return GetPalette();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetPalette(PageOrientation value)
{
bl.a(value);
}
[System.Runtime.CompilerServices.SpecialName]
public int GetSeriesIndex()
{
return GetLeadInfo().a7();
}
int ISheetSettings.Gap()
{
return GetSeriesIndex();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetSeriesIndex(int value)
{
GetLeadInfo().v(value);
}
void ISheetSettings.Gap(int value)
{
SetSeriesIndex(value);
}
[System.Runtime.CompilerServices.SpecialName]
public AxisModel GetTitleBox()
{
// While the workbook's @as() is false, IsListeningState is called first; the axis model itself is
// created on first read.
if (!base.ownerWorkbook.@as())
{
IsListeningState();
}
if (bu == null)
{
bu = new AxisModel(h7(), (object)this, false);
}
return bu;
}
AxisModel ISheetSettings.Axis()
{
return GetTitleBox();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetTitleBox(AxisModel value)
{
bu = value;
}
[System.Runtime.CompilerServices.SpecialName]
public int GetSeriesValue()
{
return GetLeadInfo().ay();
}
int ISheetSettings.Depth()
{
return GetSeriesValue();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetSeriesValue(int value)
{
GetLeadInfo().e(value);
}
void ISheetSettings.Overlap(int value)
{
SetSeriesValue(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool HasDataLabels()
{
return bny != null;
}
[System.Runtime.CompilerServices.SpecialName]
public void SetDataLabelsEnabled(bool value)
{
// Enabling replaces bny with a new frame only when none exists; disabling sets it to null.
if (value != HasDataLabels())
{
bny = value ? new ChartFrameCore(h7(), (object)this) : null;
}
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsActive()
{
return bd;
}
bool ISheetSettings.Stacked()
{
return IsActive();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetActive(bool value)
{
if (bd == value)
{
return;
}
// Turning the flag on is allowed only for kinds whose name appears in ExcludedNames and throws for
// any other kind, while turning it off is always allowed. The legend exists exactly while the flag
// is on.
if (value && Array.IndexOf(ExcludedNames, ChartKindNames.a(GetKind())) == -1)
{
throw new NotSupportedException(Module.Decode("", 7));
}
bd = value;
boa = value ? new ChartLegend(h7(), (object)this) : null;
}
void ISheetSettings.Stacked(bool value)
{
SetActive(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool HasTitleBox()
{
return bu != null;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsHighlighted()
{
return be;
}
bool ISheetSettings.Rotated()
{
return IsHighlighted();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetHighlighted(bool value)
{
// The shadow bw is created when the flag turns on and dropped when it turns off.
if (be != value)
{
be = value;
bw = value ? new ChartShadow(h7(), this) : null;
}
}
void ISheetSettings.Rotated(bool value)
{
SetHighlighted(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool HasGrid()
{
return b0 != null;
}
bool ISheetSettings.Varied()
{
return HasGrid();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetGrid(bool value)
{
if (value != HasGrid())
{
// The grid is built for the kind the chart has at the moment the flag is enabled.
b0 = value ? new ChartGrid(h7(), (object)this, GetKind()) : null;
}
}
void ISheetSettings.Varied(bool value)
{
SetGrid(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool HasHint()
{
return ca != null;
}
[System.Runtime.CompilerServices.SpecialName]
public double GetScale()
{
return bq;
}
double ISheetSettings.Ratio()
{
return GetScale();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetScale(double value)
{
bq = value;
}
void ISheetSettings.Ratio(double value)
{
SetScale(value);
}
[System.Runtime.CompilerServices.SpecialName]
public int GetSeriesSize()
{
return GetLeadInfo().az();
}
int ISheetSettings.Elevation()
{
return GetSeriesSize();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetSeriesSize(int value)
{
GetLeadInfo().l(value);
}
void ISheetSettings.Elevation(int value)
{
SetSeriesSize(value);
}
[System.Runtime.CompilerServices.SpecialName]
public ChartFrameCore GetLabelSet()
{
return GetDataLabels();
}
[System.Runtime.CompilerServices.SpecialName]
public ChartFrameCore GetSecondaryLabels()
{
if (b2 == null)
{
b2 = new ChartFrameCore(h7(), (object)this);
}
return b2;
}
[System.Runtime.CompilerServices.SpecialName]
public Document2 GetPlot()
{
return base.ownerWorkbook;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNonAxisKind()
{
return Array.IndexOf(NonAxisTypes, GetKind()) == -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsAreaKind()
{
return Array.IndexOf(AreaTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsSurfaceKind()
{
return Array.IndexOf(AreaChartKinds, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNameTokenNine()
{
return KindLookup.Instance.a((int)GetKind()).IndexOf(Module.Decode("", 9)) != 1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsPieKind()
{
return Array.IndexOf(PieTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNameTokenEighteen()
{
return KindLookup.Instance.a((int)GetKind()).IndexOf(Module.Decode("", 18)) != 1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNameTokenTwo()
{
return KindLookup.Instance.a((int)GetKind()).IndexOf(Module.Decode("", 2)) != 1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNameTokenTwelve()
{
return KindLookup.Instance.a((int)GetKind()).IndexOf(Module.Decode("", 12)) != 1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsScatterKind()
{
return Array.IndexOf(ScatterTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsStackedKind()
{
return GetKind() == RecordKind.at || GetKind() == RecordKind.@as;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsRadarKind()
{
return Array.IndexOf(RadarTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsKindValid()
{
return c(GetKind());
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNameTokenFourteen()
{
return KindLookup.Instance.a((int)GetKind()).IndexOf(Module.Decode("", 14)) != 1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsNameTokenFourteenAlt()
{
return KindLookup.Instance.a((int)GetKind()).IndexOf(Module.Decode("", 14)) != 1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsBubbleKind()
{
return Array.IndexOf(BubbleTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsFunnelKind()
{
return Array.IndexOf(FunnelTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsWaterfallKind()
{
return Array.IndexOf(WaterfallTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsColumnKind()
{
return Array.IndexOf(ColumnTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsAnnotatedKind()
{
return GetKind() == RecordKind.ay || GetKind() == RecordKind.az;
}
[System.Runtime.CompilerServices.SpecialName]
public bool SupportsZoom()
{
// Always returns false, whatever the kind.
return false;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsBarKind()
{
return Array.IndexOf(BarTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsPaletteLoaded()
{
return bl.h();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetPaletteFlag(bool value)
{
bl.e(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsStockKind()
{
return Array.IndexOf(StockTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsRenderReady()
{
// Returns true whenever a paired config or secondary profile exists, so SetRenderReady(false) has
// no effect on the result in those cases.
if (HasSeriesItems())
{
return true;
}
if (HasCachedSeries())
{
return true;
}
return bnx;
}
[System.Runtime.CompilerServices.SpecialName]
public void SetRenderReady(bool value)
{
bnx = value;
}
[System.Runtime.CompilerServices.SpecialName]
public bool HasCachedSeries()
{
return GetSecondaryProfile() != null;
}
[System.Runtime.CompilerServices.SpecialName]
public bool HasSeriesItems()
{
return GetPairedConfig() != null;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsMapKind()
{
return Array.IndexOf(MapTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsFrozen2()
{
return bh;
}
bool ISheetSettings.Plotted()
{
return IsFrozen2();
}
[System.Runtime.CompilerServices.SpecialName]
public void SetFrozen(bool value)
{
int count = b7.Count;
// The container check runs before the equality check, so a chart that has series but no data range
// throws even when the value is unchanged.
if (GetContainer() == null && count != 0)
{
throw new NotSupportedException(Module.Decode("", 14));
}
if (bh == value)
{
return;
}
bh = value;
// Series are reassigned through ai() only when some exist, because an empty chart has nothing to
// rebuild.
if (count != 0)
{
ai();
}
}
void ISheetSettings.Plotted(bool value)
{
SetFrozen(value);
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsLineKind()
{
return IsLineFamily();
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsGaugeKind()
{
return Array.IndexOf(GaugeTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsPolarKind()
{
return Array.IndexOf(PolarTypes, GetKind()) != -1;
}
[System.Runtime.CompilerServices.SpecialName]
public bool IsAxisKind()
{
return Array.IndexOf(NonAxisTypes, GetKind()) == -1;
}
[System.Runtime.CompilerServices.SpecialName]
public ChartShadow GetShadow()
{
return bw;
}
ChartShadow ISheetSettings.Shadow()
{
return GetShadow();
}
}

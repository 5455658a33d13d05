using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// The state of a chart (a chart sheet, or the chart of a chart shape) and its chart substream [MS-XLS 2.1.7.20.1
/// CHARTSHEETCONTENT]: the records read from BOF to EOF are kept (<see cref="SheetBase.f"/>) and turned into the chart model the
/// first time a part of the chart is asked for; a chart that nobody looked at is written back as it was read.
/// </summary>
/// <remarks>
/// Several readable names of the other pieces stand for one field: <c>b7</c>/<c>Monitor</c> the series, <c>bw</c>/<c>Shadow</c>
/// the legend, <c>be</c>/<c>HighlightedFlag</c> whether it is shown, <c>b0</c>/<c>Grid</c> the plot area, <c>bl</c>/<c>RadarGate</c>
/// the sheet properties (SHTPROPS), <c>ca</c>/<c>Cache</c> the walls, <c>bu</c>/<c>TitleBox</c> the floor, <c>boa</c>/<c>Legend</c>
/// the data table, <c>bn</c>/<c>Container</c> the data range, <c>bny</c>/<c>LabelSet</c> the chart area, <c>b2</c>/<c>SecondaryLabels</c>
/// the frame read from an XML chart part and <c>b8</c>/<c>Data</c> the chart title. <c>IsFrozen</c> tells a chart shape's chart
/// (embedded in a worksheet) from a chart sheet; <c>bh</c> plots the series by rows.
/// </remarks>
internal partial class ChartSeries
{
	private const int BofId = 0x0809;
	private const int EofId = 0x000A;
	private const int ProtectId = 0x0012;
	private const int PrintSizeId = 0x0033;
	private const int MsoDrawingGroupId = 0x00EB;
	private const int MsoDrawingId = 0x00EC;
	private const int ObjId = 0x005D;
	private const int TxoId = 0x01B6;
	private const int ContinueId = 0x003C;
	private const int UnitsId = 0x1001;
	private const int ChartId = 0x1002;
	private const int SeriesId = 0x1003;
	private const int DefaultTextId = 0x1024;
	private const int TextId = 0x1025;
	private const int SclId = 0x00A0;
	private const int PlotGrowthId = 0x1064;
	private const int FrameId = 0x1032;
	private const int ShtPropsId = 0x1044;
	private const int AxesUsedId = 0x1046;
	private const int AxisParentId = 0x1041;
	private const int DatId = 0x1063;
	private const int SerParentId = 0x104A;
	private const int SerAuxTrendId = 0x104B;
	private const int SerAuxErrBarId = 0x105B;
	private const int DimensionsId = 0x0200;
	private const int SIIndexId = 0x1065;
	private const int Window2Id = 0x023E;
	private const int CodeNameId = 0x01BA;
	private const int FbiId = 0x1060;

	private const string BarFamily = "bar";
	private const string LineFamily = "line";
	private const string PieFamily = "pie";
	private const string PieOfPieFamily = "pieofpie";
	private const string AreaFamily = "area";

	#region Fields

	private SeriesCollection series;
	private DocumentView activeUnit;
	private DocumentView pairedUnit;
	private ChartTheme properties;
	private ChartShadow legend;
	private bool legendShown;
	private ChartGrid plotArea;
	private AxisModel walls;
	private AxisModel floor;
	private ChartLegend dataTable;
	private bool dataTableShown;
	private CellRange dataRange;
	private ChartFrameCore chartArea;
	private ChartFrameCore readFrame;
	private ChartOptions title;
	private RecordKind chartKind = ChartKinds.ColumnClustered;
	private RecordKind previousKind = ChartKinds.ColumnClustered;
	private bool byRows;
	private bool renderReady;
	private double left;
	private double top;
	private double width;
	private double height;

	private BackgroundNode Transceiver;
	private ChannelDriver Channel;
	private IntervalRecord Antenna;
	private ItemRegistry Extras;
	private int Index;
	private bool IsTracking;
	private bool IsFrozen;
	private ZipFileHeader headerRecord;
	private RecordBase2 titleBlock;
	private ArrayList itemList = new ArrayList();
	private ArrayList auxiliaryItems = new ArrayList();
	private ArrayList ScanItems = new ArrayList();
	private DefaultTextTable groupedValues = new DefaultTextTable();
	private ArrayList headerItems = new ArrayList();
	private ArrayList formatItems = new ArrayList();
	private ArrayList chartItems = new ArrayList();
	private RecordBase2 windowRecord;
	private ArrayList viewItems = new ArrayList();
	private RecordBase2 codeNameRecord;
	private ArrayList endItems = new ArrayList();

	private string name;
	private ChangeHandler renamed;
	private int tabIndex;
	private int chartIndex;
	private bool selected;

	// The names the other pieces read and set the fields by; each builds the kept records first.
	private SeriesCollection b7 { get { this.Refresh(); return this.series; } set { this.series = value; } }
	private SeriesCollection Monitor { get { return this.b7; } }
	private DocumentView ActiveUnit { get { this.Refresh(); return this.activeUnit; } }
	private DocumentView PairedUnit { get { this.Refresh(); return this.pairedUnit; } }
	private ChartTheme bl { get { this.Refresh(); return this.properties; } }
	private ChartTheme RadarGate { get { return this.bl; } }
	private ChartShadow bw { get { this.Refresh(); return this.legend; } set { this.legend = value; } }
	private ChartShadow Shadow { get { return this.bw; } set { this.bw = value; } }
	private bool be { get { this.Refresh(); return this.legendShown; } set { this.legendShown = value; } }
	private bool HighlightedFlag { get { return this.be; } set { this.be = value; } }
	private ChartGrid b0 { get { this.Refresh(); return this.plotArea; } set { this.plotArea = value; } }
	private ChartGrid Grid { get { return this.b0; } set { this.b0 = value; } }
	private AxisModel ca { get { this.Refresh(); return this.walls; } set { this.walls = value; } }
	private AxisModel Cache { get { return this.ca; } set { this.ca = value; } }
	private AxisModel bu { get { this.Refresh(); return this.floor; } set { this.floor = value; } }
	private AxisModel TitleBox { get { return this.bu; } set { this.bu = value; } }
	private ChartLegend boa { get { this.Refresh(); return this.dataTable; } set { this.dataTable = value; } }
	private ChartLegend Legend { get { return this.boa; } }
	private bool bd { get { this.Refresh(); return this.dataTableShown; } set { this.dataTableShown = value; } }
	private CellRange bn { get { this.Refresh(); return this.dataRange; } set { this.dataRange = value; } }
	private CellRange Container { get { return this.bn; } set { this.bn = value; } }
	private ChartFrameCore bny { get { this.Refresh(); return this.chartArea; } set { this.chartArea = value; } }
	private ChartFrameCore LabelSet { get { return this.bny; } set { this.bny = value; } }
	private ChartFrameCore b2 { get { this.Refresh(); return this.readFrame; } set { this.readFrame = value; } }
	private ChartFrameCore SecondaryLabels { get { return this.b2; } set { this.b2 = value; } }
	private ChartOptions b8 { get { this.Refresh(); return this.title; } set { this.title = value; } }
	private ChartOptions Data { get { return this.b8; } }
	private RecordKind bnz { get { return this.chartKind; } set { this.chartKind = value; } }
	private RecordKind bp { get { this.Refresh(); return this.previousKind; } set { this.previousKind = value; } }
	private bool bh { get { this.Refresh(); return this.byRows; } set { this.byRows = value; } }
	private bool bnx { get { return this.renderReady; } set { this.renderReady = value; } }
	private double bq { get { this.Refresh(); return this.left; } set { this.left = value; } }
	private double PrimaryRange { get { this.Refresh(); return this.top; } set { this.top = value; } }
	private double TertiaryRange { get { this.Refresh(); return this.width; } set { this.width = value; } }
	private double SecondaryRange { get { this.Refresh(); return this.height; } set { this.height = value; } }

	#endregion

	#region Chart type groups

	/// <summary>The chart groups in the order the chart draws them, by the record that draws each (<see cref="ChartKindNames.a"/>).</summary>
	internal static readonly string[] bnr = ChartKindNames.FamilyNames;

	/// <summary>The chart groups whose legend lists the points of the first series rather than the series.</summary>
	internal static readonly string[] bno = { PieFamily, PieOfPieFamily };

	/// <summary>The chart groups that can show a data table (the ones with a category axis).</summary>
	internal static readonly string[] ExcludedNames = { BarFamily, LineFamily, AreaFamily };

	/// <summary>The stock types with volume: their high-low-close series are drawn on the secondary axis group.</summary>
	internal static readonly RecordKind[] bnp = { ChartKinds.StockVHLC, ChartKinds.StockVOHLC };

	/// <summary>The line types.</summary>
	internal static readonly RecordKind[] bmx = { ChartKinds.Line, ChartKinds.LineStacked, ChartKinds.Line100, ChartKinds.LineMarkers,
		ChartKinds.LineStackedMarkers, ChartKinds.Line100Markers, ChartKinds.Line3DChart };

	/// <summary>The contour types (a surface seen from above).</summary>
	internal static readonly RecordKind[] ContourTypes = { ChartKinds.Contour, ChartKinds.ContourWireframe };

	/// <summary>The types without axes.</summary>
	internal static readonly RecordKind[] NonAxisTypes = { ChartKinds.Pie, ChartKinds.Pie3D, ChartKinds.PieOfPie, ChartKinds.PieExploded,
		ChartKinds.Pie3DExploded, ChartKinds.BarOfPie, ChartKinds.DoughnutChart, ChartKinds.DoughnutExploded };

	/// <summary>The types whose value axis is left hidden when the axes are reset: the ones without axes.</summary>
	internal static readonly RecordKind[] ReversibleChartKinds = NonAxisTypes;

	/// <summary>The stacked types (grouping "stacked" of the XML chart part).</summary>
	internal static readonly RecordKind[] AreaTypes = { ChartKinds.ColumnStacked, ChartKinds.Column3DStacked, ChartKinds.BarStacked,
		ChartKinds.Bar3DStacked, ChartKinds.LineStacked, ChartKinds.LineStackedMarkers, ChartKinds.AreaStacked, ChartKinds.Area3DStacked,
		ChartKinds.CylinderColumnStacked, ChartKinds.CylinderBarStacked, ChartKinds.ConeColumnStacked, ChartKinds.ConeBarStacked,
		ChartKinds.PyramidColumnStacked, ChartKinds.PyramidBarStacked };

	/// <summary>The 100 % stacked types (grouping "percentStacked").</summary>
	internal static readonly RecordKind[] PolarTypes = { ChartKinds.Column100, ChartKinds.Column3D100, ChartKinds.Bar100, ChartKinds.Bar3D100,
		ChartKinds.Line100, ChartKinds.Line100Markers, ChartKinds.Area100, ChartKinds.Area3D100, ChartKinds.CylinderColumn100,
		ChartKinds.CylinderBar100, ChartKinds.ConeColumn100, ChartKinds.ConeBar100, ChartKinds.PyramidColumn100, ChartKinds.PyramidBar100 };

	/// <summary>The clustered types (grouping "clustered").</summary>
	internal static readonly RecordKind[] BarTypes = { ChartKinds.ColumnClustered, ChartKinds.Column3DClustered, ChartKinds.BarClustered,
		ChartKinds.Bar3DClustered, ChartKinds.CylinderColumnClustered, ChartKinds.CylinderBarClustered, ChartKinds.ConeColumnClustered,
		ChartKinds.ConeBarClustered, ChartKinds.PyramidColumnClustered, ChartKinds.PyramidBarClustered };

	/// <summary>The surface types.</summary>
	internal static readonly RecordKind[] AreaChartKinds = { ChartKinds.Surface3DChart, ChartKinds.Surface3DWireframe, ChartKinds.Contour,
		ChartKinds.ContourWireframe };

	/// <summary>The pie types.</summary>
	internal static readonly RecordKind[] PieTypes = { ChartKinds.Pie, ChartKinds.Pie3D, ChartKinds.PieOfPie, ChartKinds.PieExploded,
		ChartKinds.Pie3DExploded, ChartKinds.BarOfPie };

	/// <summary>The XY (scatter) types.</summary>
	internal static readonly RecordKind[] ScatterTypes = { ChartKinds.ScatterMarkers, ChartKinds.ScatterSmoothMarkers, ChartKinds.ScatterSmooth,
		ChartKinds.ScatterLinesMarkers, ChartKinds.ScatterLines };

	/// <summary>The radar types.</summary>
	internal static readonly RecordKind[] RadarTypes = { ChartKinds.RadarChart, ChartKinds.RadarMarkers, ChartKinds.RadarFilled };

	/// <summary>The bubble types.</summary>
	internal static readonly RecordKind[] BubbleTypes = { ChartKinds.BubbleChart, ChartKinds.Bubble3DEffect };

	/// <summary>The stock types, drawn as a stock chart (no grouping, no varied colours).</summary>
	internal static readonly RecordKind[] WaterfallTypes = { ChartKinds.StockHLC, ChartKinds.StockOHLC, ChartKinds.StockVHLC, ChartKinds.StockVOHLC };

	internal static readonly RecordKind[] StockTypes = WaterfallTypes;

	/// <summary>The cone types.</summary>
	internal static readonly RecordKind[] FunnelTypes = { ChartKinds.ConeColumnClustered, ChartKinds.ConeColumnStacked, ChartKinds.ConeColumn100,
		ChartKinds.ConeBarClustered, ChartKinds.ConeBarStacked, ChartKinds.ConeBar100, ChartKinds.ConeColumn3D };

	/// <summary>The cylinder types.</summary>
	internal static readonly RecordKind[] GaugeTypes = { ChartKinds.CylinderColumnClustered, ChartKinds.CylinderColumnStacked,
		ChartKinds.CylinderColumn100, ChartKinds.CylinderBarClustered, ChartKinds.CylinderBarStacked, ChartKinds.CylinderBar100,
		ChartKinds.CylinderColumn3D };

	/// <summary>The column types (vertical bars).</summary>
	internal static readonly RecordKind[] ColumnTypes = { ChartKinds.ColumnClustered, ChartKinds.ColumnStacked, ChartKinds.Column100,
		ChartKinds.Column3DClustered, ChartKinds.Column3DStacked, ChartKinds.Column3D100, ChartKinds.Column3D, ChartKinds.CylinderColumnClustered,
		ChartKinds.CylinderColumnStacked, ChartKinds.CylinderColumn100, ChartKinds.CylinderColumn3D, ChartKinds.ConeColumnClustered,
		ChartKinds.ConeColumnStacked, ChartKinds.ConeColumn100, ChartKinds.ConeColumn3D, ChartKinds.PyramidColumnClustered,
		ChartKinds.PyramidColumnStacked, ChartKinds.PyramidColumn100, ChartKinds.PyramidColumn3D };

	/// <summary>The types with a series axis (3-D column, line, area and surface).</summary>
	internal static readonly RecordKind[] MapTypes = { ChartKinds.Column3D, ChartKinds.Line3DChart, ChartKinds.Area3DChart, ChartKinds.Surface3DChart,
		ChartKinds.Surface3DWireframe, ChartKinds.Contour, ChartKinds.ContourWireframe, ChartKinds.CylinderColumn3D, ChartKinds.ConeColumn3D,
		ChartKinds.PyramidColumn3D };

	/// <summary>The 3-D types with walls and a floor.</summary>
	internal static readonly RecordKind[] ListeningModes = { ChartKinds.Column3DClustered, ChartKinds.Column3DStacked, ChartKinds.Column3D100,
		ChartKinds.Column3D, ChartKinds.Bar3DClustered, ChartKinds.Bar3DStacked, ChartKinds.Bar3D100, ChartKinds.Line3DChart,
		ChartKinds.Area3DChart, ChartKinds.Area3DStacked, ChartKinds.Area3D100, ChartKinds.Surface3DChart, ChartKinds.Surface3DWireframe,
		ChartKinds.CylinderColumnClustered, ChartKinds.CylinderColumnStacked, ChartKinds.CylinderColumn100, ChartKinds.CylinderBarClustered,
		ChartKinds.CylinderBarStacked, ChartKinds.CylinderBar100, ChartKinds.CylinderColumn3D, ChartKinds.ConeColumnClustered,
		ChartKinds.ConeColumnStacked, ChartKinds.ConeColumn100, ChartKinds.ConeBarClustered, ChartKinds.ConeBarStacked, ChartKinds.ConeBar100,
		ChartKinds.ConeColumn3D, ChartKinds.PyramidColumnClustered, ChartKinds.PyramidColumnStacked, ChartKinds.PyramidColumn100,
		ChartKinds.PyramidBarClustered, ChartKinds.PyramidBarStacked, ChartKinds.PyramidBar100, ChartKinds.PyramidColumn3D };

	/// <summary>The 2-D types a series of which can have trendlines.</summary>
	internal static readonly RecordKind[] SupportedKinds = { ChartKinds.ColumnClustered, ChartKinds.ColumnStacked, ChartKinds.Column100,
		ChartKinds.BarClustered, ChartKinds.BarStacked, ChartKinds.Bar100, ChartKinds.Line, ChartKinds.LineStacked, ChartKinds.Line100,
		ChartKinds.LineMarkers, ChartKinds.LineStackedMarkers, ChartKinds.Line100Markers, ChartKinds.ScatterMarkers,
		ChartKinds.ScatterSmoothMarkers, ChartKinds.ScatterSmooth, ChartKinds.ScatterLinesMarkers, ChartKinds.ScatterLines, ChartKinds.BubbleChart,
		ChartKinds.StockHLC, ChartKinds.StockOHLC, ChartKinds.StockVHLC, ChartKinds.StockVOHLC };

	#endregion

	#region Construction

	public ChartSeries(OwnerContext owner, object parent)
		: base(owner, parent)
	{
	}

	/// <summary>A chart read from a BIFF stream: its substream from BOF to EOF.</summary>
	public ChartSeries(OwnerContext owner, object parent, RecordReader reader, ControlSite site, bool hasXF, Hashtable tableStyle, IBlockWriter writer)
		: base(owner, parent, reader, site, hasXF, tableStyle, writer)
	{
	}

	/// <summary>Finds the workbook and makes the parts of an empty chart.</summary>
	internal override void Initialize()
	{
		base.Initialize();
		this.ResolveHost();
		this.IsFrozen = this.GetAs(typeof(ChartCore)) != null;
		if (this.series == null)
		{
			this.CreateParts(true);
		}
	}

	/// <summary>The parts of a chart without series: the series collection, the two axis groups, the page setup and the records
	/// every chart substream carries (BOF, SHTPROPS, PLOTGROWTH); <paramref name="empty"/> puts an empty chart group on the primary
	/// axis group (a chart read from records gets its groups from them).</summary>
	private void CreateParts(bool empty)
	{
		OwnerContext owner = this.Owner();
		this.series = new SeriesCollection(owner, this);
		this.activeUnit = new DocumentView(owner, this, empty);
		this.pairedUnit = new DocumentView(owner, this, false);
		this.pairedUnit.Setup(false);
		bool loading = this.ownerWorkbook.IsLoading();
		this.ownerWorkbook.SetLoading(!empty || loading);
		try
		{
			this.activeUnit.InitializeTree();
		}
		finally
		{
			this.ownerWorkbook.SetLoading(loading);
		}
		this.properties = (ChartTheme)RecordFactory2.Create(ShtPropsId);
		ChartRecords.SetBytes(this.properties, new byte[] { 0x0A, 0x00, 0x00, 0x00 });
		this.Channel = (ChannelDriver)RecordFactory2.Create(PlotGrowthId);
		ChartRecords.SetBytes(this.Channel, new byte[] { 0, 0, 1, 0, 0, 0, 1, 0 });
		this.Transceiver = new BackgroundNode(owner, this);
		this.headerRecord = (ZipFileHeader)RecordFactory2.Create(BofId);
		this.headerRecord.SetCompression(ZipFileHeader.CompressionMethod2.Sealed);
		this.title = null;
		this.aq();
	}

	/// <summary>The chart title: a TEXT block attached to the chart, without text until one is set or read.</summary>
	internal void aq()
	{
		this.title = new ChartOptions(this.Owner(), this, Encoding2.ChartTitle);
	}

	internal OwnerContext h7()
	{
		return this.Owner();
	}

	#endregion

	#region Reading

	/// <summary>Keeps the substream from its BOF to its EOF; records of nested substreams are kept with it.</summary>
	internal override int ResolveIndex(RecordReader reader, int index, ControlSite site, bool append, Hashtable map, IBlockWriter writer)
	{
		RecordBase2 record = reader.ReadEntryWith(writer);
		if (record == null)
		{
			return -1;
		}
		int id = (int)record.ek();
		if (id == BofId)
		{
			if (index == 0)
			{
				this.headerRecord = (ZipFileHeader)record;
			}
			this.keptRecords.Add(record);
			return index + 1;
		}
		if (index == 0)
		{
			return index;
		}
		this.keptRecords.Add(record);
		if (id == EofId)
		{
			return index <= 1 ? -1 : index - 1;
		}
		return index;
	}

	/// <summary>Builds the chart model from the kept records (once; the records are then dropped).</summary>
	internal override void Refresh()
	{
		if (this.keptRecords.Count == 0 || this.IsMaterializing() || this.ownerWorkbook == null || this.ownerWorkbook.IsLoading())
		{
			return;
		}
		ArrayList records = new ArrayList(this.keptRecords);
		this.t(true);
		bool loading = this.ownerWorkbook.IsLoading();
		this.ownerWorkbook.SetLoading(true);
		try
		{
			this.CreateParts(false);
			this.ReadRecords(records);
			this.WriteItems();
			this.AfterRead();
			this.keptRecords.Clear();
			this.w(true);
		}
		finally
		{
			this.ownerWorkbook.SetLoading(loading);
			this.t(false);
		}
	}

	/// <summary>Sorts the records of the substream into the parts of the chart.</summary>
	private void ReadRecords(IList records)
	{
		int count = records.Count;
		int start = 0;
		if (count > 0 && ChartRecords.KindOf(records[0]) == BofId)
		{
			this.headerRecord = (ZipFileHeader)records[0];
			start = 1;
		}
		if (count > start && ChartRecords.KindOf(records[count - 1]) == EofId)
		{
			count--;
		}
		bool pageSetupSeen = false;
		bool objectsSeen = false;
		bool chartSeen = false;
		for (int i = start; i < count; i++)
		{
			RecordBase2 record = (RecordBase2)records[i];
			int id = (int)record.ek();
			if (chartSeen)
			{
				this.ReadTrailer(records, ref i, count);
				continue;
			}
			switch (id)
			{
				case UnitsId:
					break;
				case ChartId:
					this.ReadChart(records, ref i, count);
					chartSeen = true;
					break;
				case FbiId:
					this.ScanItems.Add(record);
					break;
				case MsoDrawingGroupId:
				case MsoDrawingId:
				case ObjId:
				case TxoId:
				case ContinueId:
					objectsSeen = true;
					this.auxiliaryItems.Add(record);
					break;
				default:
					if (objectsSeen)
					{
						this.auxiliaryItems.Add(record);
					}
					else if (id == ProtectId && this.IsFrozen)
					{
					}
					else if (this.Transceiver.ApplyItem(record))
					{
						pageSetupSeen = true;
					}
					else if (pageSetupSeen)
					{
						this.formatItems.Add(record);
					}
					else
					{
						this.headerItems.Add(record);
					}
					break;
			}
		}
	}

	/// <summary>Reads a record after the CHART block: the value cache (DIMENSIONS and SIINDEX blocks) and the sheet view.</summary>
	private void ReadTrailer(IList records, ref int i, int count)
	{
		RecordBase2 record = (RecordBase2)records[i];
		int id = (int)record.ek();
		if (id == DimensionsId)
		{
			return;
		}
		if (id == SIIndexId)
		{
			this.series.RestoreState(records, ref i);
			i--;
			return;
		}
		if (id == Window2Id)
		{
			this.windowRecord = record;
			return;
		}
		if (id == CodeNameId)
		{
			this.codeNameRecord = record;
			return;
		}
		if (this.codeNameRecord != null)
		{
			this.endItems.Add(record);
		}
		else
		{
			this.viewItems.Add(record);
		}
	}

	/// <summary>Reads the CHART block [MS-XLS CHARTFORMATS] at i; i ends on its END.</summary>
	private void ReadChart(IList records, ref int i, int count)
	{
		byte[] layout = ChartRecords.Payload((RecordBase2)records[i], 16);
		this.left = BitConverter.ToInt32(layout, 0) / 65536.0;
		this.top = BitConverter.ToInt32(layout, 4) / 65536.0;
		this.width = BitConverter.ToInt32(layout, 8) / 65536.0;
		this.height = BitConverter.ToInt32(layout, 12) / 65536.0;
		i++;
		if (i >= count || ChartRecords.KindOf(records[i]) != ChartRecords.Begin)
		{
			i--;
			return;
		}
		i++;
		OwnerContext owner = this.Owner();
		for (; i < count; i++)
		{
			RecordBase2 record = (RecordBase2)records[i];
			int id = (int)record.ek();
			switch (id)
			{
				case ChartRecords.End:
					return;
				case SclId:
					this.titleBlock = record;
					break;
				case PlotGrowthId:
					this.Channel = (ChannelDriver)record;
					break;
				case FrameId:
					this.chartArea = new ChartFrameCore(owner, this, records, ref i);
					break;
				case SeriesId:
					this.ReadSeries(records, ref i);
					break;
				case ShtPropsId:
					this.properties = (ChartTheme)record;
					break;
				case DefaultTextId:
					this.ReadDefaultText(records, ref i);
					break;
				case AxesUsedId:
					break;
				case AxisParentId:
					{
						DocumentView view = ((StateFlags)record).f() == 0 ? this.activeUnit : this.pairedUnit;
						view.Deserialize(records, ref i);
						i--;
					}
					break;
				case DatId:
					this.dataTable = new ChartLegend(owner, this, records, ref i);
					this.dataTableShown = true;
					break;
				case TextId:
					this.ReadText(records, ref i);
					break;
				case ChartRecords.Begin:
					{
						int start = i;
						ChartRecords.SkipBlock(records, ref i);
						for (int j = start; j <= i && j < count; j++)
						{
							this.chartItems.Add(records[j]);
						}
					}
					break;
				default:
					this.chartItems.Add(record);
					break;
			}
		}
	}

	/// <summary>Reads a SERIES block: a series of the chart, or a trendline or error bars of one (SERPARENT).</summary>
	private void ReadSeries(IList records, ref int i)
	{
		int start = i;
		int end = i;
		if (end + 1 < records.Count && ChartRecords.KindOf(records[end + 1]) == ChartRecords.Begin)
		{
			end++;
			ChartRecords.SkipBlock(records, ref end);
		}
		int parent = -1;
		bool trend = false;
		bool errorBars = false;
		for (int j = start + 1; j <= end; j++)
		{
			int id = ChartRecords.KindOf(records[j]);
			if (id == SerParentId)
			{
				parent = ChartRecords.U16(ChartRecords.Payload((RecordBase2)records[j], 2), 0) - 1;
			}
			else if (id == SerAuxTrendId)
			{
				trend = true;
			}
			else if (id == SerAuxErrBarId)
			{
				errorBars = true;
			}
		}
		if (parent < 0 || parent >= this.series.Count || (!trend && !errorBars))
		{
			this.series.AddSeries(new SeriesItem(this.Owner(), this.series, records, ref i));
			return;
		}
		if (trend)
		{
			this.itemList.Add(parent);
			for (int j = start; j <= end; j++)
			{
				this.itemList.Add(records[j]);
			}
		}
		else
		{
			ArrayList block = new ArrayList();
			for (int j = start; j <= end; j++)
			{
				block.Add(records[j]);
			}
			SeriesItem owner = this.series.e(parent);
			ElementEditor bars = new ElementEditor(this.Owner(), owner, block);
			ElementEditor other = bars.IsReadOnly ? (owner.HasYErrorBars() ? owner.GetYErrorBars() : null) : (owner.HasXErrorBars() ? owner.GetXErrorBars() : null);
			if (other != null && other.Mode != bars.Mode)
			{
				if (bars.Primary != null)
				{
					other.Primary = bars.Primary;
				}
				if (bars.Secondary != null)
				{
					other.Secondary = bars.Secondary;
				}
				other.Mode = ExportFormat.Both;
			}
			else
			{
				owner.SetErrorBars(bars, bars.IsReadOnly);
			}
		}
		i = end;
	}

	/// <summary>Reads a DEFAULTTEXT record and the TEXT block after it.</summary>
	private void ReadDefaultText(IList records, ref int i)
	{
		int key = ChartRecords.U16(ChartRecords.Payload((RecordBase2)records[i], 2), 0);
		ArrayList values = new ArrayList();
		int next = i + 1;
		if (next < records.Count && ChartRecords.KindOf(records[next]) == TextId)
		{
			int end = next;
			if (end + 1 < records.Count && ChartRecords.KindOf(records[end + 1]) == ChartRecords.Begin)
			{
				end++;
				ChartRecords.SkipBlock(records, ref end);
			}
			for (int j = next; j <= end; j++)
			{
				values.Add(records[j]);
			}
			i = end;
		}
		this.groupedValues.Set(key, values);
	}

	/// <summary>Reads an attached TEXT block: the chart title, a data label, or the label of a trendline.</summary>
	private void ReadText(IList records, ref int i)
	{
		ChartOptions text = new ChartOptions(this.Owner(), this, records, ref i);
		ObjectLinkRef link = text.an();
		if (link.d() == Encoding2.ChartTitle)
		{
			this.title = text;
			return;
		}
		int index = link.a();
		if (link.d() == Encoding2.DataLabel && index < this.series.Count)
		{
			SeriesItem owner = this.series.e(index);
			int point = link.c();
			ChartArea area = point == 0xFFFF ? owner.GetPoints().GetOwnerProxy() : owner.GetPoints().Item(point);
			area.SetDataLabel(text);
			return;
		}
		this.itemList.Add(text);
	}

	/// <summary>Links the parts read from different places of the substream: series types from their chart groups, the legend
	/// kept in the first chart group, the walls and the floor kept in the axes.</summary>
	private void AfterRead()
	{
		ItemStore primary = this.activeUnit.Storage();
		for (int i = 0; i < this.series.Count; i++)
		{
			SeriesItem item = this.series.e(i);
			ChartKindNames group = item.u();
			if (group != null)
			{
				item.b(group.GetKind(), false);
			}
		}
		ChartKindNames lead = primary != null && primary.Count > 0 ? primary.e(0) : null;
		if (lead != null && lead.GetLegendRecords() != null)
		{
			this.legend = new ChartShadow(this.Owner(), this, lead.GetLegendRecords());
			this.legendShown = true;
		}
		this.walls = AxisModel.TakeFrom(this.Owner(), this, true);
		this.floor = AxisModel.TakeFrom(this.Owner(), this, false);
		if (this.series.Count > 0 && this.activeUnit.GetTargetProxy() != null)
		{
			this.chartKind = this.activeUnit.GetTargetProxy().Classify(this.series);
		}
	}

	/// <summary>Classifies the chart type from its chart groups (<see cref="ListPair.Classify"/>).</summary>
	internal void ap()
	{
		this.Refresh();
		ListPair pair = this.activeUnit == null ? null : this.activeUnit.GetTargetProxy();
		if (pair != null && this.series != null && this.series.Count > 0)
		{
			this.chartKind = pair.Classify(this.series);
		}
	}

	/// <summary>The data range of the series: from the first cell of the first series' values to the last of the last one's.</summary>
	internal CellRange ao()
	{
		SeriesCollection items = this.Monitor;
		if (items == null || items.Count == 0)
		{
			return null;
		}
		CellRange first = items.e(0).GetRange();
		CellRange last = items.e(items.Count - 1).GetRange();
		if (first == null || last == null)
		{
			return null;
		}
		return first.GetCellByBounds(Math.Min(first.FirstRow(), last.FirstRow()), Math.Min(first.FirstColumn(), last.FirstColumn()),
			Math.Max(first.GetRowStart(), last.GetRowStart()), Math.Max(first.GetColumnEnd(), last.GetColumnEnd()));
	}

	#endregion

	#region Chart type and data range

	/// <summary>Sets the chart type: every series goes to a chart group of the type (<paramref name="keepGroups"/> leaves the groups
	/// as they are), then the parts the type shows are made.</summary>
	internal void b(RecordKind kind, bool keepGroups)
	{
		this.ap();
		this.previousKind = this.chartKind;
		this.chartKind = kind;
		ListPair pair = this.activeUnit.GetTargetProxy();
		if (!keepGroups && pair != null)
		{
			pair.ClearAll();
			if (this.series.Count == 0)
			{
				ChartKindNames group = new ChartKindNames(this.Owner(), pair.PrimaryList());
				group.c(kind, false);
				pair.PrimaryList().b(group);
			}
			for (int i = 0; i < this.series.Count; i++)
			{
				this.series.e(i).b(kind, true);
			}
		}
		this.SetKind(kind);
	}

	/// <summary>Makes the series from the data range again, one a row or a column, as the chart type wants them.</summary>
	internal void b(RecordKind kind)
	{
		CellRange range = this.dataRange;
		if (range == null)
		{
			return;
		}
		if (!this.FitSeriesToRange(range, kind))
		{
			throw new ChartStateException();
		}
		this.AssignSeriesRanges(range, null, ChartKindNames.a(kind), 0);
		Worksheet sheet = range.GetWorksheet();
		if (sheet != null)
		{
			sheet.em(new ChangeHandler(this.OnSelectionCleared));
			sheet.el(new ChangeHandler(this.OnSelectionCleared));
		}
		this.b(kind, false);
		this.RefreshLabel();
	}

	/// <summary>The series are plotted the other way (by rows or by columns): they are made from the data range again.</summary>
	internal void ai()
	{
		this.b(this.GetKind());
	}

	/// <summary>The stock types draw no lines between their points, only markers and the high-low lines.</summary>
	private void ApplyDefaultStyles()
	{
		for (int i = 0; i < this.Monitor.Count; i++)
		{
			this.ConfigureSeries(this.Monitor.e(i));
		}
	}

	/// <summary>Makes the axis group's value axis (<paramref name="primary"/>) or the secondary one, with its category axis.</summary>
	internal void l(bool primary)
	{
		DocumentView view = primary ? this.ActiveUnit : this.PairedUnit;
		if (!primary)
		{
			if (view.Renderer() == null || view.GetOwnerProxy() == null)
			{
				view.Setup(true);
			}
			return;
		}
		if (view.Renderer() == null)
		{
			view.SetRenderer(new PageRenderer(this.Owner(), view, BindingMode.a, true));
		}
		if (view.GetOwnerProxy() == null)
		{
			view.SetController(new ChartControl(this.Owner(), view, BindingMode.b, true));
		}
	}

	/// <summary>Makes the series axis of the primary axis group.</summary>
	internal Counter ff()
	{
		DocumentView view = this.ActiveUnit;
		if (view.Binder() == null)
		{
			view.SetBinder(new Counter(this.Owner(), view, BindingMode.c));
		}
		return view.Binder();
	}

	/// <summary>Whether the type is one of the chart gallery's (not a mixed chart).</summary>
	internal bool c(RecordKind kind)
	{
		return kind >= ChartKinds.ColumnClustered && kind < ChartKinds.Combination;
	}

	/// <summary>Drops a chart group that no series uses any more; the groups drawn after it move up.</summary>
	internal void SetBaseBinding(ChartKindNames group)
	{
		ListPair pair = this.ActiveUnit.GetTargetProxy();
		if (group == null || pair == null)
		{
			return;
		}
		int slot = group.ev();
		pair.Rebalance(slot, slot, group.GetStore() == pair.PrimaryList());
	}

	internal void a(ChartGrid grid)
	{
		this.b0 = grid;
	}

	/// <summary>The chart of the first series' chart group.</summary>
	private ChartKindNames FirstSeries()
	{
		return this.GetLeadInfo();
	}

	/// <summary>Whether the chart groups are being read (a read chart builds its model).</summary>
	internal bool fk()
	{
		return this.IsMaterializing();
	}

	/// <summary>Whether the workbook is being read.</summary>
	internal bool e7()
	{
		return this.IsAttached();
	}

	internal void g(bool value)
	{
		this.SetRenderReady(value);
	}

	private static double ToLayoutUnits(double points)
	{
		return Math.Max(0.0, points);
	}

	private ChannelDriver GetFrameRecord()
	{
		return this.EnsureChannel();
	}

	#endregion

	#region Writing

	/// <summary>The records before the page setup (WRITEPROT, SHEETEXT, WEBPUB, HFPICTURE).</summary>
	private void WriteHeaderBlock(ItemCollection2 items)
	{
		items.CopyFromList(this.headerItems);
	}

	/// <summary>The records between the font bases and the drawing (protection, palette, pivot chart links).</summary>
	private void WriteSeriesFormat(ItemCollection2 items)
	{
		items.CopyFromList(this.formatItems);
	}

	/// <summary>The window of a chart sheet (WINDOW2).</summary>
	private void WriteChartFormat(ItemCollection2 items)
	{
		if (this.windowRecord == null)
		{
			byte[] data = new byte[10];
			ChartRecords.U16(data, 0, this.selected ? 0x0600 : 0);
			this.windowRecord = ChartRecords.Build(Window2Id, data);
		}
		items.AddItem(this.windowRecord);
	}

	/// <summary>The records of the sheet view after the window (PLV, SCL, custom views).</summary>
	private void WriteSeriesText(ItemCollection2 items)
	{
		items.CopyFromList(this.viewItems);
	}

	/// <summary>The code name of the sheet.</summary>
	private void WriteDefaults(ItemCollection2 items)
	{
		if (this.codeNameRecord != null)
		{
			items.AddItem(this.codeNameRecord);
		}
	}

	/// <summary>The records before the EOF (future records kept as read).</summary>
	private void WriteEndBlock(ItemCollection2 items)
	{
		items.CopyFromList(this.endItems);
	}

	/// <summary>The axis links of the value cache: the records that follow the SIINDEX of the category labels.</summary>
	private void WriteAxisLinks(ItemCollection2 items)
	{
	}

	/// <summary>Puts the legend into the first chart group, where the chart substream keeps it.</summary>
	private void SyncLegend()
	{
		ItemStore primary = this.ActiveUnit.Storage();
		if (primary == null || primary.Count == 0)
		{
			return;
		}
		ChartKindNames lead = primary.e(0);
		if (!this.IsHighlighted() || this.GetShadow() == null)
		{
			lead.SetLegendRecords(null);
			return;
		}
		ItemCollection2 records = new ItemCollection2();
		this.WriteRenderer(records);
		lead.SetLegendRecords(records);
	}

	/// <summary>Whether the chart writes the walls (category axis) or the floor (value axis) of this axis in place of the axis.</summary>
	internal bool WritesWallsOf(AxisCore axis, ItemCollection2 items)
	{
		if (axis == null || items == null || axis.GetOwnerView() != this.ActiveUnit)
		{
			return false;
		}
		if (axis is PageRenderer && this.Cache != null)
		{
			this.WritePrimaryAxis(items);
			return true;
		}
		if (axis is ChartControl && !(axis is PageRenderer) && this.TitleBox != null)
		{
			this.WriteSecondaryAxis(items);
			return true;
		}
		return false;
	}

	#endregion

	#region Copies

	/// <summary>A copy of the chart for another owner: the chart is written to records and the copy is read from them.</summary>
	public override object Clone4(object owner, bool full)
	{
		ItemCollection2 records = new ItemCollection2();
		this.ApplyOptions(records);
		ChartSeries copy = (ChartSeries)this.MemberwiseClone();
		copy.SetTarget(owner);
		copy.keptRecords = new ItemCollection8();
		foreach (object record in records)
		{
			copy.keptRecords.Add((RecordBase2)((RecordBase2)record).Clone());
		}
		copy.series = null;
		copy.itemList = new ArrayList();
		copy.auxiliaryItems = new ArrayList(this.auxiliaryItems);
		copy.ScanItems = new ArrayList();
		copy.groupedValues = new DefaultTextTable();
		copy.headerItems = new ArrayList();
		copy.formatItems = new ArrayList();
		copy.chartItems = new ArrayList();
		copy.viewItems = new ArrayList();
		copy.endItems = new ArrayList();
		copy.windowRecord = null;
		copy.codeNameRecord = null;
		copy.renamed = null;
		copy.legend = null;
		copy.legendShown = false;
		copy.plotArea = null;
		copy.walls = null;
		copy.floor = null;
		copy.dataTable = null;
		copy.dataTableShown = false;
		copy.dataRange = null;
		copy.chartArea = null;
		copy.readFrame = null;
		copy.Initialize();
		copy.w(false);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.Clone4(value, true);
	}

	void IActivatable.GetColumns()
	{
		this.Refresh();
	}

	#endregion

	#region Sheet

	/// <summary>Writes the chart substream; the legend goes into the first chart group first.</summary>
	public override void ApplyOptions(ItemCollection2 items)
	{
		if (this.keptRecords.Count == 0)
		{
			this.SyncLegend();
		}
		this.WriteBody(items);
	}

	public string GetName()
	{
		return this.name;
	}

	/// <summary>The BOF of the chart substream, whose offset the chart sheet's BOUNDSHEET takes.</summary>
	internal ZipFileHeader GetBof()
	{
		return this.headerRecord;
	}

	public string gh()
	{
		return this.GetName();
	}

	internal string GetSheetName()
	{
		return this.GetName();
	}

	public void SetName(string value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		if (value == this.name)
		{
			return;
		}
		string previous = this.name;
		this.name = value;
		if (previous != null && this.renamed != null)
		{
			this.renamed(this, new ErrorDetail(previous, value, Module.Decode("", 4)));
		}
	}

	public void en(string value)
	{
		this.SetName(value);
	}

	public void AddChanged(ChangeHandler handler)
	{
		this.renamed = (ChangeHandler)Delegate.Combine(this.renamed, handler);
	}

	public void RemoveChanged(ChangeHandler handler)
	{
		this.renamed = (ChangeHandler)Delegate.Remove(this.renamed, handler);
	}

	public void el(ChangeHandler handler)
	{
		this.AddChanged(handler);
	}

	public void em(ChangeHandler handler)
	{
		this.RemoveChanged(handler);
	}

	/// <summary>Tab position among all sheets.</summary>
	public int eo()
	{
		return this.tabIndex;
	}

	public void ep(int value)
	{
		this.tabIndex = value;
	}

	int IRangeSource.GetIndex()
	{
		return this.eo();
	}

	void IRangeSource.SetIndex(int value)
	{
		this.ep(value);
	}

	/// <summary>Position among the chart sheets.</summary>
	internal int gt()
	{
		return this.chartIndex;
	}

	internal void at(int value)
	{
		this.chartIndex = value;
	}

	/// <summary>Selects the sheet's tab.</summary>
	internal void a9()
	{
		this.selected = true;
	}

	internal void ba()
	{
		this.selected = false;
	}

	internal bool bf()
	{
		return this.selected;
	}

	internal Document2 GetDocument()
	{
		return this.ownerWorkbook;
	}

	/// <summary>Whether the chart is unchanged since it was read, so its XML part can be kept as it is.</summary>
	internal bool IsUnmodified()
	{
		return !this.IsModified();
	}

	/// <summary>The number of comments of the sheet that are hidden.</summary>
	internal int GetHiddenCommentCount()
	{
		int hidden = 0;
		CommentList comments = this.GetComments();
		if (comments == null)
		{
			return 0;
		}
		foreach (object item in comments)
		{
			ChartLayoutCore shape = item as ChartLayoutCore;
			if (shape != null && !shape.fi())
			{
				hidden++;
			}
		}
		return hidden;
	}

	/// <summary>The part of the package the chart is stored under; null before it has one.</summary>
	internal CommentsWriter GetStoredItem()
	{
		return this.GetCommentsWriter();
	}

	/// <summary>Builds the model before the chart is written to an XML part.</summary>
	internal void PrepareForSave()
	{
		this.Refresh();
		this.ap();
	}

	/// <summary>The package the chart's XML part belongs to.</summary>
	internal DocumentPackage GetItemLayout()
	{
		CommentsWriter part = this.GetCommentsWriter();
		return part == null ? null : part.PackageContext();
	}

	internal CommentsWriter PackageContext
	{
		get { return this.GetCommentsWriter(); }
	}

	#endregion

	#region IWorksheetPart2

	void IWorksheetPart2.Load()
	{
		this.Refresh();
	}

	void IWorksheetPart2.Update()
	{
		this.ap();
	}

	void IWorksheetPart2.Unload()
	{
		this.Invalidate();
	}

	bool IWorksheetPart2.IsActive()
	{
		return this.bf();
	}

	void IWorksheetPart2.IsActive(bool value)
	{
		if (value)
		{
			this.a9();
		}
		else
		{
			this.ba();
		}
	}

	bool IWorksheetPart2.IsReadOnly()
	{
		return this.ownerWorkbook.IsReadOnly();
	}

	string IWorksheetPart2.Name()
	{
		return this.GetName();
	}

	void IWorksheetPart2.Name(string value)
	{
		this.SetName(value);
	}

	IDocumentCollection2 IWorksheetPart2.Documents()
	{
		return this.GetShapes();
	}

	Alignment2 IWorksheetPart2.Alignment()
	{
		return this.GetBaseBinding();
	}

	void IWorksheetPart2.Alignment(Alignment2 value)
	{
		this.SetBaseBinding(value);
	}

	void IWorksheetPart2.TabColor(Color value)
	{
		this.SetBaseBinding(this.ownerWorkbook.GetColorIndex(value, 8));
	}

	int IWorksheetPart2.Index()
	{
		return this.eo();
	}

	EntryFlag IWorksheetPart2.State()
	{
		return this.bm();
	}

	void IWorksheetPart2.State(EntryFlag value)
	{
		this.a(value);
	}

	Document2 IWorksheetPart2.Document()
	{
		return this.ownerWorkbook;
	}

	#endregion

	#region ISheetSettings members the pieces lack

	void ISheetSettings.Orientation(PageOrientation value)
	{
		this.SetPalette(value);
	}

	void ISheetSettings.Tilt(double value)
	{
		this.SetSecondaryRange(value);
	}

	void ISheetSettings.Spin(double value)
	{
		this.SetTertiaryRange(value);
	}

	#endregion

	/// <summary>The default texts of the chart [DEFAULTTEXT + TEXT blocks], by the kind of text each is the default for.</summary>
	private sealed class DefaultTextTable
	{
		private readonly SortedList table = new SortedList();

		internal int GetCount()
		{
			return this.table.Count;
		}

		internal int GetKeyAt(int index)
		{
			return (int)this.table.GetKey(index);
		}

		internal ArrayList GetValuesAt(int index)
		{
			return (ArrayList)this.table.GetByIndex(index);
		}

		internal void Set(int key, ArrayList values)
		{
			this.table[key] = values;
		}
	}
}

/// <summary>The BOF of a chart substream under the names the chart writer uses.</summary>
internal static class ChartHeaderExtensions
{
	/// <summary>Sets the substream type (dt): 0x0020 for a chart.</summary>
	internal static void SetCompression(this ZipFileHeader header, ZipFileHeader.CompressionMethod2 kind)
	{
		header.CompressionMethod = kind;
	}

	/// <summary>A chart in a worksheet and a chart sheet have the same BOF in BIFF8 (dt 0x0020): nothing in the record tells them apart.</summary>
	internal static void SetHasWorksheet(this ZipFileHeader header, bool embedded)
	{
	}
}

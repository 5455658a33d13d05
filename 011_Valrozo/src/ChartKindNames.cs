using System;
using System.Collections;

/// <summary>
/// A chart group [MS-XLS 2.4.41 ChartFormat and the CHARTFORMAT block]: the series of one chart type drawn on one axis group. It keeps
/// the drawing order and varied colours (CHARTFORMAT), the chart type record (BAR, LINE, PIE, AREA, SCATTER, RADAR, SURFACE, RADARAREA,
/// BOPPOP), the 3-D view (CHART3D), the legend block, the up/down bars (DROPBAR blocks), the drop, high-low and series lines (CHARTLINE +
/// LINEFORMAT) and the default format of its series (a DATAFORMAT block). Other records are kept and written back in their order.
/// </summary>
/// <remarks>
/// The short names are the callers' spellings. The XML reader sets the gap width (<c>i</c>), overlap (<c>s</c>), split type, position and
/// second pie size (<c>a(Anchor)</c>, <c>c</c>, <c>u</c>), first slice angle (<c>g</c>), varied colours (<c>d</c>) and the bubble scale,
/// negative bubbles and size meaning (<c>o</c>, <c>aj</c>, <c>a(IntValue)</c>); the chart reads and sets the 3-D view through depth
/// (<c>ey</c>/<c>b(int)</c>), elevation (<c>a7</c>/<c>v</c>), gap depth (<c>ay</c>/<c>e</c>), height (<c>az</c>/<c>l</c>), automatic scaling
/// (<c>@as</c>/<c>r</c>), perspective (<c>au</c>/<c>n</c>), right-angle axes (<c>eg</c>/<c>b(bool)</c>), rotation (<c>dn</c>/<c>k</c>) and
/// clustering (<c>cj</c>/<c>q</c>).
/// </remarks>
internal partial class ChartKindNames : ProxyWrapper, IValueConverter
{
	internal const int FormatId = 0x1014;
	internal const int BarId = 0x1017;
	internal const int LineId = 0x1018;
	internal const int PieId = 0x1019;
	internal const int AreaId = 0x101A;
	internal const int ScatterId = 0x101B;
	internal const int ChartLineId = 0x101C;
	internal const int RadarId = 0x103E;
	internal const int SurfaceId = 0x103F;
	internal const int RadarAreaId = 0x1040;
	internal const int PieOfPieId = 0x1061;
	internal const int Chart3DId = 0x103A;
	internal const int LegendId = 0x1015;
	internal const int DropBarId = 0x103D;
	private const int LineFormatId = 0x1007;

	private const string TypeToken = "type";
	private const string Chart3DToken = "3d";
	private const string LegendToken = "legend";
	private const string DropBarsToken = "dropbars";
	private const string LinesToken = "lines";
	private const string FormatToken = "format";

	private ItemStore store;
	private byte[] format;
	private int typeId;
	private byte[] type;
	private byte[] chart3D;
	private ArrayList legend;
	private ContentNode upBars;
	private ContentNode downBars;
	private SortedList lines = new SortedList();
	private AttributeList2 defaultFormat;
	private ArrayList layout = new ArrayList();

	public ChartKindNames(OwnerContext owner, ItemStore store) : base(owner, store)
	{
		this.store = store;
		this.format = new byte[20];
		this.SetType(BarId, new byte[6]);
		ChartRecords.U16(this.type, 2, 150);
	}

	/// <summary>The chart type records in the order the chart draws its groups; a chart type is named by the record that draws it.</summary>
	internal static readonly string[] FamilyNames = { "area", "bar", "line", "pie", "pieofpie", "radar", "radararea", "scatter", "surface" };

	/// <summary>The name of the chart type record that draws a chart type.</summary>
	internal static string a(RecordKind kind)
	{
		int index = (int)kind;
		if (index <= 12 || index >= 52 && index <= 72)
			return "bar";
		if (index <= 19 || index >= 48 && index <= 51)
			return "line";
		if (kind == ChartKinds.PieOfPie || kind == ChartKinds.BarOfPie)
			return "pieofpie";
		if (index <= 25 || index == 37 || index == 38)
			return "pie";
		if (index <= 30 || index == 46 || index == 47)
			return "scatter";
		if (index <= 36)
			return "area";
		if (kind == ChartKinds.RadarFilled)
			return "radararea";
		if (index <= 41)
			return "radar";
		if (index <= 45)
			return "surface";
		return string.Empty;
	}

	#region Reading and writing

	/// <summary>Reads the CHARTFORMAT block at index; index ends on its END.</summary>
	public void a(IList records, ref int index)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		RecordBase2 first = (RecordBase2)records[index];
		first.b(RecordKind2.an);
		this.format = ChartRecords.Payload(first, 20);
		this.layout.Clear();
		this.lines.Clear();
		this.chart3D = null;
		this.legend = null;
		this.upBars = null;
		this.downBars = null;
		this.defaultFormat = null;
		index++;
		if (index >= records.Count || ChartRecords.KindOf(records[index]) != ChartRecords.Begin)
		{
			index--;
			return;
		}
		index++;
		int pendingLine = -1;
		while (index < records.Count)
		{
			RecordBase2 item = (RecordBase2)records[index];
			int id = (int)item.ek();
			if (id == ChartRecords.End)
				return;
			switch (id)
			{
				case BarId:
				case LineId:
				case PieId:
				case AreaId:
				case ScatterId:
				case RadarId:
				case SurfaceId:
				case RadarAreaId:
				case PieOfPieId:
					this.typeId = id;
					this.type = ChartRecords.GetBytes(item);
					this.layout.Add(TypeToken);
					break;
				case Chart3DId:
					this.chart3D = ChartRecords.Payload(item, 14);
					this.layout.Add(Chart3DToken);
					break;
				case LegendId:
					this.legend = TakeBlock(records, ref index);
					this.layout.Add(LegendToken);
					break;
				case DropBarId:
					if (this.upBars == null)
					{
						this.upBars = new ContentNode(Owner(), this, records, ref index);
						this.layout.Add(DropBarsToken);
					}
					else
						this.downBars = new ContentNode(Owner(), this, records, ref index);
					break;
				case ChartLineId:
					pendingLine = ChartRecords.U16(ChartRecords.Payload(item, 2), 0);
					if (!this.layout.Contains(LinesToken))
						this.layout.Add(LinesToken);
					break;
				case LineFormatId:
					if (pendingLine >= 0)
						this.lines[pendingLine] = new StyleDescriptor(Owner(), this, (ExtendedRecord)item);
					else
						this.layout.Add(item);
					pendingLine = -1;
					break;
				case AttributeList2.FormatId:
					this.defaultFormat = new AttributeList2(Owner(), this, records, ref index);
					this.layout.Add(FormatToken);
					break;
				case ChartRecords.Begin:
					{
						int start = index;
						ChartRecords.SkipBlock(records, ref index);
						for (int i = start; i <= index && i < records.Count; i++)
							this.layout.Add(records[i]);
					}
					break;
				default:
					this.layout.Add(item);
					break;
			}
			index++;
		}
	}

	/// <summary>The records of the block that starts at index (the record, BEGIN … END); index ends on its END.</summary>
	private static ArrayList TakeBlock(IList records, ref int index)
	{
		ArrayList block = new ArrayList();
		block.Add(records[index]);
		if (index + 1 < records.Count && ChartRecords.KindOf(records[index + 1]) == ChartRecords.Begin)
		{
			index++;
			int start = index;
			ChartRecords.SkipBlock(records, ref index);
			for (int i = start; i <= index && i < records.Count; i++)
				block.Add(records[i]);
		}
		return block;
	}

	/// <summary>Writes the CHARTFORMAT block.</summary>
	public void Write(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(ChartRecords.Build(FormatId, (byte[])this.format.Clone()));
		ChartRecords.AddBegin(records);
		ArrayList order = new ArrayList(this.layout);
		Ensure(order, TypeToken, true);
		Ensure(order, Chart3DToken, this.chart3D != null);
		Ensure(order, LegendToken, this.legend != null);
		Ensure(order, DropBarsToken, this.upBars != null);
		Ensure(order, LinesToken, this.lines.Count != 0);
		Ensure(order, FormatToken, this.defaultFormat != null);
		foreach (object entry in order)
		{
			string token = entry as string;
			if (token == null)
			{
				records.Add(ChartRecords.CloneRecord(entry));
				continue;
			}
			switch (token)
			{
				case TypeToken:
					records.Add(ChartRecords.Build(this.typeId, (byte[])this.type.Clone()));
					break;
				case Chart3DToken:
					if (this.chart3D != null)
						records.Add(ChartRecords.Build(Chart3DId, (byte[])this.chart3D.Clone()));
					break;
				case LegendToken:
					if (this.legend != null)
						ChartRecords.AddClones(records, this.legend);
					break;
				case DropBarsToken:
					if (this.upBars != null)
						this.upBars.Write(records);
					if (this.downBars != null)
						this.downBars.Write(records);
					break;
				case LinesToken:
					foreach (DictionaryEntry pair in this.lines)
					{
						byte[] id = new byte[2];
						ChartRecords.U16(id, 0, (int)pair.Key);
						records.Add(ChartRecords.Build(ChartLineId, id));
						((StyleDescriptor)pair.Value).SaveToList(records);
					}
					break;
				case FormatToken:
					if (this.defaultFormat != null)
						this.defaultFormat.a(records);
					break;
			}
		}
		ChartRecords.AddEnd(records);
	}

	public void a(ItemCollection2 items)
	{
		this.Write(items);
	}

	private static void Ensure(ArrayList order, string token, bool present)
	{
		if (!present || order.Contains(token))
			return;
		string[] sequence = { TypeToken, Chart3DToken, LegendToken, DropBarsToken, LinesToken, FormatToken };
		int rank = Array.IndexOf(sequence, token);
		int at = order.Count;
		for (int i = 0; i < order.Count; i++)
		{
			string other = order[i] as string;
			if (other != null && Array.IndexOf(sequence, other) > rank)
			{
				at = i;
				break;
			}
		}
		order.Insert(at, token);
	}

	/// <summary>A copy of the group under another store.</summary>
	public ChartKindNames a(object target)
	{
		if (target == null)
			throw new ArgumentNullException("target");
		ChartKindNames copy = (ChartKindNames)MemberwiseClone();
		copy.SetTarget(target);
		copy.store = target as ItemStore;
		copy.format = (byte[])this.format.Clone();
		copy.type = (byte[])this.type.Clone();
		copy.chart3D = this.chart3D == null ? null : (byte[])this.chart3D.Clone();
		copy.legend = ChartRecords.CloneList(this.legend);
		copy.upBars = this.upBars == null ? null : this.upBars.Duplicate(copy);
		copy.downBars = this.downBars == null ? null : this.downBars.Duplicate(copy);
		copy.lines = new SortedList();
		foreach (DictionaryEntry pair in this.lines)
			copy.lines[pair.Key] = ((StyleDescriptor)pair.Value).Duplicate(copy);
		copy.defaultFormat = this.defaultFormat == null ? null : this.defaultFormat.Duplicate(copy);
		copy.layout = ChartRecords.CloneList(this.layout);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.a(value);
	}

	#endregion

	#region CHARTFORMAT

	/// <summary>The drawing order of the group (0 to 7).</summary>
	public int ev()
	{
		return ChartRecords.U16(this.format, 18);
	}

	/// <summary>Sets the drawing order of the group.</summary>
	public void j(int value)
	{
		ChartRecords.U16(this.format, 18, value);
	}

	/// <summary>Whether each point takes its own colour.</summary>
	public bool VaryColors()
	{
		return ChartRecords.Bit(this.format, 16, 0);
	}

	/// <summary>Sets whether each point takes its own colour.</summary>
	public void d(bool value)
	{
		ChartRecords.Bit(this.format, 16, 0, value);
	}

	/// <summary>The store the group belongs to.</summary>
	public ItemStore GetStore()
	{
		return this.store;
	}

	#endregion

	#region Chart type

	/// <summary>The record id of the chart type record.</summary>
	public RecordKind2 fa()
	{
		return (RecordKind2)this.typeId;
	}

	private void SetType(int id, byte[] data)
	{
		this.typeId = id;
		this.type = data;
	}

	private bool TypeBit(int offset, int bit)
	{
		return this.type.Length >= offset + 2 && ChartRecords.Bit(this.type, offset, bit);
	}

	private void TypeBit(int offset, int bit, bool value)
	{
		if (this.type.Length >= offset + 2)
			ChartRecords.Bit(this.type, offset, bit, value);
	}

	/// <summary>The chart type the group draws.</summary>
	public RecordKind GetKind()
	{
		bool in3D = this.chart3D != null;
		switch (this.typeId)
		{
			case BarId:
				{
					bool horizontal = this.TypeBit(4, 0);
					bool stacked = this.TypeBit(4, 1);
					bool full = this.TypeBit(4, 2);
					if (!in3D)
					{
						if (horizontal)
							return full ? ChartKinds.Bar100 : stacked ? ChartKinds.BarStacked : ChartKinds.BarClustered;
						return full ? ChartKinds.Column100 : stacked ? ChartKinds.ColumnStacked : ChartKinds.ColumnClustered;
					}
					if (horizontal)
						return full ? ChartKinds.Bar3D100 : stacked ? ChartKinds.Bar3DStacked : ChartKinds.Bar3DClustered;
					if (!this.cj() && !stacked && !full)
						return ChartKinds.Column3D;
					return full ? ChartKinds.Column3D100 : stacked ? ChartKinds.Column3DStacked : ChartKinds.Column3DClustered;
				}
			case LineId:
				if (in3D)
					return ChartKinds.Line3DChart;
				if (this.lines.Contains(1))
					return this.ei() ? ChartKinds.StockOHLC : ChartKinds.StockHLC;
				return this.TypeBit(0, 1) ? ChartKinds.Line100 : this.TypeBit(0, 0) ? ChartKinds.LineStacked : ChartKinds.Line;
			case PieId:
				if (ChartRecords.U16(this.type, 2) != 0)
					return ChartKinds.DoughnutChart;
				return in3D ? ChartKinds.Pie3D : ChartKinds.Pie;
			case PieOfPieId:
				return this.type.Length > 0 && this.type[0] == 2 ? ChartKinds.BarOfPie : ChartKinds.PieOfPie;
			case AreaId:
				if (in3D)
					return this.TypeBit(0, 1) ? ChartKinds.Area3D100 : this.TypeBit(0, 0) ? ChartKinds.Area3DStacked : ChartKinds.Area3DChart;
				return this.TypeBit(0, 1) ? ChartKinds.Area100 : this.TypeBit(0, 0) ? ChartKinds.AreaStacked : ChartKinds.Area;
			case ScatterId:
				return this.TypeBit(4, 0) ? ChartKinds.BubbleChart : ChartKinds.ScatterMarkers;
			case RadarId:
				return ChartKinds.RadarChart;
			case RadarAreaId:
				return ChartKinds.RadarFilled;
			case SurfaceId:
				{
					bool wire = !this.TypeBit(0, 0);
					bool contour = this.chart3D != null && this.dn() == 0 && this.a7() == 90;
					if (contour)
						return wire ? ChartKinds.ContourWireframe : ChartKinds.Contour;
					return wire ? ChartKinds.Surface3DWireframe : ChartKinds.Surface3DChart;
				}
		}
		return ChartKinds.Combination;
	}

	/// <summary>Sets the chart type the group draws; keep keeps the options of a group of the same type record.</summary>
	public void c(RecordKind kind, bool keep)
	{
		int index = (int)kind;
		int id;
		byte[] data;
		bool in3D = false;
		bool cluster = false;
		if (index <= 12 || index >= 52 && index <= 72)
		{
			bool horizontal;
			int grouping;
			int shape = -1;
			if (index <= 6)
			{
				horizontal = false;
				grouping = index == 6 ? 0 : index % 3;
				in3D = index >= 3;
				cluster = index >= 3 && index <= 5;
			}
			else if (index <= 12)
			{
				horizontal = true;
				grouping = (index - 7) % 3;
				in3D = index >= 10;
				cluster = in3D;
			}
			else
			{
				int family = (index - 52) % 7;
				shape = (index - 52) / 7;
				horizontal = family >= 3 && family <= 5;
				grouping = family == 6 ? 0 : family % 3;
				in3D = true;
				cluster = family != 6;
			}
			id = BarId;
			data = new byte[6];
			ChartRecords.U16(data, 2, 150);
			ChartRecords.Bit(data, 4, 0, horizontal);
			ChartRecords.Bit(data, 4, 1, grouping != 0);
			ChartRecords.Bit(data, 4, 2, grouping == 2);
			if (grouping != 0)
				ChartRecords.U16(data, 0, 100);
			if (shape >= 0)
			{
				AttributeList2 defaults = this.GetDefaultFormat();
				defaults.a(shape == 2 ? AccessMode.a : AccessMode.b);
				defaults.a(shape == 0 ? Defaults.a : Defaults.b);
			}
		}
		else if (index <= 19)
		{
			id = LineId;
			data = new byte[2];
			int grouping = (index - 13) % 3;
			if (index == 19)
			{
				grouping = 0;
				in3D = true;
			}
			ChartRecords.Bit(data, 0, 0, grouping != 0);
			ChartRecords.Bit(data, 0, 1, grouping == 2);
		}
		else if (index <= 25)
		{
			if (kind == ChartKinds.PieOfPie || kind == ChartKinds.BarOfPie)
			{
				id = PieOfPieId;
				data = new byte[22];
				data[0] = (byte)(kind == ChartKinds.BarOfPie ? 2 : 1);
				data[1] = 1;
				ChartRecords.U16(data, 6, 50);
				ChartRecords.U16(data, 8, 75);
				ChartRecords.U16(data, 10, 100);
			}
			else
			{
				id = PieId;
				data = new byte[6];
				in3D = kind == ChartKinds.Pie3D || kind == ChartKinds.Pie3DExploded;
			}
		}
		else if (index <= 30)
		{
			id = ScatterId;
			data = new byte[6];
			ChartRecords.U16(data, 0, 100);
			ChartRecords.U16(data, 2, 1);
		}
		else if (index <= 36)
		{
			id = AreaId;
			data = new byte[2];
			int grouping = (index - 31) % 3;
			in3D = index >= 34;
			ChartRecords.Bit(data, 0, 0, grouping != 0);
			ChartRecords.Bit(data, 0, 1, grouping == 2);
		}
		else if (index <= 38)
		{
			id = PieId;
			data = new byte[6];
			ChartRecords.U16(data, 2, 50);
		}
		else if (index <= 41)
		{
			id = kind == ChartKinds.RadarFilled ? RadarAreaId : RadarId;
			data = new byte[4];
			ChartRecords.Bit(data, 0, 0, true);
		}
		else if (index <= 45)
		{
			id = SurfaceId;
			data = new byte[2];
			ChartRecords.Bit(data, 0, 0, kind == ChartKinds.Surface3DChart || kind == ChartKinds.Contour);
			in3D = true;
		}
		else if (index <= 47)
		{
			id = ScatterId;
			data = new byte[6];
			ChartRecords.U16(data, 0, 100);
			ChartRecords.U16(data, 2, 1);
			ChartRecords.Bit(data, 4, 0, true);
		}
		else if (index <= 51)
		{
			id = LineId;
			data = new byte[2];
		}
		else
		{
			id = BarId;
			data = new byte[6];
			ChartRecords.U16(data, 2, 150);
		}
		if (!(keep && id == this.typeId && this.type.Length == data.Length))
			this.SetType(id, data);
		if (in3D)
		{
			if (this.chart3D == null)
			{
				this.chart3D = new byte[14];
				ChartRecords.U16(this.chart3D, 0, 20);
				ChartRecords.U16(this.chart3D, 2, 15);
				ChartRecords.U16(this.chart3D, 4, 30);
				ChartRecords.U16(this.chart3D, 6, 100);
				ChartRecords.U16(this.chart3D, 8, 100);
				ChartRecords.U16(this.chart3D, 10, 150);
				ChartRecords.U16(this.chart3D, 12, 0x05);
			}
			ChartRecords.Bit(this.chart3D, 12, 1, cluster);
			ChartRecords.Bit(this.chart3D, 12, 4, id != PieId);
			if (kind == ChartKinds.Contour || kind == ChartKinds.ContourWireframe)
			{
				ChartRecords.U16(this.chart3D, 0, 0);
				ChartRecords.U16(this.chart3D, 2, 90);
			}
		}
		else
			this.chart3D = null;
		if (kind == ChartKinds.StockHLC || kind == ChartKinds.StockOHLC || kind == ChartKinds.StockVHLC || kind == ChartKinds.StockVOHLC)
		{
			this.SetNodeType(NodeType2.b);
			if (kind == ChartKinds.StockOHLC || kind == ChartKinds.StockVOHLC)
				this.EnsureDropBars();
		}
	}

	#endregion

	#region Bar, pie, scatter and pie-of-pie options

	/// <summary>The space between clusters of bars, in percent of a bar (or between the pies of a pie-of-pie).</summary>
	public int GetGapWidth()
	{
		if (this.typeId == PieOfPieId)
			return ChartRecords.U16(this.type, 10);
		return this.typeId == BarId ? ChartRecords.U16(this.type, 2) : 150;
	}

	/// <summary>Sets the gap width.</summary>
	public void i(int value)
	{
		if (this.typeId == PieOfPieId)
			ChartRecords.U16(this.type, 10, value);
		else if (this.typeId == BarId)
			ChartRecords.U16(this.type, 2, value);
	}

	/// <summary>The overlap of the bars of a cluster, in percent (-100 to 100).</summary>
	public int GetOverlap()
	{
		return this.typeId == BarId ? (short)ChartRecords.U16(this.type, 0) : 0;
	}

	/// <summary>Sets the overlap.</summary>
	public void s(int value)
	{
		if (this.typeId == BarId)
			ChartRecords.U16(this.type, 0, (ushort)(short)value);
	}

	/// <summary>The angle of the first slice, in degrees.</summary>
	public int GetFirstSliceAngle()
	{
		return this.typeId == PieId ? ChartRecords.U16(this.type, 0) : 0;
	}

	/// <summary>Sets the angle of the first slice.</summary>
	public void g(int value)
	{
		if (this.typeId == PieId)
			ChartRecords.U16(this.type, 0, value);
	}

	public void SetFirstIndex(int value)
	{
		this.g(value);
	}

	/// <summary>The size of the hole of a doughnut, in percent.</summary>
	public int GetHoleSize()
	{
		return this.typeId == PieId ? ChartRecords.U16(this.type, 2) : 0;
	}

	public void SetSecondIndex(int value)
	{
		if (this.typeId == PieId)
			ChartRecords.U16(this.type, 2, value);
	}

	/// <summary>How the second pie takes its points: by position, value, percent or custom.</summary>
	public int GetSplitType()
	{
		return this.typeId == PieOfPieId ? ChartRecords.U16(this.type, 2) : 0;
	}

	/// <summary>Sets how the second pie takes its points.</summary>
	public void a(Anchor value)
	{
		if (this.typeId == PieOfPieId)
		{
			ChartRecords.U16(this.type, 2, (int)value);
			this.type[1] = 0;
		}
	}

	/// <summary>The number of points in the second pie (split by position).</summary>
	public int GetSplitPosition()
	{
		return this.typeId == PieOfPieId ? ChartRecords.U16(this.type, 4) : 0;
	}

	public void c(int value)
	{
		if (this.typeId == PieOfPieId)
			ChartRecords.U16(this.type, 4, value);
	}

	/// <summary>The size of the second pie, in percent of the first.</summary>
	public int GetSecondPieSize()
	{
		return this.typeId == PieOfPieId ? ChartRecords.U16(this.type, 8) : 75;
	}

	public void u(int value)
	{
		if (this.typeId == PieOfPieId)
			ChartRecords.U16(this.type, 8, value);
	}

	/// <summary>The size of the bubbles, in percent of the default.</summary>
	public int GetBubbleScale()
	{
		return this.typeId == ScatterId ? ChartRecords.U16(this.type, 0) : 100;
	}

	public void o(int value)
	{
		if (this.typeId == ScatterId)
			ChartRecords.U16(this.type, 0, value);
	}

	/// <summary>What the bubble size stands for: the area (1) or the width (2).</summary>
	public IntValue GetSizeRepresents()
	{
		return this.typeId == ScatterId ? (IntValue)ChartRecords.U16(this.type, 2) : IntValue.Value1;
	}

	public void a(IntValue value)
	{
		if (this.typeId == ScatterId)
			ChartRecords.U16(this.type, 2, (int)value);
	}

	/// <summary>Whether bubbles of negative size are drawn.</summary>
	public bool ShowNegativeBubbles()
	{
		return this.typeId == ScatterId && this.TypeBit(4, 1);
	}

	public void aj(bool value)
	{
		if (this.typeId == ScatterId)
			this.TypeBit(4, 1, value);
	}

	#endregion

	#region Lines and bars

	/// <summary>Whether the group draws drop, high-low or series lines.</summary>
	public bool cf()
	{
		return this.lines.Count != 0;
	}

	public bool HasHighLowLines()
	{
		return this.lines.Contains(1);
	}

	/// <summary>The kind of the first line the group draws.</summary>
	public NodeType2 am()
	{
		return this.lines.Count == 0 ? NodeType2.Type0 : (NodeType2)(int)this.lines.GetKey(0);
	}

	public NodeType2 GetLineKind()
	{
		return this.HasHighLowLines() ? NodeType2.b : this.am();
	}

	/// <summary>Adds the lines of the given kind (drop, high-low or series lines).</summary>
	public void SetNodeType(NodeType2 kind)
	{
		if (!this.lines.Contains((int)kind))
			this.lines[(int)kind] = new StyleDescriptor(Owner(), this);
	}

	/// <summary>The line format of the lines of the given kind; null when the group does not draw them.</summary>
	public StyleDescriptor GetLines(NodeType2 kind)
	{
		return (StyleDescriptor)this.lines[(int)kind];
	}

	public void RemoveLines(NodeType2 kind)
	{
		this.lines.Remove((int)kind);
	}

	/// <summary>Whether the group draws up and down bars.</summary>
	public bool ei()
	{
		return this.upBars != null;
	}

	public bool HasUpDownBars()
	{
		return this.ei();
	}

	private void EnsureDropBars()
	{
		if (this.upBars != null)
			return;
		this.upBars = new ContentNode(Owner(), this);
		this.downBars = new ContentNode(Owner(), this);
	}

	/// <summary>The up bars of the group, made when the group has none.</summary>
	public ContentNode GetUpBars()
	{
		this.EnsureDropBars();
		return this.upBars;
	}

	/// <summary>The down bars of the group, made when the group has none.</summary>
	public ContentNode GetDownBars()
	{
		this.EnsureDropBars();
		return this.downBars;
	}

	/// <summary>Whether the group has no 3-D view.</summary>
	public bool ax()
	{
		return this.chart3D == null;
	}

	/// <summary>The records of the legend block of the group; null when it has none.</summary>
	public IList GetLegendRecords()
	{
		return this.legend;
	}

	public void SetLegendRecords(IList records)
	{
		this.legend = records == null ? null : new ArrayList(records);
	}

	/// <summary>The default format of the series of the group.</summary>
	public AttributeList2 a1()
	{
		return this.defaultFormat;
	}

	public AttributeList2 GetDefaultFormat()
	{
		if (this.defaultFormat == null)
			this.defaultFormat = new AttributeList2(Owner(), this);
		return this.defaultFormat;
	}

	#endregion

	#region 3-D view

	private byte[] View()
	{
		if (this.chart3D == null)
		{
			this.chart3D = new byte[14];
			ChartRecords.U16(this.chart3D, 0, 20);
			ChartRecords.U16(this.chart3D, 2, 15);
			ChartRecords.U16(this.chart3D, 4, 30);
			ChartRecords.U16(this.chart3D, 6, 100);
			ChartRecords.U16(this.chart3D, 8, 100);
			ChartRecords.U16(this.chart3D, 10, 150);
			ChartRecords.U16(this.chart3D, 12, 0x15);
		}
		return this.chart3D;
	}

	private int ViewValue(int offset, int fallback)
	{
		return this.chart3D == null ? fallback : (short)ChartRecords.U16(this.chart3D, offset);
	}

	/// <summary>The rotation of the 3-D view, in degrees (0 to 360).</summary>
	public int dn()
	{
		return this.ViewValue(0, 0);
	}

	public void k(int value)
	{
		ChartRecords.U16(this.View(), 0, value);
	}

	/// <summary>The elevation of the 3-D view, in degrees (-90 to 90).</summary>
	public int a7()
	{
		return this.ViewValue(2, 0);
	}

	public void v(int value)
	{
		ChartRecords.U16(this.View(), 2, (ushort)(short)value);
	}

	/// <summary>The perspective of the 3-D view (0 to 100).</summary>
	public int au()
	{
		return this.ViewValue(4, 30);
	}

	public void n(int value)
	{
		ChartRecords.U16(this.View(), 4, value);
	}

	/// <summary>The height of the 3-D plot, in percent of its width.</summary>
	public int az()
	{
		return this.ViewValue(6, 100);
	}

	public void l(int value)
	{
		ChartRecords.U16(this.View(), 6, value);
	}

	/// <summary>The depth of the 3-D plot, in percent of its width.</summary>
	public int ey()
	{
		return this.ViewValue(8, 100);
	}

	public void b(int value)
	{
		ChartRecords.U16(this.View(), 8, value);
	}

	/// <summary>The gap between the series of a 3-D plot, in percent of a bar.</summary>
	public int ay()
	{
		return this.ViewValue(10, 150);
	}

	public void e(int value)
	{
		ChartRecords.U16(this.View(), 10, value);
	}

	/// <summary>Whether the axes meet at right angles (no perspective).</summary>
	public bool eg()
	{
		return this.chart3D == null || !ChartRecords.Bit(this.chart3D, 12, 0);
	}

	public void b(bool value)
	{
		ChartRecords.Bit(this.View(), 12, 0, !value);
	}

	/// <summary>Whether the 3-D bars are clustered.</summary>
	public bool cj()
	{
		return this.chart3D != null && ChartRecords.Bit(this.chart3D, 12, 1);
	}

	public void q(bool value)
	{
		ChartRecords.Bit(this.View(), 12, 1, value);
	}

	/// <summary>Whether the height of the 3-D plot is scaled automatically.</summary>
	public bool @as()
	{
		return this.chart3D != null && ChartRecords.Bit(this.chart3D, 12, 2);
	}

	public void r(bool value)
	{
		ChartRecords.Bit(this.View(), 12, 2, value);
	}

	/// <summary>Whether the walls and floor of the 3-D plot are drawn flat.</summary>
	public bool HasFlatWalls()
	{
		return this.chart3D != null && ChartRecords.Bit(this.chart3D, 12, 5);
	}

	#endregion
}

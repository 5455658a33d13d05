using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// The format of a chart series, of one of its points, or the default format of a chart group [MS-XLS 2.4.74 DataFormat and the
/// DATAFORMAT block]: the point and series it formats, the 3-D bar shape (CHART3DBARSHAPE), the line (LINEFORMAT), the area
/// (AREAFORMAT), the pie explosion (PIEFORMAT), smoothing, 3-D bubbles and shadow (SERFMT), the fill effects (GELFRAME) and the marker
/// (MARKERFORMAT). Other records of the block are kept and written back in their order.
/// </summary>
/// <remarks>
/// The 3-D bar shape is set through the two enums the XML reader uses: <see cref="Defaults"/> is the taper (none, to each top, to the
/// maximum) and <see cref="AccessMode"/> the riser (rectangle, ellipse).
/// </remarks>
internal class AttributeList2 : ProxyWrapper, IRowSource, IValueConverter
{
	internal const int FormatId = 0x1006;
	private const int ShapeId = 0x105F;
	private const int LineId = 0x1007;
	private const int AreaId = 0x100A;
	private const int PieId = 0x100B;
	private const int SeriesFormatId = 0x105D;
	private const int GelFrameId = 0x1066;
	private const int MarkerId = 0x1009;

	private BasicRecord record;
	private ArrayList layout = new ArrayList();
	private byte[] shape;
	private StyleDescriptor line;
	private EventSink area;
	private PaddedWordRecord pie;
	private byte[] seriesFormat;
	private PatternFill fill;
	private ConfigRecord3 marker;
	private bool custom;

	public AttributeList2(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.record = (BasicRecord)RecordFactory2.Create(FormatId);
		this.record.SetWidth(0xFFFF);
	}

	public AttributeList2(OwnerContext owner, object parent, int pointIndex) : this(owner, parent)
	{
		this.record.SetWidth((ushort)pointIndex);
	}

	public AttributeList2(OwnerContext owner, object parent, IList records, ref int index) : base(owner, parent)
	{
		this.Read(records, ref index);
	}

	#region Reading and writing

	/// <summary>Reads the DATAFORMAT block at index; index ends on its END.</summary>
	public void Read(IList records, ref int index)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		RecordBase2 first = (RecordBase2)records[index];
		first.b(RecordKind2.Code4102);
		this.record = (BasicRecord)first;
		this.layout.Clear();
		this.custom = true;
		index++;
		if (index >= records.Count || ChartRecords.KindOf(records[index]) != ChartRecords.Begin)
		{
			index--;
			return;
		}
		index++;
		while (index < records.Count)
		{
			RecordBase2 item = (RecordBase2)records[index];
			int id = (int)item.ek();
			if (id == ChartRecords.End)
				return;
			switch (id)
			{
				case ChartRecords.Begin:
					{
						int start = index;
						ChartRecords.SkipBlock(records, ref index);
						for (int i = start; i <= index && i < records.Count; i++)
							this.layout.Add(records[i]);
					}
					break;
				case ShapeId:
					this.shape = ChartRecords.Payload(item, 2);
					this.layout.Add(ShapeId);
					break;
				case LineId:
					this.line = new StyleDescriptor(Owner(), this, (ExtendedRecord)item);
					this.layout.Add(LineId);
					break;
				case AreaId:
					this.area = new EventSink(Owner(), this, (Valrozo.Documents.Xls.Internal.Records.StyleRecord)item);
					this.layout.Add(AreaId);
					break;
				case PieId:
					this.pie = (PaddedWordRecord)item;
					this.layout.Add(PieId);
					break;
				case SeriesFormatId:
					this.seriesFormat = ChartRecords.Payload(item, 2);
					this.layout.Add(SeriesFormatId);
					break;
				case MarkerId:
					this.marker = (ConfigRecord3)item;
					this.layout.Add(MarkerId);
					break;
				default:
					this.layout.Add(item);
					break;
			}
			index++;
		}
	}

	/// <summary>Writes the DATAFORMAT block.</summary>
	public void a(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(this.record.Clone());
		ChartRecords.AddBegin(records);
		ArrayList order = new ArrayList(this.layout);
		EnsureToken(order, ShapeId, this.shape != null);
		EnsureToken(order, LineId, this.line != null);
		EnsureToken(order, AreaId, this.area != null);
		EnsureToken(order, PieId, this.pie != null);
		EnsureToken(order, SeriesFormatId, this.seriesFormat != null);
		EnsureToken(order, MarkerId, this.marker != null);
		foreach (object entry in order)
		{
			if (!(entry is int))
			{
				records.Add(ChartRecords.CloneRecord(entry));
				continue;
			}
			switch ((int)entry)
			{
				case ShapeId:
					records.Add(ChartRecords.Build(ShapeId, (byte[])this.shape.Clone()));
					break;
				case LineId:
					this.line.SaveToList(records);
					break;
				case AreaId:
					this.area.a(records);
					break;
				case PieId:
					records.Add(this.pie.Clone());
					break;
				case SeriesFormatId:
					records.Add(ChartRecords.Build(SeriesFormatId, (byte[])this.seriesFormat.Clone()));
					break;
				case MarkerId:
					records.Add(this.marker.Clone());
					break;
			}
		}
		ChartRecords.AddEnd(records);
	}

	/// <summary>Puts a modelled part into the write order at the place [MS-XLS] gives it when it was made after reading.</summary>
	private static void EnsureToken(ArrayList order, int id, bool present)
	{
		if (!present || order.Contains(id))
			return;
		int[] sequence = { ShapeId, LineId, AreaId, PieId, SeriesFormatId, GelFrameId, MarkerId };
		int rank = Array.IndexOf(sequence, id);
		int at = order.Count;
		for (int i = 0; i < order.Count; i++)
		{
			int other = order[i] is int ? (int)order[i] : ChartRecords.KindOf(order[i]);
			int otherRank = Array.IndexOf(sequence, other);
			if (otherRank > rank || otherRank < 0)
			{
				at = i;
				break;
			}
		}
		order.Insert(at, id);
	}

	public AttributeList2 Duplicate(object parent)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");
		AttributeList2 copy = (AttributeList2)MemberwiseClone();
		copy.SetTarget(parent);
		copy.record = (BasicRecord)this.record.Clone();
		copy.layout = ChartRecords.CloneList(this.layout);
		copy.shape = this.shape == null ? null : (byte[])this.shape.Clone();
		copy.line = this.line == null ? null : this.line.Duplicate(copy);
		copy.area = this.area == null ? null : this.area.Duplicate(copy);
		copy.pie = this.pie == null ? null : (PaddedWordRecord)this.pie.Clone();
		copy.seriesFormat = this.seriesFormat == null ? null : (byte[])this.seriesFormat.Clone();
		copy.fill = this.fill == null ? null : this.fill.Duplicate(copy);
		copy.marker = this.marker == null ? null : (ConfigRecord3)this.marker.Clone();
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.Duplicate(value);
	}

	/// <summary>Takes the parts of another format (a point takes the series' format, a series the group's default).</summary>
	public void CopyFrom(AttributeList2 source)
	{
		if (source == null || source == this)
			return;
		AttributeList2 copy = source.Duplicate(this);
		ushort point = this.record.GetWidth();
		ushort series = this.record.GetHeight();
		ushort order = this.record.GetDepth();
		this.record = copy.record;
		this.record.SetWidth(point);
		this.record.SetHeight(series);
		this.record.SetDepth(order);
		this.layout = copy.layout;
		this.shape = copy.shape;
		this.line = copy.line == null ? null : copy.line.Duplicate(this);
		this.area = copy.area == null ? null : copy.area.Duplicate(this);
		this.pie = copy.pie;
		this.seriesFormat = copy.seriesFormat;
		this.fill = copy.fill == null ? null : copy.fill.Duplicate(this);
		this.marker = copy.marker;
		this.custom = source.custom;
	}

	#endregion

	#region Identity

	/// <summary>The index of the point formatted; 0xFFFF for the whole series.</summary>
	public int GetPointIndex()
	{
		return this.record.GetWidth();
	}

	public void SetPointIndex(int value)
	{
		this.record.SetWidth((ushort)value);
	}

	/// <summary>The index of the series formatted.</summary>
	public int GetSeriesIndex()
	{
		return this.record.GetHeight();
	}

	public void SetSeriesIndex(int value)
	{
		this.record.SetHeight((ushort)value);
	}

	/// <summary>The plot order of the series formatted.</summary>
	public int GetOrder()
	{
		return this.record.GetDepth();
	}

	public void SetOrder(int value)
	{
		this.record.SetDepth((ushort)value);
	}

	/// <summary>The series whose format this is; null for a chart group's default format.</summary>
	public SeriesItem GetSeries()
	{
		return (SeriesItem)GetAs(typeof(SeriesItem));
	}

	/// <summary>The chart.</summary>
	public ChartSeries GetChart()
	{
		return (ChartSeries)GetAs(typeof(ChartSeries));
	}

	public ChartSeries am()
	{
		return this.GetChart();
	}

	/// <summary>The chart group of the series (or the group whose default this is).</summary>
	public ChartKindNames aq()
	{
		ChartKindNames group = (ChartKindNames)GetAs(typeof(ChartKindNames));
		if (group != null)
			return group;
		SeriesItem series = this.GetSeries();
		return series == null ? null : series.u();
	}

	public ChartKindNames GetGroupOptions()
	{
		return this.aq();
	}

	public ChartKindNames GetKindNames()
	{
		return this.aq();
	}

	/// <summary>The colour index the chart gives the series when its format is automatic; -1 when there is no series.</summary>
	public int at()
	{
		SeriesItem series = this.GetSeries();
		if (series == null)
			return -1;
		int order = series.ax();
		return 24 + (order % 8);
	}

	/// <summary>Whether the format differs from the automatic one.</summary>
	public bool HasCustomFormat()
	{
		return this.custom;
	}

	public bool ar()
	{
		return this.HasCustomFormat();
	}

	/// <summary>Records that the format was changed.</summary>
	public void du()
	{
		this.custom = true;
	}

	#endregion

	#region Line, area, fill

	/// <summary>The line format.</summary>
	public StyleDescriptor bo()
	{
		if (this.line == null)
			this.line = new StyleDescriptor(Owner(), this);
		return this.line;
	}

	public StyleDescriptor GetStyle()
	{
		return this.bo();
	}

	/// <summary>The area format.</summary>
	public EventSink b6()
	{
		if (this.area == null)
			this.area = new EventSink(Owner(), this);
		return this.area;
	}

	/// <summary>The fill effects.</summary>
	public FillCore q()
	{
		if (this.fill == null)
			this.fill = new PatternFill(Owner(), this);
		return this.fill;
	}

	/// <summary>Makes the area format explicit (not automatic).</summary>
	public void q(bool value)
	{
		this.b6().b(!value);
		this.du();
	}

	/// <summary>Makes the line format explicit (not automatic).</summary>
	public void g(bool value)
	{
		this.bo().IsEnabled = !value;
		this.du();
	}

	/// <summary>Sets whether negative values invert the fill.</summary>
	public void h(bool value)
	{
		this.b6().InvertIfNegative(value);
		this.du();
	}

	FillCore IRowSource.Fill()
	{
		return this.q();
	}

	bool IRowSource.IsEnabled()
	{
		return this.area != null || this.fill != null;
	}

	bool IRowSource.IsVisible()
	{
		return this.line != null;
	}

	EventSink IRowSource.Events()
	{
		return this.b6();
	}

	StyleDescriptor IRowSource.Style()
	{
		return this.bo();
	}

	#endregion

	#region Pie, series format, 3-D shape

	/// <summary>The distance of a pie slice from the centre, in percent of the radius.</summary>
	public int GetExplosion()
	{
		return this.pie == null ? 0 : this.pie.Word();
	}

	/// <summary>Sets the explosion of the slice.</summary>
	public void c(int value)
	{
		if (this.pie == null)
			this.pie = (PaddedWordRecord)RecordFactory2.Create(PieId);
		this.pie.Word((ushort)value);
		this.du();
	}

	public void SetExplosion(int value)
	{
		this.c(value);
	}

	private bool SeriesFlag(int bit)
	{
		return this.seriesFormat != null && ChartRecords.Bit(this.seriesFormat, 0, bit);
	}

	private void SeriesFlag(int bit, bool value)
	{
		if (this.seriesFormat == null)
			this.seriesFormat = new byte[2];
		ChartRecords.Bit(this.seriesFormat, 0, bit, value);
		this.du();
	}

	/// <summary>Whether the line of the series is smoothed.</summary>
	public bool IsSmooth()
	{
		return this.SeriesFlag(0);
	}

	/// <summary>Smooths the line of the series.</summary>
	public void ax()
	{
		this.SeriesFlag(0, true);
	}

	public void SetSmooth(bool value)
	{
		this.SeriesFlag(0, value);
	}

	/// <summary>Whether bubbles are drawn with a 3-D effect.</summary>
	public bool IsBubble3D()
	{
		return this.SeriesFlag(1);
	}

	public void i(bool value)
	{
		this.SeriesFlag(1, value);
	}

	/// <summary>The taper of the 3-D bars.</summary>
	public Defaults GetBarShape()
	{
		return this.shape == null ? Defaults.a : (Defaults)this.shape[1];
	}

	/// <summary>The riser of the 3-D bars.</summary>
	public AccessMode GetShapeExtent()
	{
		return this.shape == null ? AccessMode.a : (AccessMode)this.shape[0];
	}

	public void a(Defaults taper)
	{
		if (this.shape == null)
			this.shape = new byte[2];
		this.shape[1] = (byte)taper;
	}

	public void a(AccessMode riser)
	{
		if (this.shape == null)
			this.shape = new byte[2];
		this.shape[0] = (byte)riser;
	}

	#endregion

	#region Marker

	/// <summary>The marker format, made (automatic) when there is none.</summary>
	public ConfigRecord3 GetConfig()
	{
		if (this.marker == null)
		{
			this.marker = (ConfigRecord3)RecordFactory2.Create(MarkerId);
			this.marker.Enabled(true);
			this.marker.Limit(100);
		}
		return this.marker;
	}

	public bool HasMarker()
	{
		return this.marker != null;
	}

	/// <summary>Whether the marker is drawn (its symbol is not none).</summary>
	public bool ShowMarker()
	{
		return this.marker != null && (this.marker.Enabled() || (int)this.marker.Kind() != 0);
	}

	public bool IsAutomaticMarker()
	{
		return this.marker != null && this.marker.Enabled();
	}

	/// <summary>The marker symbol.</summary>
	public AxisKind GetMarkerStyle()
	{
		return this.marker == null ? AxisKind.Kind0 : this.marker.Kind();
	}

	/// <summary>Sets the marker symbol; the marker stops being automatic.</summary>
	public void a(AxisKind value)
	{
		ConfigRecord3 format = this.GetConfig();
		format.Kind(value);
		format.Enabled(false);
		this.du();
	}

	/// <summary>The marker size in points.</summary>
	public int GetMarkerSize()
	{
		return this.marker == null ? 5 : this.marker.Limit() / 20;
	}

	/// <summary>Sets the marker size in points.</summary>
	public void a(int points)
	{
		this.GetConfig().Limit(points * 20);
		this.du();
	}

	/// <summary>Whether the marker has neither fill nor border.</summary>
	public bool IsMarkerFillEmpty()
	{
		return this.marker == null || (this.marker.Hidden() && this.marker.Locked());
	}

	/// <summary>The border colour of the marker.</summary>
	public ColorValue GetMarkerForeground()
	{
		return new ColorValue((Alignment2)this.GetConfig().Code());
	}

	/// <summary>The fill colour of the marker.</summary>
	public Color GetMarkerBackground()
	{
		int rgb = this.GetConfig().Interval();
		return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
	}

	#endregion
}

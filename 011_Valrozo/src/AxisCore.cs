using System;
using System.Collections;

/// <summary>
/// An axis of a chart axis group [MS-XLS 2.4.11 Axis and the AXS records that follow it]: its kind, its tick marks, tick label
/// position and text rotation (TICK), the font of its labels (FONTX), its number format (IFMT), its axis line and gridlines
/// (AXISLINEFORMAT + LINEFORMAT), its walls (AREAFORMAT) and its title (an attached TEXT). The records it does not model are kept
/// and written back in their order. <see cref="ChartControl"/> adds the value range, <see cref="PageRenderer"/> the category range
/// and <see cref="Counter"/> the series range.
/// </summary>
/// <remarks>
/// The short names are the callers' spellings. The gridline setters are <c>p(bool)</c> (major) and <c>o(bool)</c> (minor): the XML
/// reader calls them when it meets the gridline elements, and the axis group calls both with false when it drops the axis.
/// </remarks>
internal abstract class AxisCore : ProxyWrapper, IDocumentState
{
	internal const int TickSize = 30;
	private const int AxisLineKind = 0;
	private const int MajorGridKind = 1;
	private const int MinorGridKind = 2;
	private const int WallsKind = 3;

	private DocumentView view;
	private ChartSeries chart;
	private BindingMode kind;
	private bool primary;
	private int axisId;
	private bool deleted;
	private bool deleteRead;

	private byte[] tick;
	private int fontIndex = -1;
	private int formatIndex = -1;

	private StyleDescriptor axisLine;
	private GridLineCore majorGrid;
	private GridLineCore minorGrid;
	private StyleDescriptor wallsLine;
	private EventSink walls;
	private ArrayList kept = new ArrayList();
	private ChartOptions title;

	protected AxisCore(OwnerContext owner, DocumentView view, BindingMode kind, bool primary) : base(owner, view)
	{
		this.Bind(view);
		this.kind = kind;
		this.primary = primary;
		this.axisId = DefaultId(kind, primary);
		this.tick = DefaultTick();
		this.axisLine = new StyleDescriptor(owner, this);
	}

	protected AxisCore(OwnerContext owner, DocumentView view, IList records, ref int index, bool primary) : base(owner, view)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		this.Bind(view);
		this.primary = primary;
		this.tick = DefaultTick();
		this.Read(records, ref index);
		this.axisId = DefaultId(this.kind, primary);
	}

	private void Bind(DocumentView parent)
	{
		if (parent == null)
			throw new ArgumentNullException("view");
		this.view = parent;
		this.chart = (ChartSeries)GetAs(typeof(ChartSeries));
	}

	private static int DefaultId(BindingMode kind, bool primary)
	{
		return (primary ? 50100 : 50200) + (int)kind;
	}

	private static byte[] DefaultTick()
	{
		byte[] data = new byte[TickSize];
		data[0] = 2;
		data[1] = 0;
		data[2] = 3;
		data[3] = 1;
		ChartRecords.U16(data, 24, 0x23);
		ChartRecords.U16(data, 26, 77);
		return data;
	}

	#region Reading and writing

	/// <summary>Reads the axis from its AXIS record to its END.</summary>
	private void Read(IList records, ref int index)
	{
		RecordBase2 record = (RecordBase2)records[index];
		record.b(RecordKind2.Code4125);
		this.kind = (BindingMode)(int)((SerialPart)record).g();
		index++;
		if (ChartRecords.KindOf(records[index]) != ChartRecords.Begin)
			return;
		index++;
		int pendingLine = -1;
		while (index < records.Count)
		{
			record = (RecordBase2)records[index];
			int id = (int)record.ek();
			if (id == ChartRecords.End)
			{
				index++;
				break;
			}
			if (id == ChartRecords.Begin)
			{
				int start = index;
				ChartRecords.SkipBlock(records, ref index);
				for (int i = start; i <= index && i < records.Count; i++)
					this.kept.Add(records[i]);
				index++;
				continue;
			}
			switch (id)
			{
				case 0x101E:
					this.tick = ChartRecords.Payload(record, TickSize);
					break;
				case 0x1026:
					this.fontIndex = ((PointStyle)record).GetIndex();
					break;
				case 0x104E:
					this.formatIndex = ((ShortRecord2)record).Value;
					break;
				case 0x1021:
					pendingLine = ChartRecords.U16(ChartRecords.Payload(record, 2), 0);
					break;
				case 0x1007:
					this.ReadLine(pendingLine, (ExtendedRecord)record);
					pendingLine = -1;
					break;
				case 0x100A:
					this.walls = new EventSink(Owner(), this, (Valrozo.Documents.Xls.Internal.Records.StyleRecord)record);
					break;
				default:
					if (!this.ReadRange(record))
						this.kept.Add(record);
					break;
			}
			index++;
		}
		index--;
		if (this.axisLine == null)
			this.axisLine = new StyleDescriptor(Owner(), this);
	}

	private void ReadLine(int which, ExtendedRecord record)
	{
		StyleDescriptor style = new StyleDescriptor(Owner(), this, record);
		switch (which)
		{
			case MajorGridKind:
				this.majorGrid = new GridLineCore(Owner(), this, true, style);
				break;
			case MinorGridKind:
				this.minorGrid = new GridLineCore(Owner(), this, false, style);
				break;
			case WallsKind:
				this.wallsLine = style;
				break;
			default:
				this.axisLine = style;
				break;
		}
	}

	/// <summary>Takes the range records of the axis kind (CATSERRANGE, AXCEXT, CATLAB, VALUERANGE, YMULT); false for others.</summary>
	internal abstract bool ReadRange(RecordBase2 record);

	/// <summary>Writes the range records of the axis kind.</summary>
	internal abstract void WriteRange(IList records);

	/// <summary>Writes the axis: AXIS, BEGIN, the range, IFMT, TICK, FONTX, the lines, the walls, the kept records, END.</summary>
	public void a(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		this.Write(items);
	}

	internal void Write(IList records)
	{
		SerialPart part = new SerialPart();
		byte[] data = new byte[18];
		ChartRecords.U16(data, 0, (int)this.kind);
		part.ReadFields(new ByteBuffer(data), 0, data.Length, Valrozo.Documents.Xls.SerializationContext.Default2);
		records.Add(part);
		ChartRecords.AddBegin(records);
		this.WriteRange(records);
		if (this.formatIndex >= 0)
		{
			ShortRecord2 format = (ShortRecord2)RecordFactory2.Create(0x104E);
			format.Value = (ushort)this.formatIndex;
			records.Add(format);
		}
		records.Add(ChartRecords.WithPayload(0x101E, (byte[])this.tick.Clone()));
		if (this.fontIndex >= 0)
		{
			PointStyle font = (PointStyle)RecordFactory2.Create(0x1026);
			font.SetIndex((ushort)this.fontIndex);
			records.Add(font);
		}
		WriteLine(records, AxisLineKind, this.axisLine);
		if (this.majorGrid != null)
			WriteLine(records, MajorGridKind, this.majorGrid.ak());
		if (this.minorGrid != null)
			WriteLine(records, MinorGridKind, this.minorGrid.ak());
		ItemCollection2 items = records as ItemCollection2;
		if (this.chart == null || !this.chart.WritesWallsOf(this, items))
		{
			if (this.wallsLine != null)
				WriteLine(records, WallsKind, this.wallsLine);
			if (this.walls != null)
				this.walls.a(records);
		}
		ChartRecords.AddClones(records, this.kept);
		ChartRecords.AddEnd(records);
	}

	/// <summary>Hands the walls (or floor) read with the axis to the chart, which keeps them from now on; false when the axis has none.</summary>
	internal bool TakeWalls(out StyleDescriptor line, out EventSink area)
	{
		line = this.wallsLine;
		area = this.walls;
		this.wallsLine = null;
		this.walls = null;
		return line != null || area != null;
	}

	/// <summary>The axis group of the axis.</summary>
	internal DocumentView GetOwnerView()
	{
		return this.view;
	}

	private static void WriteLine(IList records, int which, StyleDescriptor style)
	{
		if (style == null)
			return;
		byte[] data = new byte[2];
		ChartRecords.U16(data, 0, which);
		records.Add(ChartRecords.WithPayload(0x1021, data));
		style.SaveToList(records);
	}

	/// <summary>Writes the title of the axis, an attached TEXT block.</summary>
	public void f(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		if (this.title != null)
			this.title.b(items);
	}

	/// <summary>A copy of the axis under another axis group.</summary>
	public AxisCore a(DocumentView parent, IDictionary fonts, IDictionary formats)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");
		AxisCore copy = (AxisCore)MemberwiseClone();
		copy.SetTarget(parent);
		copy.Bind(parent);
		copy.tick = (byte[])this.tick.Clone();
		copy.kept = ChartRecords.CloneList(this.kept);
		copy.axisLine = this.axisLine == null ? null : this.axisLine.Duplicate(copy);
		copy.wallsLine = this.wallsLine == null ? null : this.wallsLine.Duplicate(copy);
		copy.walls = this.walls == null ? null : this.walls.Duplicate(copy);
		copy.majorGrid = this.majorGrid == null ? null : this.majorGrid.Duplicate(copy);
		copy.minorGrid = this.minorGrid == null ? null : this.minorGrid.Duplicate(copy);
		copy.title = this.title == null ? null : (ChartOptions)this.title.a(copy, fonts, formats);
		if (fonts != null && this.fontIndex >= 0 && fonts.Contains(this.fontIndex))
			copy.fontIndex = (int)fonts[this.fontIndex];
		if (formats != null && this.formatIndex >= 0 && formats.Contains(this.formatIndex))
			copy.formatIndex = (int)formats[this.formatIndex];
		this.CopyRange(copy);
		return copy;
	}

	/// <summary>Copies the range records into a copy of the axis.</summary>
	internal abstract void CopyRange(AxisCore copy);

	/// <summary>Marks the fonts the axis and its title use.</summary>
	public void a(bool[] used)
	{
		if (used == null)
			return;
		if (this.fontIndex >= 0 && this.fontIndex < used.Length)
			used[this.fontIndex] = true;
		if (this.title != null)
			this.title.a(used);
	}

	/// <summary>Moves the font indices of the axis and its title through the map of old to new indices.</summary>
	public void a(int[] map)
	{
		if (map == null)
			return;
		if (this.fontIndex >= 0 && this.fontIndex < map.Length)
			this.fontIndex = map[this.fontIndex];
		if (this.title != null)
			this.title.a(map);
	}

	#endregion

	#region Identity

	/// <summary>The kind of the axis.</summary>
	public BindingMode Fill()
	{
		return this.kind;
	}

	/// <summary>The kind of the axis as the public axis type.</summary>
	public int r()
	{
		return (int)this.kind;
	}

	/// <summary>The chart.</summary>
	public ChartSeries c4()
	{
		return this.chart;
	}

	/// <summary>The axis group.</summary>
	public DocumentView GetView()
	{
		return this.view;
	}

	/// <summary>Whether the axis belongs to the primary axis group.</summary>
	public bool cn()
	{
		return this.primary;
	}

	/// <summary>The id of the axis in the XML chart part.</summary>
	public int bm()
	{
		return this.axisId;
	}

	public int GetAxisId()
	{
		return this.bm();
	}

	/// <summary>Sets the id of the axis (from the XML chart part).</summary>
	public void f(int id)
	{
		this.axisId = id;
	}

	/// <summary>Whether the axis is deleted (hidden).</summary>
	public bool dl()
	{
		return this.deleted;
	}

	/// <summary>Sets whether the axis is shown.</summary>
	public void q(bool visible)
	{
		this.deleted = !visible;
	}

	/// <summary>Records that the XML part said whether the axis is deleted.</summary>
	public void s(bool value)
	{
		this.deleteRead = value;
	}

	#endregion

	#region TICK

	/// <summary>The major tick marks.</summary>
	public ItemMode Alignment()
	{
		return (ItemMode)this.tick[0];
	}

	public ItemMode x()
	{
		return this.Alignment();
	}

	/// <summary>The minor tick marks.</summary>
	public ItemMode Padding()
	{
		return (ItemMode)this.tick[1];
	}

	public ItemMode z()
	{
		return this.Padding();
	}

	/// <summary>Sets the major tick marks.</summary>
	public void a(ItemMode value)
	{
		this.tick[0] = (byte)value;
	}

	/// <summary>Sets the minor tick marks.</summary>
	public void b(ItemMode value)
	{
		this.tick[1] = (byte)value;
	}

	/// <summary>The position of the tick labels.</summary>
	public ColorMode Mode()
	{
		return (ColorMode)this.tick[2];
	}

	public int ac()
	{
		return this.tick[2];
	}

	/// <summary>Sets the position of the tick labels.</summary>
	public void a(ColorMode value)
	{
		this.tick[2] = (byte)value;
	}

	/// <summary>Shows the gridlines a chart kind starts with: bit 1 of the mask is the major gridlines, bit 0 the minor ones.</summary>
	public void b(ColorMode gridlines)
	{
		this.p(((int)gridlines & 2) != 0);
		this.o(((int)gridlines & 1) != 0);
	}

	public void SetColorMode(ColorMode gridlines)
	{
		this.b(gridlines);
	}

	/// <summary>The rotation of the tick labels in degrees, counter-clockwise positive (-90 to 90).</summary>
	public int Index()
	{
		int trot = ChartRecords.U16(this.tick, 28);
		if (trot == 255)
			return 0;
		return trot > 90 ? 90 - trot : trot;
	}

	public int ab()
	{
		return this.Index();
	}

	/// <summary>Sets the rotation of the tick labels in degrees.</summary>
	public void h(int degrees)
	{
		if (degrees < -90 || degrees > 90)
			throw new ArgumentOutOfRangeException("degrees");
		ChartRecords.U16(this.tick, 28, degrees >= 0 ? degrees : 90 - degrees);
		ChartRecords.Bit(this.tick, 24, 5, false);
		this.SetRotationMode(0);
	}

	private void SetRotationMode(int mode)
	{
		int flags = ChartRecords.U16(this.tick, 24);
		flags = (flags & ~0x1C) | ((mode & 7) << 2);
		ChartRecords.U16(this.tick, 24, flags);
	}

	/// <summary>The direction of the tick labels.</summary>
	public AxisTextDirectionCode q()
	{
		int mode = (ChartRecords.U16(this.tick, 24) >> 2) & 7;
		int trot = ChartRecords.U16(this.tick, 28);
		if (mode == 1 || trot == 255)
			return AxisTextDirectionCode.Stacked;
		if (mode == 2 || mode == 3 || trot == 90 || trot == 180)
			return AxisTextDirectionCode.Vertical;
		return AxisTextDirectionCode.Horizontal;
	}

	/// <summary>Sets the direction of the tick labels.</summary>
	public void a(AxisTextDirectionCode value)
	{
		ChartRecords.Bit(this.tick, 24, 5, false);
		switch (value)
		{
			case AxisTextDirectionCode.Stacked:
				this.SetRotationMode(1);
				ChartRecords.U16(this.tick, 28, 255);
				break;
			case AxisTextDirectionCode.Vertical:
				this.SetRotationMode(2);
				ChartRecords.U16(this.tick, 28, 90);
				break;
			default:
				this.SetRotationMode(0);
				ChartRecords.U16(this.tick, 28, 0);
				break;
		}
	}

	#endregion

	#region Font and number format

	private Document2 GetDocument()
	{
		return this.chart == null ? (Document2)GetAs(typeof(Document2)) : this.chart.GetOwnerWorkbook();
	}

	/// <summary>The font of the tick labels.</summary>
	public IVisualElement Shadow()
	{
		Document2 document = this.GetDocument();
		if (document == null)
			return null;
		if (this.fontIndex < 0)
			return document.GetFonts().GetFont(0);
		return document.GetFonts().GetFont(this.fontIndex);
	}

	public IVisualElement t()
	{
		return this.Shadow();
	}

	/// <summary>The font index of the tick labels; -1 when they use the chart's default font.</summary>
	public int GetFontIndex()
	{
		return this.fontIndex;
	}

	public void SetFontIndex(int index)
	{
		this.fontIndex = index;
	}

	/// <summary>The index of the number format; -1 when the labels follow the format of the source cells.</summary>
	public int ch()
	{
		return this.formatIndex;
	}

	/// <summary>The number format code of the tick labels.</summary>
	public string Caption()
	{
		Document2 document = this.GetDocument();
		int index = this.formatIndex < 0 ? 0 : this.formatIndex;
		if (document == null)
			return "General";
		SymbolEntry entry = document.GetNumberFormats().GetFormat(index);
		return entry == null ? "General" : entry.Key();
	}

	public string aa()
	{
		return this.Caption();
	}

	/// <summary>Sets the number format code of the tick labels.</summary>
	public void b(string format)
	{
		if (string.IsNullOrEmpty(format))
		{
			this.formatIndex = -1;
			return;
		}
		Document2 document = this.GetDocument();
		if (document != null)
			this.formatIndex = document.GetNumberFormats().GetOrAddIndex(format);
	}

	#endregion

	#region Lines

	/// <summary>The axis line.</summary>
	public StyleDescriptor s()
	{
		if (this.axisLine == null)
			this.axisLine = new StyleDescriptor(Owner(), this);
		return this.axisLine;
	}

	/// <summary>The colour index of the axis line.</summary>
	public Alignment2 Font()
	{
		return this.s().ShapeType;
	}

	/// <summary>Whether the major gridlines are shown.</summary>
	public bool IsVisible()
	{
		return this.majorGrid != null;
	}

	/// <summary>Whether the minor gridlines are shown.</summary>
	public bool IsLocked()
	{
		return this.minorGrid != null;
	}

	bool IDocumentState.IsVisible
	{
		get { return this.IsVisible(); }
		set { this.p(value); }
	}

	bool IDocumentState.IsLocked
	{
		get { return this.IsLocked(); }
		set { this.o(value); }
	}

	/// <summary>Shows or removes the major gridlines.</summary>
	public void p(bool value)
	{
		if (!value)
			this.majorGrid = null;
		else if (this.majorGrid == null)
			this.majorGrid = new GridLineCore(Owner(), this, true, new StyleDescriptor(Owner(), this));
	}

	/// <summary>Shows or removes the minor gridlines.</summary>
	public void o(bool value)
	{
		if (!value)
			this.minorGrid = null;
		else if (this.minorGrid == null)
			this.minorGrid = new GridLineCore(Owner(), this, false, new StyleDescriptor(Owner(), this));
	}

	/// <summary>The major gridlines, shown when they were not.</summary>
	public GridLineCore w()
	{
		this.p(true);
		return this.majorGrid;
	}

	/// <summary>The minor gridlines, shown when they were not.</summary>
	public GridLineCore y()
	{
		this.o(true);
		return this.minorGrid;
	}

	/// <summary>The major gridlines; null when hidden.</summary>
	public GridLineCore Origin()
	{
		return this.majorGrid;
	}

	/// <summary>The minor gridlines; null when hidden.</summary>
	public GridLineCore Margin()
	{
		return this.minorGrid;
	}

	/// <summary>The area format of the walls or floor at this axis; null when it has none.</summary>
	public EventSink GetWalls()
	{
		return this.walls;
	}

	#endregion

	#region Title

	/// <summary>The title of the axis; null when it has none.</summary>
	public ChartOptions Title()
	{
		return this.title;
	}

	/// <summary>The title of the axis as a text.</summary>
	public IStyleSheet Layout()
	{
		return this.title;
	}

	/// <summary>The title of the axis, made when it has none.</summary>
	public IStyleSheet ae()
	{
		if (this.title == null)
			this.title = new ChartOptions(Owner(), this, this.LinkKind());
		return this.title;
	}

	private Encoding2 LinkKind()
	{
		switch (this.kind)
		{
			case BindingMode.b:
				return Encoding2.ValueAxis;
			case BindingMode.c:
				return Encoding2.SeriesAxis;
			default:
				return Encoding2.CategoryAxis;
		}
	}

	/// <summary>Takes the attached TEXT read for this axis as its title.</summary>
	public void b(ChartOptions value)
	{
		this.title = value;
		if (value != null)
			value.SetTarget(this);
	}

	/// <summary>The title text; null when the axis has no title.</summary>
	public string ad()
	{
		return this.title == null ? null : this.title.Name();
	}

	/// <summary>Sets the title text; null or empty removes the title.</summary>
	public void a(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			this.title = null;
			return;
		}
		this.ae().Name(text);
	}

	void IDocumentState.Title(string value)
	{
		this.a(value);
	}

	#endregion

	/// <summary>Whether the axis runs in reverse order.</summary>
	public abstract bool b4();
}

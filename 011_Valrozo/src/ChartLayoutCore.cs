using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

/// <summary>
/// A shape of a sheet's drawing (picture, chart, text box, comment, form control), the base of the
/// kinds. It keeps the drawing records of the shape [MS-ODRAW, MS-XLS 2.5.193]: the shape record
/// (<see cref="bqv"/>, FSP), the property table (<see cref="y"/>, FOPT), the cell anchor
/// (<see cref="ei"/>, 0-based cells with offsets in 1/1024 of the column width and 1/256 of the row
/// height) and the OBJ record of its client data (<see cref="fk"/>); its position and size in pixels
/// follow the anchor through the sheet's column widths and row heights.
/// </summary>
internal class ChartLayoutCore : ProxyWrapper, IDeepCopyable
{
	private const int DefaultColumnPixels = 64;
	private const int DefaultRowPixels = 20;
	private const int ColumnUnits = 1024;
	private const int RowUnits = 256;

	/// <summary>The drawing the shape is in.</summary>
	internal ContainerNode containingDrawing;

	/// <summary>The shape keeps text (text boxes and comments).</summary>
	internal bool keepsText;

	/// <summary>The shape's properties changed: the property table is built again when it is written.</summary>
	internal bool propertiesChanged;

	/// <summary>The shape record (FSP): its id, type (instance) and flags.</summary>
	internal BitFlagRecord shapeRecord;

	/// <summary>The property table, as read or as last built.</summary>
	internal AttributeList y;

	private LayoutRecord anchor;
	private string name;
	private string alternativeText;
	private CommandId2 command;
	private int left;
	private int top;
	private int width;
	private int height;
	private bool moveWithCells = true;
	private bool sizeWithCells = true;
	private bool visible = true;
	private bool locked = true;
	private bool enabled = true;
	private bool loaded;
	private uint objectId;
	private ElementList2 objectRecord;
	private Record rawRecord;
	private PatternFill fill;
	private ShapeFormat line;
	private int index;
	private Stream dataStream;
	private MemoryStream content;

	#region Constructors

	public ChartLayoutCore(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.containingDrawing = parent as ContainerNode;
		this.anchor = (LayoutRecord)Valrozo.Documents.Xls.ElementFactory.a(CommandId.ClientAnchor);
	}

	/// <summary>A shape read from the drawing: a shape container, or a record kept as read.</summary>
	public ChartLayoutCore(OwnerContext owner, object parent, Record record, ControlSite site)
		: this(owner, parent)
	{
		FrameElement frame = record as FrameElement;
		if (frame != null)
		{
			this.Load(frame, site);
		}
		else
		{
			this.rawRecord = record;
		}
	}

	public ChartLayoutCore(OwnerContext owner, object parent, FrameElement frame)
		: this(owner, parent, frame, ControlSite.a)
	{
	}

	public ChartLayoutCore(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
		: this(owner, parent, (Record)frame, site)
	{
	}

	public ChartLayoutCore(OwnerContext owner, object parent, Record[] records, int index)
		: this(owner, parent, records[index], ControlSite.a)
	{
	}

	private void Load(FrameElement frame, ControlSite site)
	{
		ArrayList records = frame.a();
		for (int i = 0; i < records.Count; i++)
		{
			Record record = (Record)records[i];
			if (record is BitFlagRecord)
			{
				this.shapeRecord = (BitFlagRecord)record;
			}
			else if (record is AttributeList)
			{
				this.y = (AttributeList)record;
				this.ReadProperties(this.y);
			}
			else if (record is LayoutRecord)
			{
				this.anchor = (LayoutRecord)record;
			}
			else if (record is ObjectBuilder)
			{
				this.ImportOptions((ObjectBuilder)record, site);
			}
			else
			{
				this.WriteTo(record, site);
			}
		}
		this.loaded = true;
		this.moveWithCells = (this.anchor.Flags() & 1) == 0 || (this.anchor.Flags() & 2) == 0;
		this.sizeWithCells = (this.anchor.Flags() & 2) == 0;
		this.RecalculateBounds();
		this.RefreshLayout();
	}

	private void ReadProperties(AttributeList list)
	{
		AttributeList.RecordReader[] entries = list.b();
		for (int i = 0; i < entries.Length; i++)
		{
			AttributeList.RecordReader entry = entries[i];
			switch ((int)entry.b())
			{
				case 896:
					this.name = ReadString(entry.h());
					break;
				case 897:
					this.alternativeText = ReadString(entry.h());
					break;
				default:
					if (!this.GetFill().LoadFromSource(entry))
					{
						this.ek().TryReadProperty(entry);
					}
					break;
			}
		}
	}

	private static string ReadString(byte[] data)
	{
		if (data == null)
		{
			return null;
		}
		return Encoding.Unicode.GetString(data).TrimEnd('\0');
	}

	#endregion

	#region Slots of the kinds

	/// <summary>Makes the shape record of a new shape.</summary>
	internal virtual void InitializeAppearance()
	{
		this.shapeRecord = (BitFlagRecord)Valrozo.Documents.Xls.ElementFactory.a(CommandId.z);
		((Record)this.shapeRecord).i(2);
		((Record)this.shapeRecord).j(this.Height);
		this.shapeRecord.SetPersistent(true);
		this.shapeRecord.SetDefault(true);
	}

	/// <summary>The shape type (msospt) the shape record carries as its instance.</summary>
	public virtual int Height
	{
		get
		{
			if (this.shapeRecord != null)
			{
				return this.shapeRecord.y();
			}
			switch (this.command)
			{
				case CommandId2.Picture:
					return 75;
				case CommandId2.Command3:
				case CommandId2.h:
					return 201;
				case CommandId2.u:
				case CommandId2.e:
					return 202;
				default:
					return 1;
			}
		}
	}

	/// <summary>Takes the OBJ record of the shape's client data.</summary>
	internal virtual void ImportOptions(ObjectBuilder builder, ControlSite site)
	{
		this.objectRecord = builder.a();
		if (this.objectRecord != null && this.objectRecord.Items().Count > 0)
		{
			LineFormat common = this.objectRecord.Items()[0] as LineFormat;
			if (common != null)
			{
				this.objectId = common.i();
			}
		}
	}

	/// <summary>The text of the shape; null for the kinds without text.</summary>
	internal virtual RichTextDocument GetTextArea()
	{
		return null;
	}

	/// <summary>Takes a record of the shape container that the shape kind reads (the text of a text box).</summary>
	internal virtual void WriteTo(Record record, ControlSite site)
	{
	}

	/// <summary>The property table to write.</summary>
	internal virtual AttributeList BuildPropertyBag()
	{
		AttributeList list = (AttributeList)Valrozo.Documents.Xls.ElementFactory.a(CommandId.Opt);
		list.i(3);
		this.WriteProperties(list);
		return list;
	}

	/// <summary>Writes the properties of the kind.</summary>
	internal virtual void WriteProperties(AttributeList properties)
	{
	}

	/// <summary>The property table of the shape: built again when the properties changed.</summary>
	internal virtual AttributeList GetAttributes(Record record)
	{
		if (this.propertiesChanged || this.y == null)
		{
			this.y = this.BuildPropertyBag();
			this.f(this.y);
			this.h(this.y);
			this.g(this.y);
			this.a(this.y, AttributeKeys.a, this.fa());
		}
		return this.y;
	}

	/// <summary>Adds the shape container of the shape to the group.</summary>
	internal virtual void BuildContent(RenderContext context)
	{
		if (this.rawRecord != null)
		{
			context.a(this.rawRecord);
			return;
		}
		FrameElement frame = (FrameElement)Valrozo.Documents.Xls.ElementFactory.a(CommandId.aa);
		frame.a((Record)this.shapeRecord);
		AttributeList properties = this.GetAttributes(frame);
		if (properties.b().Length > 0)
		{
			frame.a((Record)properties);
		}
		frame.a((Record)this.ei());
		ObjectBuilder builder = (ObjectBuilder)Valrozo.Documents.Xls.ElementFactory.a(CommandId.i);
		builder.b(this.BuildObjectRecord());
		frame.a((Record)builder);
		context.a((Record)frame);
	}

	private ElementList2 BuildObjectRecord()
	{
		ushort id = this.fm() > 0u ? (ushort)this.fm() : (ushort)this.fj().dn();
		if (this.objectRecord != null)
		{
			LineFormat common = this.objectRecord.Items()[0] as LineFormat;
			if (common != null)
			{
				common.a(id);
			}
			return this.objectRecord;
		}
		ElementList2 list = (ElementList2)RecordFactory2.Create(RecordKind2.ds);
		LineFormat format = new LineFormat();
		format.a(this.GetObjectType());
		format.a(id);
		format.c(true);
		format.e(true);
		format.b(true);
		list.Add(format);
		list.Add(new StatusBlock());
		return list;
	}

	private ItemType GetObjectType()
	{
		switch (this.command)
		{
			case CommandId2.Picture:
				return ItemType.Picture;
			case CommandId2.Command3:
				return ItemType.Chart;
			case CommandId2.u:
				return ItemType.TextBox;
			case CommandId2.e:
				return ItemType.Comment;
			default:
				return ItemType.Picture;
		}
	}

	/// <summary>Copies the shape into another drawing.</summary>
	public virtual IDeepCopyable Copy(object parent, Hashtable map, IDictionary context, bool deep)
	{
		ChartLayoutCore copy = (ChartLayoutCore)this.MemberwiseClone();
		((ProxyWrapper)copy).SetTarget(parent);
		copy.containingDrawing = parent as ContainerNode;
		copy.shapeRecord = this.shapeRecord == null ? null : (BitFlagRecord)this.shapeRecord.Clone();
		copy.y = this.y == null ? null : (AttributeList)this.y.Clone();
		copy.anchor = (LayoutRecord)this.anchor.Clone();
		copy.objectRecord = this.objectRecord == null ? null : (ElementList2)this.objectRecord.Clone();
		copy.rawRecord = this.rawRecord == null ? null : (Record)this.rawRecord.Clone();
		copy.fill = this.fill == null ? null : this.fill.Duplicate(copy);
		copy.line = this.line == null ? null : this.line.CopyWith(copy);
		return copy;
	}

	public virtual bool TryTranslateBounds(Rectangle source, Rectangle target, out Rectangle result)
	{
		result = Rectangle.Empty;
		int column = this.anchor.FirstIndex() + 1;
		int row = this.anchor.OffsetX() + 1;
		if (column < source.Left || column > source.Right || row < source.Top || row > source.Bottom)
		{
			return false;
		}
		result = new Rectangle(column - source.Left + target.Left, row - source.Top + target.Top, this.anchor.RangeStart() - this.anchor.FirstIndex(), this.anchor.SizeX() - this.anchor.OffsetX());
		return true;
	}

	/// <summary>Places a copy of the shape at the cell <paramref name="area"/> (1-based column X, row Y) of a sheet.</summary>
	public virtual ChartLayoutCore PasteAt(Worksheet worksheet, Rectangle area, bool isCut)
	{
		ContainerNode shapes = worksheet.GetShapes();
		ChartLayoutCore copy = (ChartLayoutCore)this.Copy(shapes, null, null, isCut);
		copy.p(0u);
		LayoutRecord target = copy.ei();
		int columns = target.RangeStart() - target.FirstIndex();
		int rows = target.SizeX() - target.OffsetX();
		target.FirstIndex(area.X - 1);
		target.RangeStart(area.X - 1 + columns);
		target.OffsetX(area.Y - 1);
		target.SizeX(area.Y - 1 + rows);
		copy.RecalculateBounds();
		shapes.AddChild(copy);
		if (isCut && this.containingDrawing != null)
		{
			this.containingDrawing.RemoveChild(this);
		}
		return copy;
	}

	/// <summary>Rows or columns were inserted (positive <paramref name="count"/>) or deleted at the 1-based <paramref name="index"/>.</summary>
	internal virtual void UpdateBounds(bool isRow, int index, int count)
	{
		if (index == 0)
		{
			return;
		}
		int first = index - 1;
		if (isRow)
		{
			this.anchor.OffsetX(Shift(this.anchor.OffsetX(), first, count));
			this.anchor.SizeX(Shift(this.anchor.SizeX(), first, count));
		}
		else
		{
			this.anchor.FirstIndex(Shift(this.anchor.FirstIndex(), first, count));
			this.anchor.RangeStart(Shift(this.anchor.RangeStart(), first, count));
		}
		this.RecalculateBounds();
		this.RefreshLayout();
	}

	private static int Shift(int value, int first, int count)
	{
		if (value < first)
		{
			return value;
		}
		return Math.Max(first, value + count);
	}

	internal virtual void RegisterAsListener()
	{
	}

	public virtual void UnregisterAsListener()
	{
	}

	#endregion

	#region Records for writing

	/// <summary>Readies the shape record before the drawing is written: a new shape gets one, and its id follows the group's.</summary>
	internal void ev()
	{
		if (this.shapeRecord == null)
		{
			this.InitializeAppearance();
		}
		if (this.containingDrawing != null)
		{
			int first = this.containingDrawing.GetStyleId() != 0 ? this.containingDrawing.GetStyleId() : this.containingDrawing.GetSectionIndex() << 10;
			this.shapeRecord.SetVersion(first + 1 + this.containingDrawing.IndexOf(this));
		}
	}

	/// <summary>Adds the shape's records to the group.</summary>
	internal void c(RenderContext context)
	{
		this.BuildContent(context);
	}

	/// <summary>The number of shape records the shape writes.</summary>
	internal int ex()
	{
		return 1;
	}

	internal AttributeList a(Record record)
	{
		return this.GetAttributes(record);
	}

	/// <summary>Writes the fill properties.</summary>
	internal AttributeList f(AttributeList list)
	{
		this.GetFill().ApplyStyle(list);
		return list;
	}

	/// <summary>Writes the line properties.</summary>
	internal void h(AttributeList list)
	{
		this.ek().WriteTo(list);
	}

	/// <summary>Writes the name of the shape.</summary>
	internal void g(AttributeList list)
	{
		this.a(list, (AttributeKeys)896, this.name);
	}

	internal void a(AttributeList list, AttributeKeys key, int value)
	{
		ChartLayoutCore.a((IBinaryWriter)list, key, value);
	}

	internal void b(AttributeList list, AttributeKeys key, uint value)
	{
		ChartLayoutCore.a((IBinaryWriter)list, key, (int)value);
	}

	/// <summary>Writes a text property (UTF-16, ended by a null character); an empty text removes it.</summary>
	internal void a(AttributeList list, AttributeKeys key, string value)
	{
		if (value == null || value.Length == 0)
		{
			list.a((int)key);
			return;
		}
		ChartLayoutCore.a((IBinaryWriter)list, key, 0, Encoding.Unicode.GetBytes(value + "\0"), true);
	}

	internal static void a(IBinaryWriter writer, AttributeKeys key, int value)
	{
		AttributeList.RecordReader entry = new AttributeList.RecordReader();
		entry.SetKey(key);
		entry.SetValue((uint)value);
		writer.Write(entry);
	}

	/// <summary>Writes a 4-byte value given as its bytes.</summary>
	internal static void a(IBinaryWriter writer, AttributeKeys key, byte[] value)
	{
		ChartLayoutCore.a(writer, key, BitConverter.ToInt32(value, 0));
	}

	/// <summary>Writes a property with complex data (its value becomes the data length) or with a blip id.</summary>
	internal static void a(IBinaryWriter writer, AttributeKeys key, int value, byte[] data, bool complex)
	{
		AttributeList.RecordReader entry = new AttributeList.RecordReader();
		entry.SetKey(key);
		entry.SetValue((uint)value);
		entry.SetComplex(complex);
		if (complex)
		{
			entry.SetData(data);
		}
		writer.Write(entry);
	}

	#endregion

	#region Parts

	/// <summary>The fill.</summary>
	internal PatternFill GetFill()
	{
		if (this.fill == null)
		{
			this.fill = new PatternFill(this.Owner(), this);
		}
		return this.fill;
	}

	internal FillCore d1()
	{
		return this.GetFill();
	}

	FillCore IDeepCopyable.GetFill()
	{
		return this.d1();
	}

	/// <summary>The line.</summary>
	internal ShapeFormat ek()
	{
		if (this.line == null)
		{
			this.line = new ShapeFormat(this.Owner(), this);
		}
		return this.line;
	}

	internal ShapeFormat GetLine()
	{
		return this.ek();
	}

	public ShapeFormat GetShapeFormat()
	{
		return this.ek();
	}

	/// <summary>The cell anchor.</summary>
	internal LayoutRecord ei()
	{
		return this.anchor;
	}

	internal LayoutRecord GetLayoutRecord()
	{
		return this.ei();
	}

	/// <summary>The shape record.</summary>
	internal BitFlagRecord ea()
	{
		return this.shapeRecord;
	}

	internal BitFlagRecord GetContent()
	{
		return this.shapeRecord;
	}

	/// <summary>The OBJ record read with the shape.</summary>
	internal ElementList2 fk()
	{
		return this.objectRecord;
	}

	/// <summary>The object id (OBJ); 0 until one is read or set.</summary>
	internal uint fm()
	{
		return this.objectId;
	}

	internal void p(uint value)
	{
		this.objectId = value;
	}

	/// <summary>Marks the properties changed (see <see cref="bqp"/>).</summary>
	internal void p(bool value)
	{
		this.propertiesChanged = value;
	}

	/// <summary>The drawing.</summary>
	internal ContainerNode e4()
	{
		return this.containingDrawing;
	}

	/// <summary>The sheet.</summary>
	internal SheetBase e9()
	{
		return this.containingDrawing != null ? this.containingDrawing.GetDocument() : this.GetAs(typeof(SheetBase)) as SheetBase;
	}

	internal SheetBase GetParentSheet()
	{
		return this.e9();
	}

	internal SheetBase GetSheet()
	{
		return this.e9();
	}

	internal SheetBase Sheet()
	{
		return this.e9();
	}

	/// <summary>The workbook.</summary>
	internal Document2 fj()
	{
		return (Document2)this.GetAs(typeof(Document2));
	}

	internal Document2 Workbook()
	{
		return this.fj();
	}

	#endregion

	#region Name, kind, flags

	internal string d()
	{
		return this.name;
	}

	internal void e(string value)
	{
		this.name = value;
		this.propertiesChanged = true;
	}

	public string GetName()
	{
		return this.d();
	}

	public void SetName(string value)
	{
		this.e(value);
	}

	/// <summary>The alternative text.</summary>
	internal string fa()
	{
		return this.alternativeText;
	}

	internal void i(string value)
	{
		this.alternativeText = value;
		this.propertiesChanged = true;
	}

	/// <summary>The kind of shape.</summary>
	internal CommandId2 d4()
	{
		return this.command;
	}

	public CommandId2 GetCommand()
	{
		return this.d4();
	}

	internal void a(CommandId2 value)
	{
		this.command = value;
	}

	internal void SetCommand(CommandId2 value)
	{
		this.a(value);
	}

	internal void Apply(CommandId2 value)
	{
		this.a(value);
	}

	internal bool fi()
	{
		return this.visible;
	}

	internal void q(bool value)
	{
		this.visible = value;
		this.propertiesChanged = true;
	}

	public void SetVisible(bool value)
	{
		this.q(value);
	}

	bool IDeepCopyable.GetOwnerProxy()
	{
		return this.fi();
	}

	public void SetLocked(bool value)
	{
		this.locked = value;
		this.propertiesChanged = true;
	}

	bool IDeepCopyable.GetTargetProxy()
	{
		return this.locked;
	}

	public bool GetEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	/// <summary>Whether the shape moves with the cells under it.</summary>
	internal bool ef()
	{
		return this.moveWithCells;
	}

	internal void r(bool value)
	{
		this.moveWithCells = value;
		this.UpdateAnchorFlags();
	}

	internal void SetPrimary(bool value)
	{
		this.r(value);
	}

	/// <summary>Whether the shape is sized with the cells under it.</summary>
	internal bool ff()
	{
		return this.sizeWithCells;
	}

	internal void l(bool value)
	{
		this.sizeWithCells = value;
		this.UpdateAnchorFlags();
	}

	internal void SetSecondary(bool value)
	{
		this.l(value);
	}

	/// <summary>fMove and fSize of the anchor: set when the shape does not move or size with the cells.</summary>
	private void UpdateAnchorFlags()
	{
		int flags = this.anchor.Flags() & ~3;
		if (!this.sizeWithCells)
		{
			flags |= 2;
			if (!this.moveWithCells)
			{
				flags |= 1;
			}
		}
		this.anchor.Flags((ushort)flags);
	}

	internal bool IsLoaded()
	{
		return this.loaded;
	}

	internal void SetLoaded(bool value)
	{
		this.loaded = value;
	}

	internal int GetIndex()
	{
		return this.index;
	}

	internal void SetIndex(int value)
	{
		this.index = value;
	}

	/// <summary>The position of the shape in its drawing.</summary>
	public int GetZOrder()
	{
		return this.containingDrawing == null ? 0 : this.containingDrawing.IndexOf(this);
	}

	internal int ew()
	{
		return this.GetZOrder();
	}

	/// <summary>The markup of a shape read from an XML part and kept as it is.</summary>
	internal Stream GetDataStream()
	{
		return this.dataStream;
	}

	internal void SetDataStream(Stream value)
	{
		this.dataStream = value;
	}

	internal void SetSource(Stream value)
	{
		this.dataStream = value;
	}

	internal Stream ey()
	{
		return this.content != null ? this.content : this.dataStream;
	}

	internal void SetContent(MemoryStream value)
	{
		this.content = value;
	}

	public string GetText()
	{
		return this.fa();
	}

	public void SetText(string value)
	{
		this.i(value);
	}

	#endregion

	#region Position and size

	internal int e0()
	{
		return this.left;
	}

	internal void n(int value)
	{
		this.left = value;
		this.UpdateColumns();
	}

	internal int ep()
	{
		return this.top;
	}

	internal void h(int value)
	{
		this.top = value;
		this.UpdateRows();
	}

	internal int d8()
	{
		return this.width;
	}

	internal void t(int value)
	{
		this.width = value;
		this.UpdateColumns();
	}

	internal int es()
	{
		return this.height;
	}

	internal void g(int value)
	{
		this.height = value;
		this.UpdateRows();
	}

	public int GetLeft()
	{
		return this.e0();
	}

	public void SetLeft(int value)
	{
		this.n(value);
	}

	public int GetTop()
	{
		return this.ep();
	}

	public void SetTop(int value)
	{
		this.h(value);
	}

	public int GetWidth()
	{
		return this.d8();
	}

	public void SetWidth(int value)
	{
		this.t(value);
	}

	public int GetHeight()
	{
		return this.es();
	}

	public void SetHeight(int value)
	{
		this.g(value);
	}

	public void MoveTo(int x, int y)
	{
		this.left = x;
		this.top = y;
		this.UpdateColumns();
		this.UpdateRows();
	}

	/// <summary>Back to the top left cell, keeping the size.</summary>
	public void Reset()
	{
		this.MoveTo(0, 0);
	}

	internal void ResetPosition()
	{
		this.Reset();
	}

	/// <summary>The left column of the anchor (0-based) and its offset.</summary>
	internal int GetFromColumn() { return this.anchor.FirstIndex(); }
	internal int GetFromColumnOffset() { return this.anchor.SecondIndex(); }
	/// <summary>The top row of the anchor and its offset.</summary>
	internal int GetFromRow() { return this.anchor.OffsetX(); }
	internal int GetFromRowOffset() { return this.anchor.OffsetY(); }
	/// <summary>The right column of the anchor and its offset.</summary>
	internal int GetToColumn() { return this.anchor.RangeStart(); }
	internal int GetToColumnOffset() { return this.anchor.RangeEnd(); }
	/// <summary>The bottom row of the anchor and its offset.</summary>
	internal int GetToRow() { return this.anchor.SizeX(); }
	internal int GetToRowOffset() { return this.anchor.SizeY(); }

	internal int GetLeftColumn() { return this.GetFromColumn(); }
	internal int GetLeftOffset() { return this.GetFromColumnOffset(); }
	internal int GetTopRow() { return this.GetFromRow(); }
	internal int GetTopOffset() { return this.GetFromRowOffset(); }
	internal int GetRightColumn() { return this.GetToColumn(); }
	internal int GetRightOffset() { return this.GetToColumnOffset(); }
	internal int GetBottomRow() { return this.GetToRow(); }
	internal int GetBottomOffset() { return this.GetToRowOffset(); }

	/// <summary>The anchor cells, 1-based.</summary>
	public int Left { get { return this.anchor.FirstIndex() + 1; } }
	public int Top { get { return this.anchor.OffsetX() + 1; } }
	public int Right { get { return this.anchor.RangeStart() + 1; } }
	public int Bottom { get { return this.anchor.SizeX() + 1; } }

	internal void j(int value)
	{
		this.anchor.FirstIndex(value);
		this.eg();
		this.UpdateColumns();
	}

	internal void r(int value)
	{
		this.anchor.OffsetX(value);
		this.eg();
		this.UpdateRows();
	}

	internal void m(int value)
	{
		this.anchor.RangeStart(value);
		this.e8();
	}

	internal void s(int value)
	{
		this.anchor.SizeX(value);
		this.fh();
	}

	/// <summary>The position from the anchor.</summary>
	internal void eg()
	{
		this.eh();
		this.ez();
	}

	internal void eh()
	{
		this.left = this.ColumnPosition(this.anchor.FirstIndex(), this.anchor.SecondIndex());
	}

	internal void ez()
	{
		this.top = this.RowPosition(this.anchor.OffsetX(), this.anchor.OffsetY());
	}

	/// <summary>The width from the anchor.</summary>
	internal void e8()
	{
		this.width = Math.Max(0, this.ColumnPosition(this.anchor.RangeStart(), this.anchor.RangeEnd()) - this.ColumnPosition(this.anchor.FirstIndex(), this.anchor.SecondIndex()));
	}

	/// <summary>The height from the anchor.</summary>
	internal void fh()
	{
		this.height = Math.Max(0, this.RowPosition(this.anchor.SizeX(), this.anchor.SizeY()) - this.RowPosition(this.anchor.OffsetX(), this.anchor.OffsetY()));
	}

	internal void RecalculateBounds()
	{
		this.eg();
	}

	internal void RefreshLayout()
	{
		this.e8();
		this.fh();
	}

	private void UpdateColumns()
	{
		int column;
		int offset;
		this.ToColumn(this.left, out column, out offset);
		this.anchor.FirstIndex(column);
		this.anchor.SecondIndex(offset);
		this.ToColumn(this.left + this.width, out column, out offset);
		this.anchor.RangeStart(column);
		this.anchor.RangeEnd(offset);
		this.propertiesChanged = true;
	}

	private void UpdateRows()
	{
		int row;
		int offset;
		this.ToRow(this.top, out row, out offset);
		this.anchor.OffsetX(row);
		this.anchor.OffsetY(offset);
		this.ToRow(this.top + this.height, out row, out offset);
		this.anchor.SizeX(row);
		this.anchor.SizeY(offset);
		this.propertiesChanged = true;
	}

	/// <summary>The width in pixels of a 1-based column of the sheet.</summary>
	private int ColumnPixels(int column)
	{
		Worksheet sheet = this.e9() as Worksheet;
		return sheet == null ? DefaultColumnPixels : sheet.GetRowIndex(column);
	}

	/// <summary>The height in pixels of a 1-based row of the sheet.</summary>
	private int RowPixels(int row)
	{
		Worksheet sheet = this.e9() as Worksheet;
		return sheet == null ? DefaultRowPixels : sheet.GetRowHeightInPixels(row);
	}

	/// <summary>Converts an offset in pixels inside a 1-based column (or row) to anchor units, and back with <see cref="i(int, int, bool)"/>.</summary>
	internal int ComputeOffset(int index, int pixels, bool column)
	{
		int size = column ? this.ColumnPixels(index) : this.RowPixels(index);
		if (size <= 0)
		{
			return 0;
		}
		return Math.Min(column ? ColumnUnits : RowUnits, pixels * (column ? ColumnUnits : RowUnits) / size);
	}

	internal int i(int index, int units, bool column)
	{
		int size = column ? this.ColumnPixels(index) : this.RowPixels(index);
		return units * size / (column ? ColumnUnits : RowUnits);
	}

	private int ColumnPosition(int column, int units)
	{
		int position = 0;
		for (int c = 1; c <= column; c++)
		{
			position += this.ColumnPixels(c);
		}
		return position + this.i(column + 1, units, true);
	}

	private int RowPosition(int row, int units)
	{
		int position = 0;
		for (int r = 1; r <= row; r++)
		{
			position += this.RowPixels(r);
		}
		return position + this.i(row + 1, units, false);
	}

	private void ToColumn(int pixels, out int column, out int units)
	{
		column = 0;
		int size = this.ColumnPixels(1);
		while (pixels >= size && size > 0 && column < 255)
		{
			pixels -= size;
			column++;
			size = this.ColumnPixels(column + 1);
		}
		units = this.ComputeOffset(column + 1, pixels, true);
	}

	private void ToRow(int pixels, out int row, out int units)
	{
		row = 0;
		int size = this.RowPixels(1);
		while (pixels >= size && size > 0 && row < 65535)
		{
			pixels -= size;
			row++;
			size = this.RowPixels(row + 1);
		}
		units = this.ComputeOffset(row + 1, pixels, false);
	}

	internal bool HitTest(int x, int y, bool exact, int tolerance)
	{
		int margin = exact ? 0 : tolerance;
		return x >= this.left - margin && x <= this.left + this.width + margin && y >= this.top - margin && y <= this.top + this.height + margin;
	}

	/// <summary>Cells of the sheet moved by (<paramref name="column"/>, <paramref name="row"/>): a shape anchored in <paramref name="bounds"/> follows.</summary>
	internal void Paint(int column, int row, Rectangle bounds, int flags, Rectangle clip)
	{
		int first = this.anchor.FirstIndex() + 1;
		int top = this.anchor.OffsetX() + 1;
		if (!this.moveWithCells || first < bounds.Left || first > bounds.Right || top < bounds.Top || top > bounds.Bottom)
		{
			return;
		}
		this.anchor.FirstIndex(this.anchor.FirstIndex() + column);
		this.anchor.RangeStart(this.anchor.RangeStart() + column);
		this.anchor.OffsetX(this.anchor.OffsetX() + row);
		this.anchor.SizeX(this.anchor.SizeX() + row);
		this.RecalculateBounds();
	}

	internal void OnInserted(int index, int count, bool isRow)
	{
		this.UpdateBounds(isRow, index, count);
	}

	internal void OnRemoved(int index, int count, bool isRow)
	{
		this.UpdateBounds(isRow, index, -count);
	}

	#endregion

	#region Copies and removal

	internal IDeepCopyable a(ContainerNode container, Hashtable map, IDictionary context, bool deep)
	{
		return this.Copy(container, map, context, deep);
	}

	internal IDeepCopyable a(object parent, Hashtable map, IDictionary context, bool deep)
	{
		return this.Copy(parent, map, context, deep);
	}

	internal object a(ContainerNode container)
	{
		return this.Copy(container, null, null, true);
	}

	/// <summary>Takes the anchor, position and size of another shape.</summary>
	internal void a(ChartLayoutCore other, Hashtable map, IDictionary context)
	{
		this.anchor = (LayoutRecord)other.anchor.Clone();
		this.left = other.left;
		this.top = other.top;
		this.width = other.width;
		this.height = other.height;
		this.moveWithCells = other.moveWithCells;
		this.sizeWithCells = other.sizeWithCells;
	}

	/// <summary>Takes the fill and line of another shape.</summary>
	internal void a(ChartLayoutCore other, IDictionary context)
	{
		this.fill = other.fill == null ? null : other.fill.Duplicate(this);
		this.line = other.line == null ? null : other.line.CopyWith(this);
		this.propertiesChanged = true;
	}

	/// <summary>The drawing the shape is in changed (a copied sheet): the parts follow it.</summary>
	internal void RefreshOwner()
	{
		this.containingDrawing = this.GetTargetProxy() as ContainerNode;
		if (this.fill != null)
		{
			this.fill = this.fill.Duplicate(this);
		}
		if (this.line != null)
		{
			this.line = this.line.CopyWith(this);
		}
	}

	/// <summary>Removes the shape from its drawing.</summary>
	internal void fe()
	{
		this.UnregisterAsListener();
		if (this.containingDrawing != null)
		{
			this.containingDrawing.RemoveChild(this);
		}
	}

	#endregion
}

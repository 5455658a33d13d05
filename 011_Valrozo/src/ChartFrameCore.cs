using System;
using System.Collections;
using System.IO;

/// <summary>
/// The frame of a chart element [MS-XLS 2.4.112 Frame and the FRAME block]: its border type (plain or shadowed) and size flags,
/// its line (LINEFORMAT), its area (AREAFORMAT) and its fill (GELFRAME). The records it does not model (GELFRAME, SHAPEPROPS and
/// the layout records) are kept and written back in their order.
/// </summary>
/// <remarks>
/// <c>IsEnabled()</c> and <c>b(bool)</c> read and set the shadow (frame type 4); as an <see cref="IRowSource"/> the frame always
/// has an area and a line.
/// </remarks>
internal partial class ChartFrameCore : ProxyWrapper, IRowSource, IValueConverter
{
	private Stream layout;

	private const int FrameId = 0x1032;
	private const int GelFrameId = 0x1066;

	private byte[] frame;
	private StyleDescriptor line;
	private EventSink area;
	private PatternFill fill;
	private ArrayList kept = new ArrayList();

	public ChartFrameCore(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.frame = new byte[4];
		ChartRecords.U16(this.frame, 2, 3);
		this.line = new StyleDescriptor(owner, this);
		this.area = new EventSink(owner, this);
	}

	public ChartFrameCore(OwnerContext owner, object parent, IList records, ref int index) : this(owner, parent)
	{
		this.Read(records, ref index);
	}

	/// <summary>Reads the FRAME block at index; index ends on its END.</summary>
	public void Read(IList records, ref int index)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		RecordBase2 record = (RecordBase2)records[index];
		record.b(RecordKind2.Code4146);
		this.frame = ChartRecords.Payload(record, 4);
		this.kept.Clear();
		index++;
		if (index >= records.Count || ChartRecords.KindOf(records[index]) != ChartRecords.Begin)
		{
			index--;
			return;
		}
		index++;
		while (index < records.Count)
		{
			record = (RecordBase2)records[index];
			int id = (int)record.ek();
			if (id == ChartRecords.End)
				return;
			if (id == ChartRecords.Begin)
			{
				int start = index;
				ChartRecords.SkipBlock(records, ref index);
				for (int i = start; i <= index && i < records.Count; i++)
					this.kept.Add(records[i]);
			}
			else if (id == 0x1007)
				this.line = new StyleDescriptor(Owner(), this, (ExtendedRecord)record);
			else if (id == 0x100A)
				this.area = new EventSink(Owner(), this, (Valrozo.Documents.Xls.Internal.Records.StyleRecord)record);
			else
				this.kept.Add(record);
			index++;
		}
	}

	public void Write(IList records)
	{
		this.a(records);
	}

	/// <summary>Writes the FRAME block.</summary>
	public void a(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(ChartRecords.WithPayload(FrameId, (byte[])this.frame.Clone()));
		ChartRecords.AddBegin(records);
		if (this.line != null)
			this.line.SaveToList(records);
		if (this.area != null)
			this.area.a(records);
		ChartRecords.AddClones(records, this.kept);
		ChartRecords.AddEnd(records);
	}

	public ChartFrameCore Duplicate(object parent)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");
		ChartFrameCore copy = (ChartFrameCore)MemberwiseClone();
		copy.SetTarget(parent);
		copy.frame = (byte[])this.frame.Clone();
		copy.line = this.line == null ? null : this.line.Duplicate(copy);
		copy.area = this.area == null ? null : this.area.Duplicate(copy);
		copy.fill = this.fill == null ? null : this.fill.Duplicate(copy);
		copy.kept = ChartRecords.CloneList(this.kept);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.Duplicate(value);
	}

	/// <summary>The border type: 0 plain, 4 shadowed.</summary>
	public RectangleStyleCode aj()
	{
		return (RectangleStyleCode)ChartRecords.U16(this.frame, 0);
	}

	public void a(RectangleStyleCode value)
	{
		ChartRecords.U16(this.frame, 0, (int)value);
	}

	/// <summary>Whether the frame is shadowed.</summary>
	public bool IsEnabled()
	{
		return this.aj() == RectangleStyleCode.Code4;
	}

	/// <summary>Sets whether the frame is shadowed.</summary>
	public void b(bool shadowed)
	{
		this.a(shadowed ? RectangleStyleCode.Code4 : RectangleStyleCode.Code0);
	}

	/// <summary>Whether the size and the position of the element are automatic.</summary>
	public bool IsAutoSize()
	{
		return ChartRecords.Bit(this.frame, 2, 0);
	}

	public void SetAutoSize(bool value)
	{
		ChartRecords.Bit(this.frame, 2, 0, value);
	}

	public bool IsAutoPosition()
	{
		return ChartRecords.Bit(this.frame, 2, 1);
	}

	public void SetAutoPosition(bool value)
	{
		ChartRecords.Bit(this.frame, 2, 1, value);
	}

	/// <summary>The line of the frame.</summary>
	public StyleDescriptor ai()
	{
		if (this.line == null)
			this.line = new StyleDescriptor(Owner(), this);
		return this.line;
	}

	public StyleDescriptor GetFirstSource()
	{
		return this.ai();
	}

	/// <summary>The area of the frame.</summary>
	public EventSink c()
	{
		if (this.area == null)
			this.area = new EventSink(Owner(), this);
		return this.area;
	}

	public EventSink GetSecondSource()
	{
		return this.c();
	}

	/// <summary>The fill effects of the frame.</summary>
	public FillCore a()
	{
		if (this.fill == null)
			this.fill = new PatternFill(Owner(), this);
		return this.fill;
	}

	public FillCore GetFillSource()
	{
		return this.a();
	}

	/// <summary>Whether the frame has fill effects (a GELFRAME record).</summary>
	public bool HasFillEffects()
	{
		foreach (object record in this.kept)
			if (ChartRecords.KindOf(record) == GelFrameId)
				return true;
		return this.fill != null;
	}

	/// <summary>The layout element of an XML chart part, kept as read.</summary>
	public Stream GetStream()
	{
		return this.layout;
	}

	public void a(Stream value)
	{
		this.layout = value;
	}

	FillCore IRowSource.Fill()
	{
		return this.a();
	}

	bool IRowSource.IsEnabled()
	{
		return true;
	}

	bool IRowSource.IsVisible()
	{
		return true;
	}

	EventSink IRowSource.Events()
	{
		return this.c();
	}

	StyleDescriptor IRowSource.Style()
	{
		return this.ai();
	}
}

using System;
using System.Collections;

/// <summary>
/// The up bars or the down bars of a line chart group [MS-XLS 2.4.91 DropBar and the DROPBAR block]: their gap width (DROPBAR),
/// their border (LINEFORMAT) and their area (AREAFORMAT). The records of the block the bars do not model (GELFRAME, SHAPEPROPS)
/// are kept and written back after them.
/// </summary>
internal class ContentNode : ProxyWrapper, IRowSource, IValueConverter
{
	private const int DropBarId = 0x103D;
	private const int LineFormatId = 0x1007;
	private const int AreaFormatId = 0x100A;

	private int gapWidth = 150;
	private StyleDescriptor line;
	private EventSink area;
	private PatternFill fill;
	private ArrayList kept = new ArrayList();

	public ContentNode(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.line = new StyleDescriptor(owner, this);
		this.area = new EventSink(owner, this);
	}

	/// <summary>Reads the DROPBAR block at index; index ends on its END.</summary>
	public ContentNode(OwnerContext owner, object parent, IList records, ref int index) : this(owner, parent)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		this.gapWidth = ChartRecords.U16(ChartRecords.Payload((RecordBase2)records[index], 2), 0);
		if (index + 1 >= records.Count || ChartRecords.KindOf(records[index + 1]) != ChartRecords.Begin)
			return;
		index += 2;
		for (; index < records.Count; index++)
		{
			RecordBase2 item = (RecordBase2)records[index];
			int id = (int)item.ek();
			if (id == ChartRecords.End)
				return;
			if (id == ChartRecords.Begin)
			{
				int start = index;
				ChartRecords.SkipBlock(records, ref index);
				for (int i = start; i <= index && i < records.Count; i++)
					this.kept.Add(records[i]);
			}
			else if (id == LineFormatId)
				this.line = new StyleDescriptor(owner, this, (ExtendedRecord)item);
			else if (id == AreaFormatId)
				this.area = new EventSink(owner, this, (Valrozo.Documents.Xls.Internal.Records.StyleRecord)item);
			else
				this.kept.Add(item);
		}
	}

	/// <summary>Writes the DROPBAR block.</summary>
	public void Write(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		byte[] data = new byte[2];
		ChartRecords.U16(data, 0, this.gapWidth);
		records.Add(ChartRecords.Build(DropBarId, data));
		ChartRecords.AddBegin(records);
		this.line.SaveToList(records);
		this.area.a(records);
		ChartRecords.AddClones(records, this.kept);
		ChartRecords.AddEnd(records);
	}

	public ContentNode Duplicate(object parent)
	{
		ContentNode copy = (ContentNode)MemberwiseClone();
		copy.SetTarget(parent);
		copy.line = this.line.Duplicate(copy);
		copy.area = this.area.Duplicate(copy);
		copy.fill = this.fill == null ? null : this.fill.Duplicate(copy);
		copy.kept = ChartRecords.CloneList(this.kept);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.Duplicate(value);
	}

	/// <summary>The gap between the bars, in percent of a bar's width.</summary>
	public int GetGapWidth()
	{
		return this.gapWidth;
	}

	public void SetGapWidth(int value)
	{
		this.gapWidth = value;
	}

	public StyleDescriptor GetFirstSource()
	{
		return this.line;
	}

	public EventSink GetSecondSource()
	{
		return this.area;
	}

	public FillCore GetFillSource()
	{
		if (this.fill == null)
			this.fill = new PatternFill(Owner(), this);
		return this.fill;
	}

	FillCore IRowSource.Fill()
	{
		return this.GetFillSource();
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
		return this.area;
	}

	StyleDescriptor IRowSource.Style()
	{
		return this.line;
	}
}

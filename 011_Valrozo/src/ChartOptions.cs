using System;
using System.Collections;

/// <summary>
/// A text of a chart [MS-XLS 2.4.324 Text and the ATTACHEDLABEL block]: a chart or axis title, or the data labels of a series or
/// point. It keeps the TEXT record (alignment, background mode, colour, the data label flags and position, rotation), the font
/// (FONTX), the text itself (AI + SERIESTEXT), the frame (FRAME block), the link to what the text labels (OBJECTLINK) and the
/// extended data label contents (DATALABEXTCONTENTS: series name shown, separator). Other records of the block are kept and written
/// back around them.
/// </summary>
internal class ChartOptions : ChartFontHost, IDocumentNode, DataLabelsRecord, IValueConverter
{
	private const int TextId = 0x1025;
	private const int FontId = 0x1026;
	private const int LinkId = 0x1027;
	private const int ReferenceId = 0x1051;
	private const int SeriesTextId = 0x100D;
	private const int FrameId = 0x1032;
	private const int ExtContentsId = 0x086B;

	private FlagsRecord2 record;
	private int fontIndex = -1;
	private bool ownsFont;
	private DataBlock reference;
	private string text;
	private ChartFrameCore frame;
	private ObjectLinkRef link;
	private bool hasExtContents;
	private bool showSeriesName;
	private string separator;
	private ArrayList head = new ArrayList();
	private ArrayList tail = new ArrayList();
	private ColorValue color;

	public ChartOptions(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.record = (FlagsRecord2)RecordFactory2.Create(TextId);
		this.record.Kind(ItemKind.Kind2);
		this.record.Mode(AlignMode.Mode2);
		this.record.Priority(BackgroundModeCode.Code1);
		this.record.Category((Alignment2)77);
		this.record.IsEnabled(true);
		this.record.IsVisible(true);
		this.BindColor();
	}

	public ChartOptions(OwnerContext owner, object parent, Encoding2 kind) : this(owner, parent)
	{
		this.link = new ObjectLinkRef(kind);
	}

	public ChartOptions(OwnerContext owner, object parent, IList records, ref int index) : base(owner, parent)
	{
		index = this.a(records, index) - 1;
	}

	private void BindColor()
	{
		this.color = new ColorValue(this.record.Category());
		this.color.changedCallback = new ColorValue.ChangedCallback(this.SyncColor);
	}

	private void SyncColor()
	{
		Document2 document = this.FontDocument();
		if (document == null)
			return;
		this.record.Category(this.color.ResolveIndex(document));
		this.record.IsEnabled(false);
	}

	#region Reading and writing

	/// <summary>Reads the TEXT block at index and returns the index after its END.</summary>
	public int a(IList records, int index)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		RecordBase2 first = (RecordBase2)records[index];
		first.b(RecordKind2.bs);
		this.record = (FlagsRecord2)first;
		this.BindColor();
		this.head.Clear();
		this.tail.Clear();
		index++;
		if (index >= records.Count || ChartRecords.KindOf(records[index]) != ChartRecords.Begin)
			return index;
		index++;
		bool seenReference = false;
		while (index < records.Count)
		{
			RecordBase2 item = (RecordBase2)records[index];
			int id = (int)item.ek();
			if (id == ChartRecords.End)
				return index + 1;
			switch (id)
			{
				case ChartRecords.Begin:
					{
						int start = index;
						ChartRecords.SkipBlock(records, ref index);
						ArrayList target = seenReference ? this.tail : this.head;
						for (int i = start; i <= index && i < records.Count; i++)
							target.Add(records[i]);
					}
					break;
				case FontId:
					this.fontIndex = ((PointStyle)item).GetIndex();
					break;
				case ReferenceId:
					this.reference = (DataBlock)item;
					seenReference = true;
					break;
				case SeriesTextId:
					this.text = ((PrefixedStringRecord)item).GetText();
					break;
				case FrameId:
					this.frame = this.CreateIterator();
					this.frame.Read(records, ref index);
					break;
				case LinkId:
					this.link = new ObjectLinkRef((ThreeWordRecord)item);
					break;
				case ExtContentsId:
					this.ReadExtContents(item);
					break;
				default:
					(seenReference ? this.tail : this.head).Add(item);
					break;
			}
			index++;
		}
		return index;
	}

	private void ReadExtContents(RecordBase2 item)
	{
		byte[] data = ChartRecords.Payload(item, 16);
		this.hasExtContents = true;
		this.showSeriesName = (data[12] & 1) != 0;
		int count = ChartRecords.U16(data, 14);
		if (count > 0 && data.Length > 16)
		{
			bool wide = (data[16] & 1) != 0;
			int available = data.Length - 17;
			int length = Math.Min(count, wide ? available / 2 : available);
			this.separator = wide ? System.Text.Encoding.Unicode.GetString(data, 17, length * 2) : System.Text.Encoding.GetEncoding(28591).GetString(data, 17, length);
		}
	}

	private RecordBase2 WriteExtContents()
	{
		string sep = this.separator ?? string.Empty;
		byte[] data = new byte[17 + sep.Length * 2];
		ChartRecords.U16(data, 0, ExtContentsId);
		int flags = 0;
		if (this.showSeriesName)
			flags |= 1;
		if (this.ShowCategory())
			flags |= 2;
		if (this.ShowValue())
			flags |= 4;
		if (this.ShowPercent())
			flags |= 8;
		if (this.ShowBubbleSize())
			flags |= 16;
		ChartRecords.U16(data, 12, flags);
		ChartRecords.U16(data, 14, sep.Length);
		data[16] = 1;
		System.Text.Encoding.Unicode.GetBytes(sep, 0, sep.Length, data, 17);
		return ChartRecords.WithPayload(ExtContentsId, data);
	}

	/// <summary>Writes the TEXT block; each record goes through <see cref="WriteRecord"/>.</summary>
	public void b(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		ArrayList list = new ArrayList();
		list.Add(this.record.Clone());
		ChartRecords.AddBegin(list);
		ChartRecords.AddClones(list, this.head);
		if (this.fontIndex >= 0)
		{
			PointStyle font = (PointStyle)RecordFactory2.Create(FontId);
			font.SetIndex((ushort)this.fontIndex);
			list.Add(font);
		}
		DataBlock block = this.reference == null ? null : (DataBlock)this.reference.Clone();
		if (block == null)
		{
			block = (DataBlock)RecordFactory2.Create(ReferenceId);
			block.SetKind(DataBlock.BlockKind.First);
			block.SetCategory(DataBlock.BlockCategory.Second);
		}
		list.Add(block);
		if (this.text != null)
		{
			PrefixedStringRecord series = (PrefixedStringRecord)RecordFactory2.Create(SeriesTextId);
			series.SetText(this.text);
			list.Add(series);
		}
		if (this.frame != null)
			this.frame.a(list);
		if (this.link != null)
			list.Add(this.link.Record().Clone());
		if (this.hasExtContents || this.showSeriesName || !string.IsNullOrEmpty(this.separator))
			list.Add(this.WriteExtContents());
		ChartRecords.AddClones(list, this.tail);
		ChartRecords.AddEnd(list);
		foreach (RecordBase2 item in list)
			this.WriteRecord(records, item);
	}

	/// <summary>Writes the block of a title: only a title that has a text, or takes it from a cell, is written.</summary>
	public void WriteTo(IList records)
	{
		if (this.text != null || (this.reference != null && this.reference.GetCategory() == DataBlock.BlockCategory.Third))
			this.b(records);
	}

	public void ApplyIndices(int[] map)
	{
		this.a(map);
	}

	/// <summary>Adds one record of the block to the output.</summary>
	internal virtual void WriteRecord(IList records, RecordBase2 item)
	{
		records.Add(item);
	}

	/// <summary>Makes the frame of the text.</summary>
	internal virtual ChartFrameCore CreateIterator()
	{
		return new ChartFrameCore(Owner(), this);
	}

	/// <summary>Whether the text is fixed (a text the chart generates and keeps).</summary>
	internal virtual bool IsReadOnly()
	{
		return false;
	}

	/// <summary>A copy of the text under another parent.</summary>
	public ChartOptions a(object parent, IDictionary fonts, IDictionary formats)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");
		ChartOptions copy = (ChartOptions)MemberwiseClone();
		copy.SetTarget(parent);
		copy.record = (FlagsRecord2)this.record.Clone();
		copy.BindColor();
		copy.reference = this.reference == null ? null : (DataBlock)this.reference.Clone();
		copy.frame = this.frame == null ? null : this.frame.Duplicate(copy);
		copy.link = this.link == null ? null : this.link.Clone();
		copy.head = ChartRecords.CloneList(this.head);
		copy.tail = ChartRecords.CloneList(this.tail);
		if (fonts != null && this.fontIndex >= 0 && fonts.Contains(this.fontIndex))
			copy.fontIndex = (int)fonts[this.fontIndex];
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.a(value, null, null);
	}

	/// <summary>Marks the font the text uses.</summary>
	public void a(bool[] used)
	{
		if (used != null && this.fontIndex >= 0 && this.fontIndex < used.Length)
			used[this.fontIndex] = true;
	}

	/// <summary>Moves the font index through the map of old to new indices.</summary>
	public void a(int[] map)
	{
		if (map != null && this.fontIndex >= 0 && this.fontIndex < map.Length)
			this.fontIndex = map[this.fontIndex];
	}

	/// <summary>The link of the text.</summary>
	public ObjectLinkRef an()
	{
		if (this.link == null)
			this.link = new ObjectLinkRef(Encoding2.DataLabel);
		return this.link;
	}

	/// <summary>Sets whether the text is generated by the chart (a trendline label).</summary>
	public void m(bool value)
	{
		this.record.IsLocked(value);
		this.record.IsReadOnly(value);
	}

	#endregion

	#region Font

	internal override int FontIndex()
	{
		return this.fontIndex;
	}

	internal override void FontIndex(int index)
	{
		this.fontIndex = index;
	}

	internal override bool OwnsFont()
	{
		return this.ownsFont;
	}

	internal override void OwnsFont(bool value)
	{
		this.ownsFont = value;
	}

	#endregion

	#region IStyleSheet

	/// <summary>The text.</summary>
	public string Name()
	{
		return this.text;
	}

	/// <summary>Sets the text; the text stops being automatic.</summary>
	public void Name(string value)
	{
		if (this.IsReadOnly())
			throw new NotSupportedException();
		this.text = value;
		this.record.IsLocked(false);
		this.record.IsHidden(false);
	}

	public BackgroundModeCode Style()
	{
		return this.record.Priority();
	}

	public void Style(BackgroundModeCode value)
	{
		this.record.Priority(value);
	}

	public ChartFrameCore Border()
	{
		if (this.frame == null)
			this.frame = this.CreateIterator();
		return this.frame;
	}

	public ChartFrameCore b3()
	{
		return this.Border();
	}

	public ChartFrameCore GetFrame()
	{
		return this.Border();
	}

	public ColorValue cm()
	{
		return this.color;
	}

	public ColorValue Background()
	{
		return this.Border().c().n();
	}

	/// <summary>The rotation of the text in degrees.</summary>
	public int GetRotation()
	{
		int trot = this.record.Delta();
		return trot > 90 ? 90 - trot : trot;
	}

	public void SetRotation(int degrees)
	{
		this.record.Delta((short)(degrees >= 0 ? degrees : 90 - degrees));
	}

	#endregion

	#region DataLabelsRecord

	/// <summary>The separator of the label parts.</summary>
	public string Caption()
	{
		return this.separator;
	}

	public void Caption(string value)
	{
		this.separator = value;
		this.hasExtContents = true;
	}

	public bool ShowValue()
	{
		return this.record.IsPinned();
	}

	public void ShowValue(bool value)
	{
		this.record.IsPinned(value);
	}

	public bool ShowPercent()
	{
		return this.record.IsExpanded();
	}

	public void ShowPercent(bool value)
	{
		this.record.IsExpanded(value);
	}

	public bool ShowCategory()
	{
		return this.record.IsArchived();
	}

	public void ShowCategory(bool value)
	{
		this.record.IsArchived(value);
	}

	public bool ShowSeriesName()
	{
		return this.showSeriesName;
	}

	public void ShowSeriesName(bool value)
	{
		this.showSeriesName = value;
		this.hasExtContents = true;
	}

	public bool ShowLegendKey()
	{
		return this.record.IsDirty();
	}

	public void ShowLegendKey(bool value)
	{
		this.record.IsDirty(value);
	}

	public bool ShowBubbleSize()
	{
		return this.record.IsDeleted();
	}

	public void ShowBubbleSize(bool value)
	{
		this.record.IsDeleted(value);
	}

	/// <summary>The position of the labels.</summary>
	public FunctionKind Function()
	{
		return this.record.Result();
	}

	public void Function(FunctionKind value)
	{
		this.record.Result(value);
	}

	#endregion
}

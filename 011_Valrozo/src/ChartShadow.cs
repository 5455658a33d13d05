using System;
using System.Collections;
using System.IO;

/// <summary>
/// The legend of a chart [MS-XLS 2.4.152 Legend and the LD block]: its position and layout (LEGEND), its text (the attached TEXT
/// block, whose font and frame the legend entries use), its frame (FRAME block) and the entries that differ from the legend's
/// (<see cref="ItemTable"/>, LEGENDEXCEPTION records). The chart substream keeps the block in the first chart group; the records
/// the legend does not model are kept and written back in their order. A legend read from an XML chart part keeps its layout
/// element as read.
/// </summary>
internal class ChartShadow : ProxyWrapper, IValueConverter
{
	private const int LegendId = 0x1015;
	private const int TextId = 0x1025;
	private const int FrameId = 0x1032;

	private ChartSeries chart;
	private MetricsRecord record;
	private ChartOptions text;
	private ChartFrameCore frame;
	private ItemTable entries;
	private ArrayList kept = new ArrayList();
	private Stream layout;

	public ChartShadow(OwnerContext owner, ChartSeries chart) : base(owner, chart)
	{
		this.chart = chart;
		this.record = new MetricsRecord();
		this.record.SetAnchor(ChannelInfo.Right);
		this.entries = new ItemTable(owner, this);
	}

	/// <summary>The legend read from the records of its block (LEGEND, BEGIN … END).</summary>
	public ChartShadow(OwnerContext owner, ChartSeries chart, IList records) : this(owner, chart)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		if (records.Count == 0)
			return;
		ChartRecords.SetBytes(this.record, ChartRecords.GetBytes((RecordBase2)records[0]));
		for (int index = 2; index < records.Count - 1; index++)
		{
			RecordBase2 item = (RecordBase2)records[index];
			int id = (int)item.ek();
			if (id == TextId)
				this.text = new ChartOptions(owner, this, records, ref index);
			else if (id == FrameId)
				this.frame = new ChartFrameCore(owner, this, records, ref index);
			else if (id == ChartRecords.Begin)
			{
				int start = index;
				ChartRecords.SkipBlock(records, ref index);
				for (int i = start; i <= index && i < records.Count; i++)
					this.kept.Add(records[i]);
			}
			else
				this.kept.Add(item);
		}
	}

	/// <summary>Writes the legend block.</summary>
	public void Write(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(this.record.Clone());
		ChartRecords.AddBegin(records);
		ChartRecords.AddClones(records, this.kept);
		this.GetText().b(records);
		if (this.frame != null)
			this.frame.a(records);
		ChartRecords.AddEnd(records);
	}

	public ChartShadow Copy(ChartSeries target)
	{
		if (target == null)
			throw new ArgumentNullException("target");
		ChartShadow copy = (ChartShadow)MemberwiseClone();
		copy.SetTarget(target);
		copy.chart = target;
		copy.record = (MetricsRecord)this.record.Clone();
		copy.text = this.text == null ? null : this.text.a(copy, null, null);
		copy.frame = this.frame == null ? null : this.frame.Duplicate(copy);
		copy.entries = this.entries.CloneWith(copy, null, null);
		copy.kept = ChartRecords.CloneList(this.kept);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.Copy((ChartSeries)value);
	}

	private ChartOptions GetText()
	{
		if (this.text == null)
			this.text = new ChartOptions(Owner(), this);
		return this.text;
	}

	/// <summary>The entries of the legend that differ from it.</summary>
	public ItemTable aa()
	{
		return this.entries;
	}

	public ItemTable GetEntries()
	{
		return this.aa();
	}

	public ItemTable GetItemTable()
	{
		return this.aa();
	}

	/// <summary>Where the legend is docked; <see cref="ChannelInfo.None"/> when it is placed freely.</summary>
	public ChannelInfo GetPosition()
	{
		return this.record.GetAnchor();
	}

	public void SetPreset(ChannelInfo value)
	{
		this.record.SetAnchor(value);
	}

	/// <summary>The frame of the legend.</summary>
	public ChartFrameCore GetFrame()
	{
		if (this.frame == null)
			this.frame = new ChartFrameCore(Owner(), this);
		return this.frame;
	}

	/// <summary>The text of the legend: the font and colour of its entries.</summary>
	public IStyleSheet GetTextProperties()
	{
		return this.GetText();
	}

	public object GetShapeNode()
	{
		return this.GetText();
	}

	/// <summary>The layout element of an XML chart part, kept as read.</summary>
	public Stream GetLayoutStream()
	{
		return this.layout;
	}

	public void SetExtensionData(Stream value)
	{
		this.layout = value;
	}
}

using System;
using System.Collections;

/// <summary>
/// An entry of a chart legend that differs from the legend [MS-XLS 2.4.150 LegendException and the block after it]: the series
/// (or, for a legend of points, the point) it stands for, whether it is deleted from the legend, and its own text (the attached
/// TEXT block with its font). <see cref="ItemTable"/> keeps the entries by their position in the legend.
/// </summary>
/// <remarks>
/// The short names are the callers' spellings: <c>n</c>/<c>b(int)</c> the position in the legend, <c>a(int)</c> the series or point
/// index the record names, <c>u</c>/<c>a(bool)</c> whether the entry is deleted, <c>l</c> its text, <c>a(IList)</c> writes it.
/// </remarks>
internal class ItemEntry : ProxyWrapper
{
	private const int LegendExceptionId = 0x1043;
	private const int TextId = 0x1025;

	private ItemTable table;
	private int index;
	private byte[] record = new byte[4];
	private ChartOptions text;
	private ArrayList kept = new ArrayList();

	public ItemEntry(OwnerContext owner, ItemTable table, int index) : base(owner, table)
	{
		this.table = table;
		this.index = index;
		ChartRecords.U16(this.record, 0, index);
	}

	/// <summary>Reads the LEGENDEXCEPTION record at position and the block after it; position ends after them.</summary>
	public ItemEntry(OwnerContext owner, ItemTable table, int index, IList records, ref int position) : this(owner, table, index)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		this.record = ChartRecords.Payload((RecordBase2)records[position], 4);
		position++;
		if (position >= records.Count || ChartRecords.KindOf(records[position]) != ChartRecords.Begin)
			return;
		position++;
		while (position < records.Count)
		{
			RecordBase2 item = (RecordBase2)records[position];
			int id = (int)item.ek();
			if (id == ChartRecords.End)
			{
				position++;
				return;
			}
			if (id == TextId)
				this.text = new ChartOptions(owner, this, records, ref position);
			else if (id == ChartRecords.Begin)
			{
				int start = position;
				ChartRecords.SkipBlock(records, ref position);
				for (int i = start; i <= position && i < records.Count; i++)
					this.kept.Add(records[i]);
			}
			else
				this.kept.Add(item);
			position++;
		}
	}

	/// <summary>Writes the LEGENDEXCEPTION record and, when the entry has a text, the block with it.</summary>
	public void a(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(ChartRecords.Build(LegendExceptionId, (byte[])this.record.Clone()));
		if (this.text == null && this.kept.Count == 0)
			return;
		ChartRecords.AddBegin(records);
		if (this.text != null)
			this.text.b(records);
		ChartRecords.AddClones(records, this.kept);
		ChartRecords.AddEnd(records);
	}

	/// <summary>A copy of the entry for another legend.</summary>
	public ItemEntry a(ItemTable target, IDictionary fonts, IDictionary formats)
	{
		if (target == null)
			throw new ArgumentNullException("target");
		ItemEntry copy = (ItemEntry)MemberwiseClone();
		copy.SetTarget(target);
		copy.table = target;
		copy.record = (byte[])this.record.Clone();
		copy.text = this.text == null ? null : this.text.a(copy, fonts, formats);
		copy.kept = ChartRecords.CloneList(this.kept);
		return copy;
	}

	/// <summary>The position of the entry in the legend.</summary>
	public int n()
	{
		return this.index;
	}

	public void b(int value)
	{
		this.index = value;
	}

	/// <summary>Sets the series or point index the entry stands for.</summary>
	public void a(int value)
	{
		ChartRecords.U16(this.record, 0, value);
	}

	/// <summary>Whether the entry is deleted from the legend.</summary>
	public bool u()
	{
		return ChartRecords.Bit(this.record, 2, 0);
	}

	public bool IsDeleted()
	{
		return this.u();
	}

	public void a(bool deleted)
	{
		ChartRecords.Bit(this.record, 2, 0, deleted);
	}

	/// <summary>Whether the entry has a text (a font) of its own.</summary>
	public bool HasTextProperties()
	{
		return this.text != null;
	}

	/// <summary>The text of the entry, made when it has none.</summary>
	public IStyleSheet l()
	{
		if (this.text == null)
		{
			this.text = new ChartOptions(Owner(), this);
			ChartRecords.Bit(this.record, 2, 1, true);
		}
		return this.text;
	}

	public IStyleSheet GetTextProperties()
	{
		return this.l();
	}
}

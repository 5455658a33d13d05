using System;
using System.Collections;

/// <summary>
/// The data table of a chart [MS-XLS 2.4.74 Dat and the DAT block]: which borders it draws and whether it shows the legend keys
/// (DAT), and the legend block inside it that carries its font and frame (kept as read, or a default one).
/// </summary>
/// <remarks>
/// The XML reader sets the four flags in their order (<c>SetFirstOption</c> … <c>SetFourthOption</c>): horizontal borders,
/// vertical borders, outline, legend keys.
/// </remarks>
internal class ChartLegend : ProxyWrapper, IValueConverter
{
	private BitFlagsRecord record;
	private ArrayList inner = new ArrayList();

	public ChartLegend(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.record = new BitFlagsRecord();
		this.record.SetFlagOne(true);
		this.record.SetFlagTwo(true);
		this.record.SetFlagThree(true);
		this.record.SetFlagFour(true);
		ChartSeries chart = (ChartSeries)GetAs(typeof(ChartSeries));
		if (chart != null)
			new ChartShadow(owner, chart).Write(this.inner);
	}

	/// <summary>Reads the DAT block at index; index ends on its END.</summary>
	public ChartLegend(OwnerContext owner, object parent, IList records, ref int index) : base(owner, parent)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		this.record = new BitFlagsRecord();
		ChartRecords.SetBytes(this.record, ChartRecords.GetBytes((RecordBase2)records[index]));
		if (index + 1 < records.Count && ChartRecords.KindOf(records[index + 1]) == ChartRecords.Begin)
		{
			index++;
			int start = index;
			ChartRecords.SkipBlock(records, ref index);
			for (int i = start + 1; i < index && i < records.Count; i++)
				this.inner.Add(records[i]);
		}
	}

	/// <summary>Writes the DAT block.</summary>
	public void Write(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(this.record.Clone());
		ChartRecords.AddBegin(records);
		ChartRecords.AddClones(records, this.inner);
		ChartRecords.AddEnd(records);
	}

	object IValueConverter.Convert(object value)
	{
		ChartLegend copy = (ChartLegend)MemberwiseClone();
		copy.SetTarget(value);
		copy.record = (BitFlagsRecord)this.record.Clone();
		copy.inner = ChartRecords.CloneList(this.inner);
		return copy;
	}

	public bool ShowHorizontalBorder()
	{
		return this.record.GetFlagOne();
	}

	public bool ShowVerticalBorder()
	{
		return this.record.GetFlagTwo();
	}

	public bool ShowOutline()
	{
		return this.record.GetFlagThree();
	}

	public bool ShowKeys()
	{
		return this.record.GetFlagFour();
	}

	public void SetFirstOption(bool value)
	{
		this.record.SetFlagOne(value);
	}

	public void SetSecondOption(bool value)
	{
		this.record.SetFlagTwo(value);
	}

	public void SetThirdOption(bool value)
	{
		this.record.SetFlagThree(value);
	}

	public void SetFourthOption(bool value)
	{
		this.record.SetFlagFour(value);
	}
}

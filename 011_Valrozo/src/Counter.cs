using System;
using System.Collections;

/// <summary>
/// The series axis of a 3-D chart [MS-XLS 2.4.39 CatSerRange on a series axis]: the intervals of its labels and tick marks and its
/// reverse order.
/// </summary>
internal class Counter : AxisCore
{
	private ChannelConfig range;

	public Counter(OwnerContext owner, DocumentView view, BindingMode kind) : base(owner, view, BindingMode.c, view != null && view.IsEnabled())
	{
		this.range = (ChannelConfig)RecordFactory2.Create(PageRenderer.CategoryRangeId);
	}

	public Counter(OwnerContext owner, DocumentView view, IList records, ref int index, bool primary) : base(owner, view, records, ref index, primary)
	{
		if (this.range == null)
			this.range = (ChannelConfig)RecordFactory2.Create(PageRenderer.CategoryRangeId);
	}

	internal override bool ReadRange(RecordBase2 record)
	{
		if ((int)record.ek() != PageRenderer.CategoryRangeId)
			return false;
		this.range = (ChannelConfig)record;
		return true;
	}

	internal override void WriteRange(IList records)
	{
		records.Add(this.range.Clone());
	}

	internal override void CopyRange(AxisCore copy)
	{
		((Counter)copy).range = (ChannelConfig)this.range.Clone();
	}

	/// <summary>The number of series between tick labels.</summary>
	public new int q()
	{
		return this.range.GetEndIndex();
	}

	/// <summary>Sets the number of series between tick labels.</summary>
	public void b(int value)
	{
		this.range.SetEndIndex((ushort)value);
	}

	/// <summary>The number of series between tick marks.</summary>
	public int u()
	{
		return this.range.GetOffset();
	}

	/// <summary>Sets the number of series between tick marks.</summary>
	public void a(int value)
	{
		this.range.SetOffset((ushort)value);
	}

	/// <summary>Whether the series run in reverse order.</summary>
	public override bool b4()
	{
		return this.range.GetMuted();
	}

	public void SetReversed(bool value)
	{
		this.range.SetMuted(value);
	}
}

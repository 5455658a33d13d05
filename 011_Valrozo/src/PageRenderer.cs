using System;
using System.Collections;

/// <summary>
/// A category axis [MS-XLS 2.4.39 CatSerRange, 2.4.9 AxcExt, 2.4.38 CatLab]: the category where the value axis crosses, the label and
/// tick mark intervals, crossing between categories, at the maximum, reverse order; the date axis extension (base, major and
/// minor units and their automatic flags); the label offset. Scatter and bubble charts put a value axis here: such an axis has a
/// value range (<see cref="at"/>), and the value members of <see cref="ChartControl"/> describe it.
/// </summary>
internal class PageRenderer : ChartControl
{
	internal const int CategoryRangeId = 0x1020;
	internal const int ExtensionId = 0x1062;
	internal const int LabelId = 0x0856;

	private ChannelConfig categories;
	private StatusReport extension;
	private byte[] label;

	public PageRenderer(OwnerContext owner, DocumentView view, BindingMode kind, bool primary) : base(owner, view, kind, primary)
	{
		this.ClearValueRange();
		this.categories = (ChannelConfig)RecordFactory2.Create(CategoryRangeId);
		this.extension = (StatusReport)RecordFactory2.Create(ExtensionId);
		this.extension.SetReady(false);
		this.extension.SetPaused(true);
		this.label = DefaultLabel();
	}

	public PageRenderer(OwnerContext owner, DocumentView view, IList records, ref int index, bool primary) : base(owner, view, records, ref index, primary)
	{
		if (this.categories == null && !this.HasValueRange())
			this.categories = (ChannelConfig)RecordFactory2.Create(CategoryRangeId);
	}

	private static byte[] DefaultLabel()
	{
		byte[] data = new byte[12];
		ChartRecords.U16(data, 0, LabelId);
		ChartRecords.U16(data, 4, 100);
		ChartRecords.U16(data, 6, 2);
		return data;
	}

	internal override bool ReadRange(RecordBase2 record)
	{
		switch ((int)record.ek())
		{
			case CategoryRangeId:
				this.categories = (ChannelConfig)record;
				return true;
			case ExtensionId:
				this.extension = (StatusReport)record;
				return true;
			case LabelId:
				this.label = ChartRecords.Payload(record, 12);
				return true;
			default:
				return base.ReadRange(record);
		}
	}

	internal override void WriteRange(IList records)
	{
		if (this.categories == null)
		{
			base.WriteRange(records);
			return;
		}
		records.Add(this.categories.Clone());
		if (this.extension != null)
			records.Add(this.extension.Clone());
		if (this.label != null)
			records.Add(ChartRecords.WithPayload(LabelId, (byte[])this.label.Clone()));
	}

	internal override void CopyRange(AxisCore copy)
	{
		base.CopyRange(copy);
		PageRenderer target = (PageRenderer)copy;
		target.categories = this.categories == null ? null : (ChannelConfig)this.categories.Clone();
		target.extension = this.extension == null ? null : (StatusReport)this.extension.Clone();
		target.label = this.label == null ? null : (byte[])this.label.Clone();
	}

	private ChannelConfig Categories()
	{
		if (this.categories == null)
			this.categories = (ChannelConfig)RecordFactory2.Create(CategoryRangeId);
		return this.categories;
	}

	private StatusReport Extension()
	{
		if (this.extension == null)
		{
			this.extension = (StatusReport)RecordFactory2.Create(ExtensionId);
			this.extension.SetReady(false);
			this.extension.SetPaused(true);
		}
		return this.extension;
	}

	/// <summary>Whether the axis is a value axis in the category position (scatter and bubble charts).</summary>
	public bool at()
	{
		return this.HasValueRange() && this.categories == null;
	}

	/// <summary>The type of the axis: text (Normal), date (b) or chosen automatically (c).</summary>
	public Mode2 am()
	{
		if (this.extension == null)
			return Mode2.Normal;
		if (this.extension.GetReady())
			return Mode2.b;
		return this.extension.GetPaused() ? Mode2.c : Mode2.Normal;
	}

	public void SetAxisType(Mode2 value)
	{
		StatusReport ext = this.Extension();
		ext.SetReady(value == Mode2.b);
		ext.SetPaused(value == Mode2.c);
	}

	#region Category range

	/// <summary>The category at which the value axis crosses.</summary>
	public int GetCrossingCategory()
	{
		return this.Categories().GetStartIndex();
	}

	public void SetCrossingCategory(int value)
	{
		this.Categories().SetStartIndex((ushort)value);
	}

	/// <summary>The number of categories between tick labels.</summary>
	public int ap()
	{
		return this.Categories().GetEndIndex();
	}

	/// <summary>Sets the number of categories between tick labels.</summary>
	public void d(int value)
	{
		this.Categories().SetEndIndex((ushort)value);
	}

	/// <summary>The number of categories between tick marks.</summary>
	public int ay()
	{
		return this.Categories().GetOffset();
	}

	/// <summary>Sets the number of categories between tick marks.</summary>
	public void b(int value)
	{
		this.Categories().SetOffset((ushort)value);
	}

	/// <summary>Whether the value axis crosses between categories.</summary>
	public bool IsBetweenCategories()
	{
		return this.Categories().GetEnabled();
	}

	public void SetBetweenCategories(bool value)
	{
		this.Categories().SetEnabled(value);
	}

	/// <summary>Whether the value axis crosses at the last category.</summary>
	public bool IsCrossingAtMaximum()
	{
		return this.Categories().GetInvertedFlag();
	}

	public void SetCrossingAtMaximum(bool value)
	{
		this.Categories().SetInvertedFlag(value);
	}

	/// <summary>Whether the categories run in reverse order.</summary>
	public override bool b4()
	{
		if (this.at())
			return base.b4();
		return this.Categories().GetMuted();
	}

	public void SetReversed(bool value)
	{
		if (this.at())
			this.r(value);
		else
			this.Categories().SetMuted(value);
	}

	#endregion

	#region Labels

	/// <summary>The distance of the labels from the axis, in percent of the default (0 to 1000).</summary>
	public int @as()
	{
		return this.label == null ? 100 : ChartRecords.U16(this.label, 4);
	}

	/// <summary>Sets the distance of the labels from the axis.</summary>
	public void e(int value)
	{
		if (value < 0 || value > 1000)
			throw new ArgumentOutOfRangeException("value");
		if (this.label == null)
			this.label = DefaultLabel();
		ChartRecords.U16(this.label, 4, value);
	}

	#endregion

	#region Date axis

	/// <summary>The base unit of the date axis.</summary>
	public DockPosition aq()
	{
		return this.Extension().GetChannel();
	}

	/// <summary>The major unit of the date axis, in its time unit.</summary>
	public new int m()
	{
		return this.Extension().GetDelay();
	}

	/// <summary>The time unit of the major unit.</summary>
	public DockPosition au()
	{
		return this.Extension().GetTarget();
	}

	/// <summary>The minor unit of the date axis, in its time unit.</summary>
	public new int p()
	{
		return this.Extension().GetCount();
	}

	/// <summary>The time unit of the minor unit.</summary>
	public DockPosition ar()
	{
		return this.Extension().GetSecondaryChannel();
	}

	/// <summary>Whether the major unit of the date axis is automatic.</summary>
	public new bool g()
	{
		return this.Extension().GetLocked();
	}

	/// <summary>Whether the minor unit of the date axis is automatic.</summary>
	public new bool j()
	{
		return this.Extension().GetLogging();
	}

	/// <summary>Whether the base unit is automatic.</summary>
	public bool ax()
	{
		return this.Extension().GetBusy();
	}

	public void SetBaseUnit(DockPosition value)
	{
		StatusReport ext = this.Extension();
		ext.SetChannel(value);
		ext.SetBusy(false);
	}

	public void SetMajorTimeUnit(int value, DockPosition unit)
	{
		StatusReport ext = this.Extension();
		ext.SetDelay((ushort)value);
		ext.SetTarget(unit);
		ext.SetLocked(false);
	}

	public void SetMinorTimeUnit(int value, DockPosition unit)
	{
		StatusReport ext = this.Extension();
		ext.SetCount((ushort)value);
		ext.SetSecondaryChannel(unit);
		ext.SetLogging(false);
	}

	#endregion
}

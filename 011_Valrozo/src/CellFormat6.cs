using System;

/// <summary>
/// The filter of one column of an autofilter (<see cref="DataBinding"/>), kept in its AUTOFILTER record
/// [MS-XLS 2.4.28]: the column (iEntry), the top-N filter (fTopN, fTop, fPercent, wTopN), the two
/// conditions (doper1, doper2, as <see cref="TypedValue"/>) and how they join (wJoin); a condition of
/// kind blanks or non-blanks alone filters the blank or the non-blank cells.
/// </summary>
internal class CellFormat6 : ProxyWrapper
{
	private BlockRecord record;
	private TypedValue first;
	private TypedValue second;

	public CellFormat6(OwnerContext owner, DataBinding binding, int column)
		: base(owner, binding)
	{
		this.record = (BlockRecord)RecordFactory2.Create(RecordKind2.Code158);
		this.record.SetHeaderWord((ushort)column);
		this.record.SetHidden(true);
		this.first = new TypedValue();
		this.second = new TypedValue();
		this.first.Read(this.record.GetPrimaryBlock());
		this.second.Read(this.record.GetSecondaryBlock());
	}

	/// <summary>The filter of an AUTOFILTER record read with the sheet.</summary>
	public CellFormat6(OwnerContext owner, DataBinding binding, BlockRecord record)
		: base(owner, binding)
	{
		this.record = record;
		this.first = new TypedValue();
		this.second = new TypedValue();
		this.first.Read(record.GetPrimaryBlock());
		this.second.Read(record.GetSecondaryBlock());
	}

	/// <summary>A copy for the autofilter of another sheet.</summary>
	internal CellFormat6 Convert(DataBinding binding)
	{
		CellFormat6 copy = (CellFormat6)this.MemberwiseClone();
		((ProxyWrapper)copy).SetTarget(binding);
		copy.record = (BlockRecord)this.record.Clone();
		copy.first = this.first.Copy(copy);
		copy.second = this.second.Copy(copy);
		return copy;
	}

	/// <summary>Adds the AUTOFILTER record of the column for saving.</summary>
	internal void Save(ItemCollection2 records)
	{
		this.first.Write(this.record.GetPrimaryBlock());
		this.second.Write(this.record.GetSecondaryBlock());
		records.AddItem((IArchiveWriter)this.record);
	}

	/// <summary>The column in the filtered range (0-based).</summary>
	internal int GetColumn()
	{
		return this.record.GetHeaderWord();
	}

	internal int GetId()
	{
		return this.GetColumn();
	}

	internal void a(int column)
	{
		this.record.SetHeaderWord((ushort)column);
	}

	/// <summary>Whether the column keeps its top (or bottom) N items.</summary>
	internal bool HasQualifier()
	{
		return this.record.IsEnabled();
	}

	internal void SetEnabled(bool value)
	{
		this.record.SetEnabled(value);
	}

	/// <summary>Whether the top-N filter keeps the bottom items.</summary>
	internal bool IsNegated()
	{
		return !this.record.IsDirty();
	}

	/// <summary>Whether the top-N filter keeps the top items (fTop).</summary>
	internal void SetVisible(bool value)
	{
		this.record.SetDirty(value);
	}

	/// <summary>Whether N is a percent.</summary>
	internal bool IsInclusive()
	{
		return this.record.IsMarked();
	}

	internal void SetNoHref(bool value)
	{
		this.record.SetMarked(value);
	}

	/// <summary>N of the top-N filter.</summary>
	internal int GetOperator()
	{
		return this.record.GetLevel();
	}

	internal void SetFrame(int value)
	{
		this.record.SetLevel(value);
	}

	/// <summary>Whether the filter keeps the blank cells only.</summary>
	internal bool IgnoresBlank()
	{
		return this.first.Kind == ItemStatus.f && this.second.Kind == ItemStatus.a;
	}

	/// <summary>Whether the filter keeps the non-blank cells only.</summary>
	internal bool HidesDropDown()
	{
		return this.first.Kind == ItemStatus.g && this.second.Kind == ItemStatus.a;
	}

	/// <summary>The first condition.</summary>
	internal TypedValue GetValue()
	{
		return this.first;
	}

	internal TypedValue i()
	{
		return this.first;
	}

	internal bool HasValue()
	{
		return this.first.Kind != ItemStatus.a && !this.IgnoresBlank() && !this.HidesDropDown();
	}

	internal bool c()
	{
		return this.HasValue();
	}

	/// <summary>The second condition.</summary>
	internal TypedValue GetFormula()
	{
		return this.second;
	}

	internal TypedValue l()
	{
		return this.second;
	}

	internal bool HasFormula()
	{
		return this.second.Kind != ItemStatus.a;
	}

	/// <summary>Whether both conditions must hold (wJoin 0) rather than either.</summary>
	internal bool IsRange()
	{
		return this.record.IsVisible();
	}

	internal void f(bool value)
	{
		this.record.SetHidden(value);
	}

	/// <summary>Whether the first condition is a simple equality (fSimple1).</summary>
	internal void d(bool value)
	{
		this.record.SetReadOnly(value);
	}

	/// <summary>Whether the column filters anything.</summary>
	internal bool IsActive()
	{
		return this.HasQualifier() || this.first.Kind != ItemStatus.a || this.HasFormula();
	}
}

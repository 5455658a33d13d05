using System;
using System.Collections;

/// <summary>
/// The autofilter of a worksheet: the filtered range and a rule for each filtered column
/// (AUTOFILTERINFO and AUTOFILTER records, [MS-XLS] 2.4.29 and 2.4.28).
/// </summary>
internal class DataBinding : ProxyWrapper
{
	private Worksheet sheet;
	private CellRange range;
	private ArrayList rules = new ArrayList();

	internal DataBinding(OwnerContext owner, Worksheet sheet)
		: base(owner, sheet)
	{
		this.sheet = sheet;
	}

	internal DataBinding CloneFor(Worksheet target)
	{
		DataBinding copy = new DataBinding(this.Owner(), target);
		if (this.range != null)
		{
			copy.range = target.GetRangeByBounds(this.range.FirstRow(), this.range.FirstColumn(), this.range.GetRowStart(), this.range.GetColumnEnd());
		}
		for (int i = 0; i < this.rules.Count; i++)
		{
			copy.rules.Add(((CellFormat6)this.rules[i]).Convert(copy));
		}
		return copy;
	}

	/// <summary>The filtered range, or null.</summary>
	internal CellRange h()
	{
		return this.range;
	}

	internal void SetRange(CellRange value)
	{
		this.range = value;
		this.Refresh();
	}

	internal void a(CellRange value)
	{
		this.SetRange(value);
	}

	internal string GetRange()
	{
		return this.range == null ? string.Empty : CellRange2.FormatRangeAddress(this.range.FirstRow(), this.range.FirstColumn(), this.range.GetRowStart(), this.range.GetColumnEnd());
	}

	internal int Count
	{
		get { return this.rules.Count; }
	}

	internal CellFormat6 GetRule(int index)
	{
		return (CellFormat6)this.rules[index];
	}

	/// <summary>The rule of a column of the range (0-based), made when there is none.</summary>
	internal CellFormat6 a(int column)
	{
		for (int i = 0; i < this.rules.Count; i++)
		{
			if (this.GetRule(i).GetColumn() == column)
			{
				return this.GetRule(i);
			}
		}
		CellFormat6 rule = new CellFormat6(this.Owner(), this, column);
		this.rules.Add(rule);
		return rule;
	}

	internal void Clear()
	{
		this.range = null;
		this.rules.Clear();
	}

	/// <summary>Drops the rules of columns the range no longer holds.</summary>
	internal void Refresh()
	{
		int columns = this.range == null ? 0 : this.range.GetColumnEnd() - this.range.FirstColumn() + 1;
		for (int i = this.rules.Count - 1; i >= 0; i--)
		{
			if (this.GetRule(i).GetColumn() >= columns)
			{
				this.rules.RemoveAt(i);
			}
		}
	}

	/// <summary>Adds the AUTOFILTERINFO record, and an AUTOFILTER record per rule, for saving.</summary>
	internal void a(ItemCollection2 records)
	{
		if (this.range == null)
		{
			return;
		}
		WordRecord5 info = (WordRecord5)RecordFactory2.Create(RecordKind2.Code157);
		info.SetValue((ushort)(this.range.GetColumnEnd() - this.range.FirstColumn() + 1));
		records.AddItem((IArchiveWriter)info);
		for (int i = 0; i < this.rules.Count; i++)
		{
			this.GetRule(i).Save(records);
		}
	}
}

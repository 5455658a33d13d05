using System;

/// <summary>
/// The page breaks of a worksheet in one direction (HORIZONTALPAGEBREAKS or VERTICALPAGEBREAKS,
/// [MS-XLS] 2.4.122 and 2.4.350), each a <see cref="CellRangeObject"/>.
/// </summary>
internal class PageBreakList : ObservableList
{
	internal PageBreakList(OwnerContext owner, object sheet)
		: base(owner, sheet)
	{
	}

	internal CellRangeObject a(int index)
	{
		return (CellRangeObject)this.InnerList[index];
	}

	/// <summary>A new page break before <paramref name="position"/>, over rows or columns <paramref name="first"/> to <paramref name="last"/>.</summary>
	internal CellRangeObject a(int first, int last, int position)
	{
		CellRangeObject pageBreak = new CellRangeObject(this.GetOwner(), this.GetTag(), first, last, position);
		this.Add(pageBreak);
		return pageBreak;
	}

	internal void Add(CellRangeObject pageBreak)
	{
		this.List.Add(pageBreak);
	}

	internal void a(CellRangeObject pageBreak)
	{
		this.Add(pageBreak);
	}

	internal void b(CellRangeObject pageBreak)
	{
		this.Add(pageBreak);
	}

	internal void a(int index, CellRangeObject pageBreak)
	{
		this.List.Insert(index, pageBreak);
	}
}

using System;
using System.Collections;

/// <summary>
/// A pivot table as the pivot table part writer sees it: its name, location, the pivot cache it shows, its fields
/// (one <see cref="Section"/> for each field of the cache), its data fields (<see cref="BookmarkList"/>), its style
/// and its layout flags. A pivot table read from a BIFF file stands as the group of records it was read as
/// (<see cref="ColumnMap"/>); the view over that group keeps them.
/// </summary>
internal class Container : ProxyWrapper
{
	private readonly string name;
	private readonly CellRange2 location;
	private readonly CursorItem cache;
	private readonly IList records;
	private BookmarkList dataFields;
	private SectionList fields;
	private TokenKind? style;
	private bool rowGrandTotals = true;
	private bool columnGrandTotals = true;
	private bool showHeaders = true;
	private bool compact;
	private bool outline = true;

	internal Container(OwnerContext owner, object parent, string name, CellRange2 location, CursorItem cache)
		: base(owner, parent)
	{
		this.name = name;
		this.location = location;
		this.cache = cache;
	}

	internal Container(OwnerContext owner, ColumnMap parent, IList records)
		: base(owner, parent)
	{
		this.records = records;
	}

	/// <summary>The records a pivot table read from a BIFF file stands as.</summary>
	internal IList Records
	{
		get { return this.records; }
	}

	internal OwnerContext h7()
	{
		return this.Owner();
	}

	/// <summary>The pivot cache.</summary>
	internal CursorItem al()
	{
		return this.cache;
	}

	internal CursorItem GetCursorItem()
	{
		return this.cache;
	}

	/// <summary>The workbook.</summary>
	internal Document2 am()
	{
		return (Document2)this.Resolve(typeof(Document2), false);
	}

	/// <summary>The data fields.</summary>
	internal BookmarkList aa()
	{
		if (this.dataFields == null)
			this.dataFields = new BookmarkList(this.Owner(), this);
		return this.dataFields;
	}

	/// <summary>The fields, one for each field of the cache.</summary>
	internal SectionList ai()
	{
		if (this.fields == null)
			this.fields = new SectionList(this);
		return this.fields;
	}

	/// <summary>The location.</summary>
	internal CellRange2 ab()
	{
		return this.location;
	}

	/// <summary>The name.</summary>
	internal string ae()
	{
		return this.name;
	}

	/// <summary>The built-in style, if any.</summary>
	internal TokenKind? s()
	{
		return this.style;
	}

	internal void a(TokenKind? value)
	{
		this.style = value;
	}

	/// <summary>Whether the rows have grand totals.</summary>
	internal bool au()
	{
		return this.rowGrandTotals;
	}

	/// <summary>Whether the columns have grand totals.</summary>
	internal bool q()
	{
		return this.columnGrandTotals;
	}

	/// <summary>Whether the field headers show.</summary>
	internal bool ag()
	{
		return this.showHeaders;
	}

	/// <summary>Whether the layout is compact.</summary>
	internal bool l()
	{
		return this.compact;
	}

	/// <summary>Whether the layout is outline.</summary>
	internal bool ar()
	{
		return this.outline;
	}
}

/// <summary>The pivot table views the pivot table part writer reaches a sheet's pivot tables by.</summary>
internal static class ColumnMapItems
{
	/// <summary>The pivot table at <paramref name="index"/>, over the records it was read as.</summary>
	internal static Container GetItem(this ColumnMap map, int index)
	{
		object item = ((IList)map)[index];
		Container container = item as Container;
		if (container != null)
			return container;
		return new Container(map.GetOwner(), map, (IList)item);
	}

	internal static Bookmark a(this BookmarkList list, int index)
	{
		return list[index];
	}

	internal static Section a(this SectionList list, int index)
	{
		return list[index];
	}

	/// <summary>The location's reference text.</summary>
	internal static string bc(this CellRange2 range)
	{
		return range.FormatAddress();
	}
}

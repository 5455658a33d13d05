using System;
using System.Collections;

/// <summary>
/// The chart groups of one axis group [MS-XLS 2.4.41 ChartFormat, icrt], kept in drawing order. A group is found by its drawing
/// order (the "slot", 0 to 7); the pair of stores of a chart (<see cref="ListPair"/>) moves groups between the primary and the
/// secondary axis group and renumbers them.
/// </summary>
internal class ItemStore : ObservableList
{
	public ItemStore(OwnerContext owner, object view) : base(owner, view)
	{
	}

	/// <summary>The group at a position.</summary>
	public ChartKindNames e(int position)
	{
		return (ChartKindNames)this.InnerList[position];
	}

	public ChartKindNames GetItem(int position)
	{
		return this.e(position);
	}

	/// <summary>The position of the group with the drawing order slot; -1 when there is none.</summary>
	private int PositionOf(int slot)
	{
		for (int i = 0; i < this.InnerList.Count; i++)
			if (this.e(i).ev() == slot)
				return i;
		return -1;
	}

	/// <summary>Whether a group has the drawing order slot.</summary>
	public bool c(int slot)
	{
		return this.PositionOf(slot) >= 0;
	}

	/// <summary>The group with the drawing order slot; null when there is none.</summary>
	public ChartKindNames FindKindNames(int slot)
	{
		int position = this.PositionOf(slot);
		return position < 0 ? null : this.e(position);
	}

	/// <summary>Adds a group in drawing order.</summary>
	public void b(ChartKindNames item)
	{
		if (item == null)
			throw new ArgumentNullException("item");
		int slot = item.ev();
		int at = this.InnerList.Count;
		for (int i = 0; i < this.InnerList.Count; i++)
		{
			if (this.e(i).ev() > slot)
			{
				at = i;
				break;
			}
		}
		item.SetTarget(this);
		this.List.Insert(at, item);
	}

	/// <summary>Puts a group in place of the group with its drawing order, or adds it.</summary>
	public void a(ChartKindNames item)
	{
		if (item == null)
			throw new ArgumentNullException("item");
		int position = this.PositionOf(item.ev());
		if (position < 0)
		{
			this.b(item);
			return;
		}
		item.SetTarget(this);
		this.List[position] = item;
	}

	/// <summary>Adds a group moved from the other store, keeping its drawing order.</summary>
	public void c(ChartKindNames item)
	{
		this.a(item);
	}

	/// <summary>The group with the drawing order slot, taken out of the store when remove is set.</summary>
	public ChartKindNames a(int slot, bool remove)
	{
		int position = this.PositionOf(slot);
		if (position < 0)
			return null;
		ChartKindNames item = this.e(position);
		if (remove)
			this.List.RemoveAt(position);
		return item;
	}

	/// <summary>Moves the group with the drawing order slot one place down.</summary>
	public void a(int slot)
	{
		ChartKindNames item = this.FindKindNames(slot);
		if (item != null)
			item.j(slot - 1);
	}

	/// <summary>Moves the group with the drawing order slot one place up.</summary>
	public void b(int slot)
	{
		ChartKindNames item = this.FindKindNames(slot);
		if (item != null)
			item.j(slot + 1);
	}

	/// <summary>Gives the group at a position the drawing order value.</summary>
	public void b(int position, int value)
	{
		if (position >= 0 && position < this.InnerList.Count)
			this.e(position).j(value);
	}

	/// <summary>Removes the group with the drawing order slot.</summary>
	public void d(int slot)
	{
		int position = this.PositionOf(slot);
		if (position >= 0)
			this.List.RemoveAt(position);
	}

	/// <summary>Binds the groups to this store again (after the stores of a chart swapped their axis groups).</summary>
	public void d()
	{
		foreach (ChartKindNames item in this.InnerList)
			item.SetTarget(this);
	}

	/// <summary>Removes all groups.</summary>
	public void c()
	{
		this.List.Clear();
	}

	/// <summary>Writes the CHARTFORMAT blocks.</summary>
	public void a(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		foreach (ChartKindNames item in this.InnerList)
			item.Write(items);
	}
}

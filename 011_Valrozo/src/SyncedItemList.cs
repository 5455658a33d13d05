/*
 * Mirrors the items of the host's ColorScaleLegend with ItemWrapper objects. On construction,
 * Suspend, Resume and palette selection, Sync resizes the wrapper list to the legend's count and
 * rebinds each wrapper to the item at its index. GetReadOnlyItems returns a cached read-only view
 * of that list.
 */
using System;
using System.Collections.Generic;

internal class SyncedItemList : CommentInfo, IDisposableResource
{
	private IListHost host;

	private IList<IColored> readOnlyItems;

	private List<IColored> items = new List<IColored>();

	public SyncedItemList(IListHost host)
	{
		this.host = host;
		Sync(GetLegend().Items, this);
	}

	private void AddWrappers(int count, IList<IColored> source)
	{
		// New wrappers take source items from the current list length on; with 2 wrappers and 5
		// items, items 2 to 4 are wrapped.
		int start = items.Count;
		for (int i = 0; i < count; i++)
		{
			IItemBinder binder = new ItemWrapper((IDisplayTarget)source[start + i], this);
			items.Add(binder as IColored);
		}
	}

	public void Suspend()
	{
		((IDisposableResource)host).AddRef();
		Sync(GetLegend().Items, this);
	}

	void IDisposableResource.AddRef() => this.Suspend();

	public void Resume()
	{
		((IDisposableResource)host).Resume();
		Sync(GetLegend().Items, this);
	}

	/// <summary>
	/// Null when the host's comment is not a ColorScaleLegend, and callers then fail when they read
	/// Items.
	/// </summary>
	private ColorScaleLegend GetLegend()
	{
		return ((ICellProperties)host).Comment() as ColorScaleLegend;
	}

	private void RemoveLast(int count)
	{
		items.RemoveRange(items.Count - count, count);
	}

	/// <summary>
	/// Suspend and Resume bracket the palette change, so the list is synced both before and after
	/// it.
	/// </summary>
	public void RemoveFromSource(int index)
	{
		Suspend();
		GetLegend().SelectPalette(index);
		Resume();
	}

	void CommentInfo.SelectPalette(int index)
	{
		RemoveFromSource(index);
	}

	private void RebindItems(int count)
	{
		IList<IColored> legendItems = GetLegend().Items;
		for (int i = 0; i < count; i++)
		{
			IItemBinder binder = items[i] as IItemBinder;
			binder.a((IDisplayTarget)legendItems[i]);
		}
	}

	private void Sync(IList<IColored> source, IDisposableResource owner)
	{
		int sourceCount = source == null ? 0 : source.Count;
		int itemCount = items.Count;
		if (sourceCount > itemCount)
		{
			AddWrappers(sourceCount - itemCount, source);
		}
		else if (itemCount > sourceCount)
		{
			RemoveLast(itemCount - sourceCount);
		}
		RebindItems(Math.Min(sourceCount, itemCount));
	}

	/// <summary>
	/// The view is created once and wraps the live list, so later syncs show through it.
	/// </summary>
	public IList<IColored> GetReadOnlyItems()
	{
		if (readOnlyItems == null)
		{
			readOnlyItems = items.AsReadOnly();
		}
		return readOnlyItems;
	}

	IList<IColored> CommentInfo.Items()
	{
		return GetReadOnlyItems();
	}
}

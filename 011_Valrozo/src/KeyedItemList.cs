/*
 * Holds Cursor items in list order plus a Hashtable keyed by the items themselves, so an item
 * equal to one already held is merged into it rather than added twice. The list and the table must
 * keep the same items, so the add and remove methods update both.
 */
using System;
using System.Collections;
using System.Drawing;

internal partial class KeyedItemList : ObservableList, IValueConverter {
	private Hashtable lookup;

	public KeyedItemList(OwnerContext owner, object parent)
		: base(owner, parent) {
		lookup = new Hashtable();
	}

	public Cursor AddItem(Cursor item) {
		Cursor existing = null;
		if (item == null)
			throw new ArgumentNullException(Module.Decode("'E<am!E$<aw&:", 6));
		// The lookup uses the items' own equality and hash. On a match, the incoming item is
		// passed to the held one's b and is never stored.
		existing = lookup[item] as Cursor;
		if (existing != null) {
			existing.b(item);
			return existing;
		}
		List.Add(item);
		lookup.Add(item, item);
		return item;
	}

	public override object Convert(object state) {
		KeyedItemList copy = (KeyedItemList)base.Convert(state);
		// The table is transformed with the copy as target, so the cloned list gets its own
		// lookup.
		copy.lookup = DeepCopyHelper.TransformHashtable(lookup, copy);
		return copy;
	}

	public Cursor FindItem(Cursor item) {
		if (item == null)
			throw new ArgumentNullException(Module.Decode("+?==0$'*", 10));
		return lookup[item] as Cursor;
	}

	public void AddRange(KeyedItemList other) {
		if (other == null)
			throw new ArgumentNullException(Module.Decode("$,>;", 11));
		int num;
		for (num = 0; num < other.Count; num++) {
			Cursor source = other.ItemAt(num);
			Cursor copy = new Cursor(GetOwner(), this, source);
			AddItem(copy);
		}
	}

	public Cursor FindFirstHit(Rectangle[] rectangles) {
		if (rectangles != null && rectangles.Length != 0) {
			int num = 0;
			int num2 = Count;
			while (num < num2) {
				Cursor item = ItemAt(num);
				if (item.b(rectangles))
					return item;
				num++;
			}
			return null;
		}
		return null;
	}

	public void ApplyFlags(bool[] flags) {
		ArrayList innerList = InnerList;
		int num = 0;
		int count = innerList.Count;
		while (num < count) {
			((Cursor)innerList[num]).a(flags);
			num++;
		}
	}

	public void RemoveMatching(Rectangle[] rectangles) {
		if (rectangles != null && rectangles.Length != 0) {
			int num = 0;
			ArrayList innerList = InnerList;
			int i = 0;
			int num2 = Count;
			while (i < num2) {
				Cursor item = ItemAt(i);
				item.a(rectangles);
				if (item.d()) {
					// A match is swapped to the end of the live range, and that range shrinks. The
					// i-- makes the loop re-check the item now in slot i. Example: four items
					// where item 1 matches: item 3 moves to slot 1, num2 becomes 3, and the tail
					// is dropped later.
					int last = num2 - 1;
					if (last != i) {
						object value = innerList[last];
						innerList[last] = item;
						innerList[i] = value;
					}
					num++;
					num2--;
					i--;
					lookup.Remove(item);
				}
				i++;
			}
			// Count is still the full size here, so the range starts at the first swapped-out
			// item.
			if (num > 0)
				innerList.RemoveRange(Count - num, num);
		}
	}

	public void Remove(Cursor item) {
		List.Remove(item);
		lookup.Remove(item);
	}

	public void ApplyTo(ItemCollection2 items) {
		if (items == null)
			throw new ArgumentNullException(Module.Decode("0>%).", 7));
		int num = 0;
		int count = Count;
		while (num < count) {
			ItemAt(num).a(items);
			num++;
		}
	}

	public void ApplyIndices(int[] indices) {
		ArrayList innerList = InnerList;
		int num = 0;
		int count = innerList.Count;
		while (num < count) {
			((Cursor)innerList[num]).a(indices);
			num++;
		}
	}

	public Cursor ItemAt(int index) {
		return (Cursor)List[index];
	}
}

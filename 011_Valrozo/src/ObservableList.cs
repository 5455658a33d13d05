/*
 * A list built on CollectionBase that raises before-and-after notifications for clear, insert,
 * remove and set, plus a general changed notification after each completed change. A single
 * suppression flag mutes all of these notifications. Handlers live in delegate fields and are
 * attached or detached through lock-free compare-and-swap loops. Each list holds an owner context
 * and a tag, and FindAncestor walks the tag as a chain of context providers. Convert makes a deep
 * copy through the runtime type's (OwnerContext, object) constructor, and static helpers rename a
 * hashtable key and produce the next numbered name for a prefix.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Threading;

internal class ObservableList : CollectionBase, IList, IContextProvider, IValueConverter
{
	/// <summary>
	/// Used for insert and remove notifications, which get the list as sender and event args built
	/// from the index and the item.
	/// </summary>
	internal delegate void CollectionChangeHandler(object sender, ItemChangedEventArgs e);

	/// <summary>
	/// Used for set notifications, which get the index and the old and new values but no sender.
	/// </summary>
	internal delegate void ItemSetHandler(int index, object oldValue, object newValue);

	internal delegate void ClearHandler();

	/// <summary>
	/// Set by the public constructor and passed on to every copy made by Convert.
	/// </summary>
	private OwnerContext owner;

	/// <summary>
	/// When true, every notification is skipped, including changed, but the list itself still
	/// changes.
	/// </summary>
	private bool suppressEvents;

	/// <summary>
	/// Read as an IContextProvider by GetTargetProxy and FindAncestor, so a non-null tag of another
	/// type makes those casts throw InvalidCastException.
	/// </summary>
	private object tag;

	/// <summary>
	/// Invoked after each completed clear, insert, remove and set, after the more specific handler.
	/// </summary>
	private EventHandler changed;

	private ClearHandler cleared;

	private ClearHandler clearing;

	private CollectionChangeHandler inserted;

	private CollectionChangeHandler inserting;

	private CollectionChangeHandler removed;

	private CollectionChangeHandler removing;

	private ItemSetHandler setCompleted;

	private ItemSetHandler setting;

	IContextProvider IContextProvider.GetOwnerProxy()
	{
		return GetOwner();
	}

	/// <summary>
	/// A null tag yields null here, which ends a FindAncestor walk.
	/// </summary>
	IContextProvider IContextProvider.GetTargetProxy()
	{
		return (IContextProvider)GetTag();
	}

	/// <summary>
	/// Reads the field, builds the combined delegate and swaps it in only if the field still holds
	/// the value read. If another thread changed it in between, CompareExchange returns the newer
	/// value and the loop retries with it, so no registration is lost. Every Add and Remove method
	/// below follows this pattern.
	/// </summary>
	public void AddChanged(EventHandler value)
	{
		EventHandler current = changed;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref changed, combined, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Delegate.Remove drops the last matching occurrence. If the handler is absent the field is
	/// left as it was, and removing the only handler leaves null.
	/// </summary>
	public void RemoveChanged(EventHandler value)
	{
		EventHandler current = changed;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref changed, remaining, previous);
		}
		while (current != previous);
	}

	public void AddCleared(ClearHandler value)
	{
		ClearHandler current = cleared;
		ClearHandler previous;
		do
		{
			previous = current;
			ClearHandler combined = (ClearHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref cleared, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveCleared(ClearHandler value)
	{
		ClearHandler current = cleared;
		ClearHandler previous;
		do
		{
			previous = current;
			ClearHandler remaining = (ClearHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref cleared, remaining, previous);
		}
		while (current != previous);
	}

	public void AddClearing(ClearHandler value)
	{
		ClearHandler current = clearing;
		ClearHandler previous;
		do
		{
			previous = current;
			ClearHandler combined = (ClearHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref clearing, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveClearing(ClearHandler value)
	{
		ClearHandler current = clearing;
		ClearHandler previous;
		do
		{
			previous = current;
			ClearHandler remaining = (ClearHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref clearing, remaining, previous);
		}
		while (current != previous);
	}

	public void AddInserted(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = inserted;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler combined = (CollectionChangeHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref inserted, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveInserted(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = inserted;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler remaining = (CollectionChangeHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref inserted, remaining, previous);
		}
		while (current != previous);
	}

	public void AddInserting(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = inserting;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler combined = (CollectionChangeHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref inserting, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveInserting(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = inserting;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler remaining = (CollectionChangeHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref inserting, remaining, previous);
		}
		while (current != previous);
	}

	public void AddRemoved(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = removed;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler combined = (CollectionChangeHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref removed, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveRemoved(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = removed;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler remaining = (CollectionChangeHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref removed, remaining, previous);
		}
		while (current != previous);
	}

	public void AddRemoving(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = removing;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler combined = (CollectionChangeHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref removing, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveRemoving(CollectionChangeHandler value)
	{
		CollectionChangeHandler current = removing;
		CollectionChangeHandler previous;
		do
		{
			previous = current;
			CollectionChangeHandler remaining = (CollectionChangeHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref removing, remaining, previous);
		}
		while (current != previous);
	}

	public void AddSetCompleted(ItemSetHandler value)
	{
		ItemSetHandler current = setCompleted;
		ItemSetHandler previous;
		do
		{
			previous = current;
			ItemSetHandler combined = (ItemSetHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref setCompleted, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveSetCompleted(ItemSetHandler value)
	{
		ItemSetHandler current = setCompleted;
		ItemSetHandler previous;
		do
		{
			previous = current;
			ItemSetHandler remaining = (ItemSetHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref setCompleted, remaining, previous);
		}
		while (current != previous);
	}

	public void AddSetting(ItemSetHandler value)
	{
		ItemSetHandler current = setting;
		ItemSetHandler previous;
		do
		{
			previous = current;
			ItemSetHandler combined = (ItemSetHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref setting, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveSetting(ItemSetHandler value)
	{
		ItemSetHandler current = setting;
		ItemSetHandler previous;
		do
		{
			previous = current;
			ItemSetHandler remaining = (ItemSetHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref setting, remaining, previous);
		}
		while (current != previous);
	}

	private ObservableList()
	{
	}

	/// <summary>
	/// Convert looks up exactly this (OwnerContext, object) signature by reflection, so any
	/// subclass must expose it for copying to work.
	/// </summary>
	public ObservableList(OwnerContext ownerContext, object tagValue)
		: this()
	{
		owner = ownerContext;
		tag = tagValue;
	}

	/// <summary>
	/// Moves the value stored under detail.Source to the key detail.Payload; both must be strings.
	/// Both checks run before the table is touched, so a failure leaves it unchanged. Example:
	/// {"a": 1} with Source "a" and Payload "b" becomes {"b": 1}. Renaming a key to itself throws,
	/// because the new key is already present.
	/// </summary>
	internal static void RenameKeys(Hashtable table, ErrorDetail detail)
	{
		string text = (string)detail.Source;
		string obj = (string)detail.Payload;
		if (!table.Contains(text))
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3) + text);
		}
		if (table.Contains(obj))
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3) + obj);
		}
		object value = table[text];
		table.Remove(text);
		table.Add(obj, value);
	}

	/// <summary>
	/// Copies the list into a new instance of the runtime type, owned by the same owner context,
	/// with the value argument as its tag. If that type lacks the matching constructor,
	/// GetConstructor returns null and the Invoke call fails.
	/// </summary>
	public virtual object Convert(object value)
	{
		Type type = GetType();
		Type[] types = new Type[2]
		{
			typeof(OwnerContext),
			typeof(object)
		};
		ConstructorInfo constructor = type.GetConstructor(types);
		ConstructorInfo constructorInfo = constructor;
		object[] parameters = new object[2] { GetOwner(), value };
		ObservableList copy = constructorInfo.Invoke(parameters) as ObservableList;
		ArrayList innerList = InnerList;
		// Items are added through List rather than InnerList, so the copy's insert hooks run for
		// each one.
		global::System.Collections.IList list = copy.List;
		for (int index = 0; index < innerList.Count; index++)
		{
			value = innerList[index];
			// ICloneable is tested first. Items that only implement IValueConverter are converted
			// with the new list as their tag, and any other item is added as the same reference.
			if (value is ICloneable)
			{
				value = ((ICloneable)value).Clone();
			}
			else if (value is IValueConverter)
			{
				value = ((IValueConverter)value).Convert(copy);
			}
			list.Add(value);
		}
		return copy;
	}

	/// <summary>
	/// Only grows the capacity; a smaller or equal request is ignored.
	/// </summary>
	public void EnsureCapacity(int capacity)
	{
		if (InnerList.Capacity < capacity)
		{
			InnerList.Capacity = capacity;
		}
	}

	public object FindAncestor(Type type)
	{
		return this.FindAncestor(type, false);
	}

	/// <summary>
	/// Walks upward from this list's tag through each provider's target. The walk returns the first
	/// provider whose type matches, or the first provider with no target even when its type does
	/// not match, or null when the tag is null. An interface is matched by its name through
	/// GetInterface. A class is matched exactly, or also by subclass when allowSubclass is set.
	/// </summary>
	public object FindAncestor(Type type, bool allowSubclass)
	{
		int depth = 0;
		IContextProvider current = (IContextProvider)GetTag();
		bool isInterface = type.IsInterface;
		while (current != null)
		{
			// Depth runs from 0, so at most 101 providers are examined before a chain this long,
			// or a cycle, throws.
			if (depth > 100)
			{
				throw new ArgumentException(Module.Decode("", 17));
			}
			if (current.GetTargetProxy() == null)
			{
				return current;
			}
			Type currentType = current.GetType();
			if (isInterface)
			{
				if (currentType.GetInterface(type.Name) != null)
				{
					return current;
				}
			}
			else if (currentType.Equals(type) || (allowSubclass && currentType.IsSubclassOf(type)))
			{
				return current;
			}
			current = current.GetTargetProxy();
			depth++;
		}
		return current;
	}

	/// <summary>
	/// Returns the prefix plus one more than the largest integer suffix found among the names from
	/// gh, or the prefix plus 1 if there is none. Example: with prefix "Item" and names "Item3",
	/// "Item7" and "Other", the result is "Item8". A name equal to the prefix has an empty suffix
	/// and is skipped. A suffix of "-5" gives -4, which Max discards. Items that are not
	/// INameProvider make the foreach cast throw.
	/// </summary>
	internal static string NextUniqueName(ICollection items, string prefix)
	{
		int num = 1;
		int length = prefix.Length;
		foreach (INameProvider item in items)
		{
			string text = item.gh();
			if (text == null || !text.StartsWith(prefix) || !double.TryParse(text.Substring(length, text.Length - length), global::System.Globalization.NumberStyles.Integer, null, out double result))
			{
				continue;
			}
			int num2 = (int)result + 1;
			num = Math.Max(num2, num);
		}
		return prefix + num;
	}

	/// <summary>
	/// Same numbering across several collections; items that are not INameProvider fall back to
	/// ToString.
	/// </summary>
	internal static string NextUniqueName(string prefix, params ICollection[] collections)
	{
		int num = 1;
		int length = prefix.Length;
		int num2 = 0;
		int num3 = collections.Length;
		while (num2 < num3)
		{
			foreach (object item2 in collections[num2])
			{
				string text = ((!(item2 is INameProvider item)) ? item2.ToString() : item.gh());
				if (text != null && text.StartsWith(prefix) && double.TryParse(text.Substring(length, text.Length - length), global::System.Globalization.NumberStyles.Integer, null, out double result))
				{
					int num4 = (int)result + 1;
					num = Math.Max(num4, num);
				}
			}
			num2++;
		}
		return prefix + num;
	}

	/// <summary>
	/// CollectionBase calls this before emptying the inner list, so clearing handlers still see the
	/// old items.
	/// </summary>
	protected override void OnClear()
	{
		if (clearing != null && !suppressEvents)
		{
			clearing();
		}
		base.OnClear();
	}

	protected override void OnClearComplete()
	{
		if (cleared != null && !suppressEvents)
		{
			cleared();
		}
		base.OnClearComplete();
		RaiseChanged();
	}

	/// <summary>
	/// CollectionBase calls this before storing the item, so an exception from an inserting handler
	/// prevents the insert.
	/// </summary>
	protected override void OnInsert(int index, object value)
	{
		if (inserting != null && !suppressEvents)
		{
			inserting(this, new ItemChangedEventArgs(index, value));
		}
		base.OnInsert(index, value);
	}

	/// <summary>
	/// CollectionBase takes the item back out if this method throws, so a failing inserted or
	/// changed handler undoes the insert.
	/// </summary>
	protected override void OnInsertComplete(int index, object value)
	{
		if (inserted != null && !suppressEvents)
		{
			inserted(this, new ItemChangedEventArgs(index, value));
		}
		base.OnInsertComplete(index, value);
		RaiseChanged();
	}

	/// <summary>
	/// Runs before the item leaves the list, so removing handlers can still read it at its index.
	/// </summary>
	protected override void OnRemove(int index, object value)
	{
		if (removing != null && !suppressEvents)
		{
			removing(this, new ItemChangedEventArgs(index, value));
		}
		base.OnRemove(index, value);
	}

	protected override void OnRemoveComplete(int index, object value)
	{
		if (removed != null && !suppressEvents)
		{
			removed(this, new ItemChangedEventArgs(index, value));
		}
		base.OnRemoveComplete(index, value);
		RaiseChanged();
	}

	/// <summary>
	/// Runs before the slot is overwritten, and an exception here leaves the old value in place.
	/// </summary>
	protected override void OnSet(int index, object oldValue, object newValue)
	{
		if (setting != null && !suppressEvents)
		{
			setting(index, oldValue, newValue);
		}
		base.OnSet(index, oldValue, newValue);
	}

	protected override void OnSetComplete(int index, object oldValue, object newValue)
	{
		if (setCompleted != null && !suppressEvents)
		{
			setCompleted(index, oldValue, newValue);
		}
		base.OnSetComplete(index, oldValue, newValue);
		RaiseChanged();
	}

	/// <summary>
	/// Checks the suppression flag itself, so every completion hook can call it unconditionally.
	/// </summary>
	private void RaiseChanged()
	{
		if (changed != null && !suppressEvents)
		{
			changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Changes the starting point of later FindAncestor walks and the value returned by
	/// GetTargetProxy.
	/// </summary>
	public void SetTag(object value)
	{
		tag = value;
	}

	[System.Diagnostics.DebuggerStepThrough]
	protected OwnerContext GetOwnerBase()
	{
		return GetOwner();
	}

	[System.Diagnostics.DebuggerStepThrough]
	public OwnerContext GetOwner()
	{
		return owner;
	}

	[System.Diagnostics.DebuggerStepThrough]
	public object GetTag()
	{
		return tag;
	}

	public bool GetSuppressEvents()
	{
		return suppressEvents;
	}

	/// <summary>
	/// Turning suppression off does not replay notifications skipped while it was on.
	/// </summary>
	public void SetSuppressEvents(bool value)
	{
		if (value != suppressEvents)
		{
			suppressEvents = value;
		}
	}
}

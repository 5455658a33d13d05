/*
 * Wraps an IValueStore record and forwards label and value access to it, so a NamedValue is a view
 * over that store. IntComparer orders boxed ints by their CellRange2.LowWord results.
 */
using System;
using System.Collections;
internal class NamedValue : INameProvider2, ICloneable
{
	private IValueStore valueStore;

	private NamedValue()
	{
	}

	public NamedValue(IValueStore store)
	{
		if (store == null)
		{
			throw new ArgumentNullException(Module.Decode("", 19));
		}
		valueStore = store;
	}

	public NamedValue(string value)
	{
		valueStore = (IValueStore)RecordFactory2.Create(RecordKind2.ValueStore);
		valueStore.SetText(value);
	}

	public object Clone()
	{
		NamedValue obj = (NamedValue)MemberwiseClone();
		// MemberwiseClone copies the store reference; this line replaces it with what CloneOrNull
		// returns for the store.
		obj.valueStore = (IValueStore)DeepCopyHelper.CloneOrNull((ICloneable)valueStore);
		return obj;
	}

	public void WriteTo(ItemCollection2 collection)
	{
		if (collection == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		collection.AddItem((IArchiveWriter)valueStore);
	}

	public string GetLabel()
	{
		return valueStore.GetLabel();
	}

	string INameProvider2.GetLabel()
	{
		return this.GetLabel();
	}

	public string GetValue()
	{
		return valueStore.GetValue();
	}

	public void SetValue(string value)
	{
		valueStore.SetValue(value);
	}
}
internal class IntComparer : IComparer
{
	public int Compare(object x, object y)
	{
		int first = CellRange2.LowWord((int)x);
		int second = CellRange2.LowWord((int)y);
		// The sign of the difference gives the order: it is negative when x's low word is smaller;
		// an argument that is not a boxed int fails the cast.
		return first - second;
	}
}

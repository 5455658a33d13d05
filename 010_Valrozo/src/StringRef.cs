/*
 * Handle to one entry of the store's Strings table, made of the store plus an index; it reads or
 * copies the text and keeps a shared reference count, passing the entry to FreeString at zero.
 */
using System;

internal struct StringRef
{
	internal FormatTreeStore Source;

	internal int Index;

	internal StringRef(FormatTreeStore source, int index)
	{
		this.Source = source;
		this.Index = index;
	}

	/// <summary>
	/// Wraps the slot index in a node tagged ValueKind.Mono.
	/// </summary>
	public Operand ToNode()
	{
		return new Operand(ValueKind.Mono, this.Index);
	}

	internal int GetIndex()
	{
		return this.Index;
	}

	public int Length()
	{
		return this.Source.Strings[this.Index].Value.Length;
	}

	public string Text()
	{
		return this.Source.Strings[this.Index].Value;
	}

	public void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int count)
	{
		this.Source.Strings[this.Index].Value.CopyTo(sourceIndex, destination, destinationIndex, count);
	}

	public void AddRef()
	{
		// A count of int.MaxValue is never changed, so such an entry is never freed.
		if (this.Source.Strings[this.Index].RefCount != int.MaxValue)
		{
			this.Source.Strings[this.Index].RefCount++;
		}
	}

	public void Release()
	{
		if (this.Source.Strings[this.Index].RefCount != int.MaxValue)
		{
			int remaining = --this.Source.Strings[this.Index].RefCount;
			if (remaining == 0)
			{
				this.Source.FreeString(this);
			}
		}
		// Only this copy of the struct is invalidated; other copies keep the old index.
		this.Index = -1;
	}
}

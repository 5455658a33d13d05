/*
 * Handle to one entry of the owner's Arrays table, made of the store plus an index; it reads the
 * entry's items (GetEntry resolves one through Owner.GetString) and keeps a shared reference
 * count, passing the entry to FreeArray when the count reaches zero.
 */
using System;
using System.Reflection;

[DefaultMember("Item")]
internal struct ArrayRef
{
	internal FormatTreeStore Owner;

	internal int Index;

	internal ArrayRef(FormatTreeStore owner, int index)
	{
		this.Owner = owner;
		this.Index = index;
	}

	/// <summary>
	/// Wraps the slot index in a node tagged ValueKind.Gray.
	/// </summary>
	public Operand AsNode()
	{
		return new Operand(ValueKind.Gray, this.Index);
	}

	internal int GetIndex()
	{
		return this.Index;
	}

	public int Count()
	{
		return this.Owner.Arrays[this.Index].Items.Length;
	}

	public Operand GetNode(int position)
	{
		return this.Owner.Arrays[this.Index].Items[position];
	}

	public StringRef GetEntry(int position)
	{
		return this.Owner.GetString(this.Owner.Arrays[this.Index].Items[position]);
	}

	public void AddRef()
	{
		// A count of int.MaxValue is never changed, so such an entry is never freed.
		if (this.Owner.Arrays[this.Index].RefCount != int.MaxValue)
		{
			this.Owner.Arrays[this.Index].RefCount++;
		}
	}

	public void Release()
	{
		if (this.Owner.Arrays[this.Index].RefCount != int.MaxValue)
		{
			int remaining = --this.Owner.Arrays[this.Index].RefCount;
			if (remaining == 0)
			{
				this.Owner.FreeArray(this);
			}
		}
		// Only this copy of the struct is invalidated; other copies still hold the old index.
		this.Index = -1;
	}
}

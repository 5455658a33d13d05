/*
 * A typed list of RecordBase2 built on CollectionBase, with its own enumerator that walks the list
 * by index. Writes go through List, so CollectionBase's validation and change hooks run. Contains
 * and IndexOf search InnerList directly and skip those hooks.
 */
using System;
using System.Collections;

#nullable enable

internal class ItemCollection8 : CollectionBase
{
	public int Add(RecordBase2 item)
	{
		return base.List.Add(item);
	}

	public bool Contains(RecordBase2 item)
	{
		return base.InnerList.Contains(item);
	}

	public void CopyTo(RecordBase2[] array, int index)
	{
		base.List.CopyTo(array, index);
	}

	/// <summary>
	/// Hides the base GetEnumerator, so foreach over this type gets the typed enumerator.
	/// </summary>
	public new ItemCollectionEnumerator GetEnumerator()
	{
		return new ItemCollectionEnumerator(this);
	}

	public int IndexOf(RecordBase2 item)
	{
		return base.InnerList.IndexOf(item);
	}

	public void Insert(int index, RecordBase2 item)
	{
		base.List.Insert(index, item);
	}

	public void Remove(RecordBase2 item)
	{
		base.List.Remove(item);
	}

	public RecordBase2 this[int index]
	{
		get
		{
			return (RecordBase2)base.List[index];
		}
		set
		{
			base.List[index] = value;
		}
	}

	public ItemCollection8()
	{
	}

	internal class ItemCollectionEnumerator : IEnumerator
	{
		private ItemCollection8 collection;

		private RecordBase2? current;

		/// <summary>
		/// Starts before the first item, so MoveNext must run once before CurrentItem can be read.
		/// </summary>
		private int index = -1;

		public ItemCollectionEnumerator(ItemCollection8 collection)
		{
			this.collection = collection;
		}

		public bool MoveNext()
		{
			// With Count 3, successive calls move index to 0, 1 and 2 and return true. The fourth
			// call returns false and clears current, so reading CurrentItem after that throws.
			if (this.index < this.collection.Count - 1)
			{
				this.index++;
				this.current = this.collection[this.index];
				return true;
			}
			this.current = null;
			return false;
		}

		public void Reset()
		{
			this.index = -1;
			this.current = null;
		}

		public RecordBase2 CurrentItem
		{
			get
			{
				int key = 9;
				if (this.current == null)
				{
					throw new ArgumentException(Module.Decode("", key));
				}
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.CurrentItem;
			}
		}
	}
}

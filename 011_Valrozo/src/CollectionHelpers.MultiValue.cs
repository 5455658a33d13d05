/*
 * Builds the read-side and compound operations of a dictionary that maps each key to several
 * values. A derived class supplies the primitives: adding, removing or clearing a single value,
 * enumerating the keys, and enumerating one key's values. Counting, membership, whole-key removal
 * and the IDictionary members over value collections are all built from those primitives, and
 * value equality goes through the overridable ValuesEqual. The views returned by GetCollection,
 * Keys and Values keep a reference to this dictionary and read through it on each call.
 */
using System;
using System.Collections.Generic;

internal partial class CollectionHelpers
{
	/// <summary>
	/// A dictionary that holds several values for each key. A derived class keeps the values: it counts the
	/// keys (GetCount), enumerates them and the values of a key, adds, removes and clears; the rest is read
	/// through these.
	/// </summary>
	[Serializable]
	internal abstract partial class MultiValueDictionary<T0, T1>
	{
		public abstract void Add(T0 key, T1 value);

		public abstract bool Remove(T0 key, T1 value);

		public abstract void Clear();

		protected abstract IEnumerator<T0> GetKeysEnumerator();

		/// <summary>The values of a key; false when the key has none.</summary>
		protected abstract bool GetInnerEnumerator(T0 key, out IEnumerator<T1> values);

		protected virtual bool ValuesEqual(T1 first, T1 second)
		{
			// Every value comparison here and in the views calls this method, so overriding it
			// changes Contains, pair matching and the nested Values lookup together.
			return object.Equals(first, second);
		}

		/// <summary>How many values the key has.</summary>
		public virtual int GetCount(T0 key)
		{
			int count = 0;
			IEnumerator<T1> values;
			if (this.GetInnerEnumerator(key, out values))
			{
				using (values)
				{
					while (values.MoveNext())
					{
						count++;
					}
				}
			}
			return count;
		}

		/// <summary>How many values all the keys have together.</summary>
		public virtual int GetValueCount()
		{
			int count = 0;
			using (IEnumerator<T0> keys = this.GetKeysEnumerator())
			{
				while (keys.MoveNext())
				{
					count += this.GetCount(keys.Current);
				}
			}
			return count;
		}

		public virtual bool ContainsKey(T0 key)
		{
			IEnumerator<T1> values;
			if (this.GetInnerEnumerator(key, out values))
			{
				// Only whether the key has values matters, so the enumerator is disposed without
				// being read.
				values.Dispose();
				return true;
			}
			return false;
		}

		public virtual bool Contains(T0 key, T1 value)
		{
			IEnumerator<T1> values;
			if (this.GetInnerEnumerator(key, out values))
			{
				using (values)
				{
					while (values.MoveNext())
					{
						if (this.ValuesEqual(values.Current, value))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>Whether the key holds every value of the pair.</summary>
		public override bool Contains(KeyValuePair<T0, ICollection<T1>> pair)
		{
			if (!this.ContainsKey(pair.Key))
			{
				return false;
			}
			// Each value is checked on its own, so duplicates are not counted: a key holding a
			// single 1 matches {1,1}, and an empty value collection matches any key that is
			// present.
			foreach (T1 value in pair.Value)
			{
				if (!this.Contains(pair.Key, value))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The values of a key, as a live view.</summary>
		public ICollection<T1> GetCollection(T0 key)
		{
			return new ValueCollectionForKey(this, key);
		}

		public virtual bool Remove(T0 key)
		{
			if (!this.ContainsKey(key))
			{
				return false;
			}
			// The values are copied first because the live view would change under the loop as
			// each value is removed.
			foreach (T1 value in Sequences.GetArray<T1>(this.GetCollection(key)))
			{
				this.Remove(key, value);
			}
			return true;
		}

		public override IEnumerator<KeyValuePair<T0, ICollection<T1>>> GetEnumerator()
		{
			using (IEnumerator<T0> keys = this.GetKeysEnumerator())
			{
				while (keys.MoveNext())
				{
					yield return new KeyValuePair<T0, ICollection<T1>>(keys.Current, this.GetCollection(keys.Current));
				}
			}
		}

		public ICollection<T0> Keys
		{
			get { return new KeysCollection(this); }
		}

		ICollection<ICollection<T1>> IDictionary<T0, ICollection<T1>>.Values
		{
			get { return new NestedValuesCollection(this); }
		}

		ICollection<T1> IDictionary<T0, ICollection<T1>>.this[T0 key]
		{
			get
			{
				if (!this.ContainsKey(key))
				{
					throw new KeyNotFoundException();
				}
				return this.GetCollection(key);
			}
			set
			{
				// Setting replaces all of the key's values; assigning an empty collection leaves
				// the key with none, so ContainsKey then reports false.
				this.Remove(key);
				((IDictionary<T0, ICollection<T1>>)this).Add(key, value);
			}
		}

		void IDictionary<T0, ICollection<T1>>.Add(T0 key, ICollection<T1> values)
		{
			foreach (T1 value in values)
			{
				this.Add(key, value);
			}
		}

		bool IDictionary<T0, ICollection<T1>>.TryGetValue(T0 key, out ICollection<T1> values)
		{
			if (this.ContainsKey(key))
			{
				values = this.GetCollection(key);
				return true;
			}
			values = null;
			return false;
		}

		void ICollection<KeyValuePair<T0, ICollection<T1>>>.Add(KeyValuePair<T0, ICollection<T1>> pair)
		{
			((IDictionary<T0, ICollection<T1>>)this).Add(pair.Key, pair.Value);
		}

		bool ICollection<KeyValuePair<T0, ICollection<T1>>>.Remove(KeyValuePair<T0, ICollection<T1>> pair)
		{
			if (!this.Contains(pair))
			{
				return false;
			}
			// The values are copied first because pair.Value may be this dictionary's own live
			// view of the key, which the removals would change during the loop.
			foreach (T1 value in Sequences.GetArray<T1>(pair.Value))
			{
				this.Remove(pair.Key, value);
			}
			return true;
		}

		bool ICollection<KeyValuePair<T0, ICollection<T1>>>.IsReadOnly
		{
			get { return false; }
		}

		private sealed partial class ValueCollectionForKey
		{
			/// <summary>
			/// Each view holds only its owner and reads through it, so no values are copied.
			/// </summary>
			private MultiValueDictionary<T0, T1> owner;
			private T0 key;
		}

		private sealed partial class KeysCollection
		{
			private MultiValueDictionary<T0, T1> owner;
		}

		private sealed partial class ValuesCollection
		{
			private MultiValueDictionary<T0, T1> owner;
		}

		private sealed partial class NestedValuesCollection
		{
			private MultiValueDictionary<T0, T1> owner;
		}

		private sealed partial class PairsCollection
		{
			private MultiValueDictionary<T0, T1> owner;
		}
	}
}

/*
 * Keeps NumberingFormat objects in a RowMap keyed by id, so Add, TryAdd, Contains and Remove all
 * key on the item's NumberFormatId, which must be non-null because its Value is read. Both
 * indexers look up by that id, not by position, and NextFreeId proposes ids not yet stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valrozo.Documents.Spreadsheets
{
	public class NumberingFormats : ICollection<NumberingFormat>
	{
		RowMap<uint, NumberingFormat> formats;
		int number;

		public NumberingFormats ()
		{
			this.formats = new RowMap<uint, NumberingFormat> ();
		}

		public int Count { get { return this.formats.Count; } }

		/// <summary>
		/// Starts at 167 and steps past ids already present, so with 167 and 168 stored it returns
		/// 169. The id is not reserved: two calls with no Add between them return the same value.
		/// Because number persists, ids below it that Remove frees are not handed out again.
		/// </summary>
		internal int NextFreeId ()
		{
			if (this.number == 0)
				this.number = 167;

			while (this.Contains ((uint)this.number))
				this.number++;

			return this.number;
		}

		public void Add (NumberingFormat item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");

			this.formats.Add ((uint)item.NumberFormatId.Value, item);
		}

		public bool TryAdd (NumberingFormat item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");

			// An existing id keeps the stored entry in place and yields false.
			if (!this.formats.ContainsKey ((uint)item.NumberFormatId.Value)) {
				this.formats.Add ((uint)item.NumberFormatId.Value, item);
				return true;
			}

			return false;
		}

		public void Clear ()
		{
			this.formats.Clear ();
		}

		public bool Contains (NumberingFormat item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");

			return this.formats.ContainsKey ((uint)item.NumberFormatId.Value);
		}

		[CLSCompliant (false)]
		public bool Contains (uint numberFormatId)
		{
			return this.formats.ContainsKey (numberFormatId);
		}

		public void CopyTo (NumberingFormat [] array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException ("array");

			// Writes the values one after another from arrayIndex on; only a null array is
			// checked.
			foreach (NumberingFormat nf in this.formats.Values)
				array [arrayIndex++] = nf;
		}

		public bool IsReadOnly {
			get { return false; }
		}

		public bool Remove (NumberingFormat item)
		{
			if (item == null)
				throw new ArgumentNullException ("item");

			return this.formats.Remove ((uint)item.NumberFormatId.Value);
		}

		public IEnumerator<NumberingFormat> GetEnumerator ()
		{
			foreach (NumberingFormat nf in this.formats.Values)
				yield return nf;
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			foreach (NumberingFormat nf in this.formats.Values)
				yield return nf;
		}

		/// <summary>
		/// index is an id key, so this[164] fetches the format with id 164; negative values are
		/// rejected before the cast to uint.
		/// </summary>
		public NumberingFormat this [int index] {
			get {
				if (index < 0)
					throw new ArgumentOutOfRangeException ("index");

				return this.formats [(uint)index];
			}
			set {
				if (value == null)
					throw new ArgumentNullException ("value");

				this.formats [(uint)index] = value;
			}
		}

		[CLSCompliant (false)]
		public NumberingFormat this [uint index] {
			get {
				return this.formats [index];
			}
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				this.formats [index] = value;
			}
		}

		[CLSCompliant (false)]
		public bool TryGet (uint index, out NumberingFormat f)
		{
			return this.formats.TryGetValue (index, out f);
		}
	}
}

/// <summary>
/// Stores a set of values in one slot array using open addressing with double hashing. Each item's
/// scrambled 31-bit hash picks a start slot and an odd step, and probes walk the power-of-two table
/// by that step. A slot holds the hash, the value and a mark bit, which is set once a probe has
/// passed it, so searches stop at the first unmarked non-matching slot and freed marked slots work
/// as tombstones. Insert and Remove keep count and usedSlots, which EnsureCapacity and Shrink
/// compare with the load-factor thresholds before Resize rebuilds the array. A version number lets
/// enumeration detect changes, and serialization round-trips the comparer, load factor and items.
/// </summary>
[System.Serializable]
internal class OpenHashSet<T0> : System.Collections.Generic.IEnumerable<T0>, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
{
	private struct Slot
	{
		/// <summary>
		/// The low 31 bits hold the item's hash, where 0 means free, and the top bit is the mark.
		/// </summary>
		private uint bits;

		public T0 Value;

		[System.Runtime.CompilerServices.SpecialName]
		public int GetHashBits()
		{
			return (int)bits & int.MaxValue;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetHashBits(int hash)
		{
			// The mark bit is kept, so the hash passed in must fit in 31 bits.
			bits = (uint)hash | bits & 2147483648u;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool IsFree()
		{
			return GetHashBits() == 0;
		}

		public void Clear()
		{
			// The mark survives clearing, so probe chains that pass through this slot stay
			// unbroken.
			SetHashBits(0);
			Value = default(T0);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public bool IsMarked()
		{
			return !((bits & 2147483648u) == 0L);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetMarked(bool marked)
		{
			if (marked)
			{
				bits |= 2147483648u;
			}
			else
			{
				bits &= 2147483647u;
			}
		}
	}

	private const int MinimumCapacity = 16;

	private System.Collections.Generic.IEqualityComparer<T0> comparer;

	private int count;

	/// <summary>
	/// Counts occupied slots plus freed slots that are still marked, because both lengthen probes;
	/// only this is compared with growThreshold.
	/// </summary>
	private int usedSlots;

	private int capacity;

	private float loadFactor;

	private int growThreshold;

	private int shrinkThreshold;

	private int mask;

	/// <summary>
	/// The right shift that brings a hash's top bits into the mask range, which gives an
	/// independent probe step.
	/// </summary>
	private int hashShift;

	private Slot[] slots;

	private int version;

	private System.Runtime.Serialization.SerializationInfo serializationInfo;

	/// <summary>
	/// No array is allocated here; slots stays null and capacity 0 until the first EnsureCapacity.
	/// </summary>
	public OpenHashSet(System.Collections.Generic.IEqualityComparer<T0> comparer)
	{
		this.comparer = comparer;
		loadFactor = 0.7f;
	}

	internal int GetVersion()
	{
		return this.version;
	}

	internal void IncrementVersion()
	{
		this.version++;
	}

	/// <summary>
	/// Throws if any version-bumping call happened since expectedVersion was read.
	/// </summary>
	internal void CheckVersion(int expectedVersion)
	{
		if (expectedVersion != this.version)
		{
			throw new System.InvalidOperationException(ErrorMessages.n);
		}
	}

	private int ComputeHash(T0 item)
	{
		// The HashHelper hash is scrambled with shifts and adds so that low bits, which pick the
		// start slot, depend on all input bits.
		uint hash = (uint)HashHelper.GetNullSafeHashCode(item, comparer);
		hash += ~(hash << 15);
		hash ^= hash >> 10;
		hash += hash << 3;
		hash ^= hash >> 6;
		hash += ~(hash << 11);
		hash ^= hash >> 16;
		hash &= 2147483647u;
		// Zero would read as a free slot, so it is remapped to int.MaxValue.
		if (hash == 0)
		{
			hash = 2147483647u;
		}
		return (int)hash;
	}

	private void GetProbe(int hash, out int index, out int step)
	{
		index = hash & mask;
		// ORing in 1 makes the step odd, so with a power-of-two capacity the probe can reach every
		// slot before repeating.
		step = (hash >> hashShift & mask) | 1;
	}

	private int GetHashAndProbe(T0 item, out int index, out int step)
	{
		int hash = ComputeHash(item);
		GetProbe(hash, out index, out step);
		return hash;
	}

	private void EnsureCapacity(int extra)
	{
		// Every call bumps the version, including an Insert that finds the item already present.
		IncrementVersion();
		if (usedSlots + extra <= growThreshold)
		{
			return;
		}
		// Starting from at least 16 and doubling keeps capacity a power of two. Example: capacity
		// 16, load factor 0.7, usedSlots 11, extra 1 gives 11 < 12 at 16, then 22 ≥ 12, so the
		// table grows to 32.
		int newCapacity = System.Math.Max(capacity, MinimumCapacity);
		while ((int)((float)newCapacity * loadFactor) < usedSlots + extra)
		{
			newCapacity *= 2;
			// Doubling past int range turns the value non-positive, which is reported instead of
			// looping forever.
			if (newCapacity <= 0)
			{
				throw new System.InvalidOperationException(ErrorMessages.r);
			}
		}
		Resize(newCapacity);
	}

	private void Shrink()
	{
		// Example: capacity 128 at load 0.7 gives shrinkThreshold 29; at count 28 the size tried
		// goes 16 (11), 32 (22), then 64 (44 ≥ 28).
		if (count >= shrinkThreshold)
		{
			return;
		}
		// An empty set resizes to 0, which drops the array.
		int newCapacity = 0;
		if (count > 0)
		{
			newCapacity = MinimumCapacity;
			while ((int)((float)newCapacity * loadFactor) < count)
			{
				newCapacity *= 2;
			}
		}
		Resize(newCapacity);
	}

	private int ComputeHashShift(int size)
	{
		// For size 16 the value is 14, whose top bit needs 27 shifts to reach bit 30, so the step
		// uses the hash's top four bits.
		int value = size - 2;
		int shift = 0;
		while ((value & 0x40000000) == 0)
		{
			value <<= 1;
			shift++;
		}
		return shift;
	}

	private void Resize(int newCapacity)
	{
		Slot[] oldSlots = slots;
		capacity = newCapacity;
		growThreshold = (int)((float)capacity * loadFactor);
		shrinkThreshold = growThreshold / 3;
		// Small tables get threshold 1, so they only shrink once count reaches 0.
		if (shrinkThreshold <= 16)
		{
			shrinkThreshold = 1;
		}
		mask = newCapacity - 1;
		hashShift = ComputeHashShift(newCapacity);
		if (capacity > 0)
		{
			slots = new Slot[capacity];
		}
		else
		{
			slots = null;
		}
		if (oldSlots != null && slots != null)
		{
			for (int oldIndex = 0; oldIndex < oldSlots.Length; oldIndex++)
			{
				Slot oldSlot = oldSlots[oldIndex];
				int hash = oldSlot.GetHashBits();
				int index;
				int step;
				GetProbe(hash, out index, out step);
				// Each occupied slot passed over is marked, so later searches continue past it to
				// find the moved entry.
				while (!slots[index].IsFree())
				{
					slots[index].SetMarked(true);
					index = index + step & mask;
				}
				slots[index].SetHashBits(hash);
				slots[index].Value = oldSlot.Value;
			}
		}
		// The rebuilt table has no tombstones, so used slots equal live items.
		usedSlots = count;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int Count()
	{
		return count;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal int Capacity()
	{
		return capacity;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public float LoadFactor()
	{
		return loadFactor;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetLoadFactor(float value)
	{
		// Example: at capacity 32, moving from 0.7 to 0.5 drops growThreshold from 22 to 16; with
		// usedSlots 20 the table grows to 64.
		if (value < 0.25 || value > 0.95)
		{
			throw new System.ArgumentOutOfRangeException("value", (object)value, ErrorMessages.s);
		}
		IncrementVersion();
		bool growing = value < loadFactor;
		loadFactor = value;
		growThreshold = (int)(capacity * loadFactor);
		shrinkThreshold = growThreshold / 3;
		if (shrinkThreshold <= 16)
		{
			shrinkThreshold = 1;
		}
		// A larger factor can only allow shrinking, while a smaller one may force growth.
		if (!growing)
		{
			Shrink();
		}
		else
		{
			EnsureCapacity(0);
		}
	}

	/// <summary>
	/// Returns true when the item was added; otherwise existing gets the stored equal item, which
	/// is swapped for item when replace is set.
	/// </summary>
	public bool Insert(T0 item, bool replace, out T0 existing)
	{
		// Remembers the first free slot seen, so a tombstone on the chain is reused.
		int freeIndex = -1;
		bool marking = true;
		EnsureCapacity(1);
		int index;
		int step;
		int hash = GetHashAndProbe(item, out index, out step);
		while (true)
		{
			// While marking is still set, a marked free slot does not end the search, since an
			// equal item may lie further along the chain.
			if (slots[index].IsFree())
			{
				if (freeIndex == -1)
				{
					freeIndex = index;
				}
				if (!marking || !slots[index].IsMarked())
				{
					break;
				}
			}
			else if (slots[index].GetHashBits() == hash && comparer.Equals(slots[index].Value, item))
			{
				existing = slots[index].Value;
				if (replace)
				{
					slots[index].Value = item;
				}
				return false;
			}
			else if (!slots[index].IsMarked())
			{
				// An unmarked occupied slot ends the chain, but if no free slot has been seen yet
				// it is marked so the new entry's position stays reachable.
				if (freeIndex >= 0)
				{
					break;
				}
				slots[index].SetMarked(true);
				marking = false;
			}
			index = index + step & mask;
		}
		slots[freeIndex].SetHashBits(hash);
		slots[freeIndex].Value = item;
		count++;
		// Reusing a marked tombstone adds no used slot, because it was already counted.
		if (!slots[freeIndex].IsMarked())
		{
			usedSlots++;
		}
		existing = default(T0);
		return true;
	}

	public bool Remove(T0 item, out T0 removed)
	{
		IncrementVersion();
		// An empty set returns at once, which also avoids touching a null slots array.
		if (count != 0)
		{
			int index;
			int step;
			int hash = GetHashAndProbe(item, out index, out step);
			while (true)
			{
				if (slots[index].GetHashBits() == hash && comparer.Equals(slots[index].Value, item))
				{
					removed = slots[index].Value;
					slots[index].Clear();
					count--;
					// A marked slot stays counted in usedSlots as a tombstone until the next
					// Resize.
					if (!slots[index].IsMarked())
					{
						usedSlots--;
					}
					Shrink();
					return true;
				}
				if (!slots[index].IsMarked())
				{
					break;
				}
				index = index + step & mask;
			}
		}
		removed = default(T0);
		return false;
	}

	public bool Find(T0 item, bool replace, out T0 found)
	{
		if (count != 0)
		{
			int index;
			int step;
			int hash = GetHashAndProbe(item, out index, out step);
			while (true)
			{
				if (slots[index].GetHashBits() == hash && comparer.Equals(slots[index].Value, item))
				{
					found = slots[index].Value;
					if (replace)
					{
						slots[index].Value = item;
					}
					return true;
				}
				if (!slots[index].IsMarked())
				{
					break;
				}
				index = index + step & mask;
			}
		}
		found = default(T0);
		return false;
	}

	/// <summary>
	/// The check runs after each item when the caller resumes, so a change made mid-loop throws on
	/// the next MoveNext; Find with replace changes no version.
	/// </summary>
	public System.Collections.Generic.IEnumerator<T0> GetEnumerator()
	{
		if (count <= 0)
		{
			yield break;
		}
		int expectedVersion = version;
		Slot[] currentSlots = slots;
		for (int index = 0; index < currentSlots.Length; index++)
		{
			Slot slot = currentSlots[index];
			if (!slot.IsFree())
			{
				yield return slot.Value;
				CheckVersion(expectedVersion);
			}
		}
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	public OpenHashSet<T0> ConvertAll(System.Converter<T0, T0> converter)
	{
		OpenHashSet<T0> copy = new OpenHashSet<T0>(comparer);
		copy.count = count;
		copy.usedSlots = usedSlots;
		copy.capacity = capacity;
		copy.loadFactor = loadFactor;
		copy.growThreshold = growThreshold;
		copy.shrinkThreshold = shrinkThreshold;
		copy.mask = mask;
		copy.hashShift = hashShift;
		if (this.slots != null)
		{
			// Slot is a struct, so the clone copies each hash, mark and value.
			copy.slots = (Slot[])slots.Clone();
			if (converter != null)
			{
				for (int index = 0; index < copy.slots.Length; index++)
				{
					if (!copy.slots[index].IsFree())
					{
						// The stored hash stays that of the old value, so the copy finds converted
						// values only if they hash the same under the comparer.
						copy.slots[index].Value = converter(copy.slots[index].Value);
					}
				}
			}
		}
		return copy;
	}

	void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		if (info == null)
		{
			throw new System.ArgumentNullException("info");
		}
		info.AddValue("equalityComparer", (object)comparer, typeof(System.Collections.Generic.IEqualityComparer<T0>));
		info.AddValue("loadFactor", (object)loadFactor, typeof(float));
		// The array is sized by count and filled in slot order from occupied slots.
		T0[] items = new T0[count];
		int itemIndex = 0;
		Slot[] currentSlots = slots;
		if (currentSlots != null)
		{
			for (int index = 0; index < currentSlots.Length; index++)
			{
				Slot slot = currentSlots[index];
				if (!slot.IsFree())
				{
					items[itemIndex++] = slot.Value;
				}
			}
		}
		info.AddValue("items", (object)items, typeof(T0[]));
	}

	protected OpenHashSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		serializationInfo = info;
	}

	/// <summary>
	/// Items are rebuilt here rather than in the constructor, and serializationInfo is cleared at
	/// the end so a repeated callback does nothing.
	/// </summary>
	void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
	{
		if (serializationInfo == null)
		{
			return;
		}
		loadFactor = serializationInfo.GetSingle("loadFactor");
		comparer = (System.Collections.Generic.IEqualityComparer<T0>)serializationInfo.GetValue("equalityComparer", typeof(System.Collections.Generic.IEqualityComparer<T0>));
		T0[] items = (T0[])serializationInfo.GetValue("items", typeof(T0[]));
		// Sizing once for all items avoids repeated resizes during the inserts.
		EnsureCapacity(items.Length);
		for (int index = 0; index < items.Length; index++)
		{
			T0 existing;
			// Items equal under the restored comparer merge, and the later one is kept.
			Insert(items[index], true, out existing);
		}
		serializationInfo = null;
	}
}

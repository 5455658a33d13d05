/*
 * Collects (code, node) entries from calls that each carry an int hash and exports them as one
 * CharRange array sorted by code, plus a merged PairBitSet and the Tracker constraint. Calls are
 * grouped into buckets kept in ascending hash order. Each code not accepted by
 * PairBitSet.IsValidSlot lives in at most one bucket, and when several hashes supply it the lowest
 * hash keeps it. Slot codes go to the bucket's Summary instead. Export merges the buckets and then
 * resets the table, keeping bucket objects for reuse.
 */
using System;
using Valrozo.Documents.Transform;

internal struct EntryTable
{
	/// <summary>
	/// Entries holds EntryCount items sorted by ushort code, Lookup records which codes are in
	/// Entries, Summary takes slot codes, and Revision is where TryFind resumes its scan.
	/// </summary>
	private class EntryBucket
	{
		public int EntryCount;

		public PairBitSet Summary;

		public int Revision;

		public int Hash;

		public CharRange[] Entries;

		public Constraint Lookup;

		public EntryBucket(int hash)
		{
			this.Hash = hash;
			this.Entries = new CharRange[50];
		}

		public void Reset(int hash)
		{
			this.Hash = hash;
			this.Summary.Reset();
			this.Lookup.Clear();
			this.EntryCount = 0;
			this.Revision = 0;
		}
	}

	internal FormatTreeStore Document;

	/// <summary>
	/// Union of codes inserted since the last Reset; RemoveEntry never takes codes out, so it only
	/// rules out codes that are surely absent before TryFind searches.
	/// </summary>
	internal Constraint Tracker;

	private EntryBucket[] buckets;

	private int bucketCount;

	/// <summary>
	/// Bucket used by the previous call, or -1 after Reset; FindBucket checks it first, so a run of
	/// calls with one hash skips the search.
	/// </summary>
	private int lastBucket;

	private int entryTotal;

	internal EntryTable(FormatTreeStore document)
	{
		this.Document = document;
		this.Tracker = default(Constraint);
		this.buckets = null;
		this.bucketCount = 0;
		this.lastBucket = -1;
		this.entryTotal = 0;
	}

	public void Reset()
	{
		this.Tracker.Clear();
		this.bucketCount = 0;
		this.lastBucket = -1;
		this.entryTotal = 0;
	}

	/// <summary>
	/// Bucket objects survive Reset and are reinitialised here, so their Entries arrays are reused.
	/// </summary>
	private void EnsureBucket(int index, int hash)
	{
		if (this.buckets == null)
		{
			this.buckets = new EntryBucket[4];
		}
		else if (index == this.buckets.Length)
		{
			// Lengths go 4, 8, 16, so a seventeenth distinct hash between resets throws.
			if (index == 16)
			{
				throw new LimitExceededException("InputDocumentTooComplex");
			}
			EntryBucket[] grown = new EntryBucket[this.buckets.Length * 2];
			Array.Copy(this.buckets, 0, grown, 0, this.buckets.Length);
			this.buckets = grown;
		}
		if (this.buckets[index] != null)
		{
			this.buckets[index].Reset(hash);
		}
		else
		{
			this.buckets[index] = new EntryBucket(hash);
		}
	}

	private int FindBucket(int hash)
	{
		int index = this.lastBucket;
		// After Reset bucketCount is 0, so this creates bucket 0.
		if (index == -1)
		{
			index = this.bucketCount++;
			this.EnsureBucket(index, hash);
		}
		else if (this.buckets[index].Hash != hash)
		{
			// Finds the first bucket whose Hash is not below hash; a missing hash gets a bucket
			// appended and rotated into that place. Example: hashes 10 and 30 with hash 20 stop at
			// index 1, the new bucket is made at 2, 30 shifts up and 20 lands at 1.
			index = this.bucketCount - 1;
			while (index >= 0 && this.buckets[index].Hash >= hash)
			{
				index--;
			}
			index++;
			if (index == this.bucketCount || this.buckets[index].Hash != hash)
			{
				this.EnsureBucket(this.bucketCount, hash);
				if (index < this.bucketCount)
				{
					EntryBucket created = this.buckets[this.bucketCount];
					for (int i = this.bucketCount - 1; i >= index; i--)
					{
						this.buckets[i + 1] = this.buckets[i];
					}
					this.buckets[index] = created;
				}
				this.bucketCount++;
			}
		}
		this.lastBucket = index;
		return index;
	}

	private void InsertEntry(int bucket, Opcode code, Operand node)
	{
		EntryBucket target = this.buckets[bucket];
		// Shift larger codes up one so Entries stays sorted by code.
		int index = target.EntryCount - 1;
		while (index >= 0 && (ushort)target.Entries[index].GetCode() > (ushort)code)
		{
			target.Entries[index + 1] = target.Entries[index];
			index--;
		}
		target.EntryCount++;
		target.Entries[index + 1].Set(code, node);
		target.Lookup.Include(code);
		this.Tracker.Include(code);
		this.entryTotal++;
	}

	private void RemoveEntry(int bucket, int index)
	{
		EntryBucket target = this.buckets[bucket];
		target.Lookup.Exclude(target.Entries[index].GetCode());
		Operand node = target.Entries[index].GetNode();
		// The table owns one reference per stored refcounted node, dropped here on removal.
		if (node.IsRefCounted())
		{
			this.Document.Release(target.Entries[index].GetNode());
		}
		target.EntryCount--;
		for (int i = index; i < target.EntryCount; i++)
		{
			target.Entries[i] = target.Entries[i + 1];
		}
		this.entryTotal--;
	}

	private bool TryFind(Opcode code, out int bucket, out int index)
	{
		for (bucket = 0; bucket < this.bucketCount; bucket++)
		{
			EntryBucket target = this.buckets[bucket];
			if (!target.Lookup.Contains(code))
			{
				continue;
			}
			int start = 0;
			int count = target.EntryCount;
			CharRange[] entries = target.Entries;
			// Lookups in ascending code order hit entries[Revision] directly and advance it; if
			// that code is smaller the scan starts after it, otherwise from 0. Buckets go in
			// ascending hash order, so the first match is the lowest-hash holder.
			index = target.Revision;
			if (index < count)
			{
				if (entries[index].GetCode() == code)
				{
					target.Revision++;
					return true;
				}
				if ((ushort)entries[index].GetCode() < (ushort)code)
				{
					start = index + 1;
				}
			}
			for (index = start; index < count; index++)
			{
				if (entries[index].GetCode() == code)
				{
					target.Revision = index + 1;
					return true;
				}
				if ((ushort)entries[index].GetCode() > (ushort)code)
				{
					break;
				}
			}
		}
		index = -1;
		return false;
	}

	private void Place(int bucket, Opcode code, Operand node)
	{
		// Slot codes never enter Entries.
		if (PairBitSet.IsValidSlot(code))
		{
			this.buckets[bucket].Summary.SetSlotValue(code, node);
			return;
		}
		int foundBucket;
		int foundIndex;
		if (this.Tracker.Contains(code) && this.TryFind(code, out foundBucket, out foundIndex))
		{
			// A lower-hash bucket already holds this code and keeps it, so the incoming node and
			// its reference are dropped.
			if (foundBucket < bucket)
			{
				if (node.IsRefCounted())
				{
					this.Document.Release(node);
				}
				return;
			}
			// Same bucket: the new node replaces the old, except that two additive nodes whose
			// existing one is not refcounted are summed, e.g. amounts 3 and 4 become one Emf node
			// of amount 7.
			if (foundBucket == bucket)
			{
				CharRange[] entries = this.buckets[bucket].Entries;
				Operand existing = entries[foundIndex].GetNode();
				if (existing.IsRefCounted())
				{
					this.Document.Release(entries[foundIndex].GetNode());
				}
				else if (existing.IsAdditive() && node.IsAdditive())
				{
					node = new Operand(ValueKind.Emf, existing.Amount() + node.Amount());
				}
				entries[foundIndex].SetNode(node);
				return;
			}
			// A higher-hash bucket holds the code, so it moves here and that entry's node is
			// released.
			this.RemoveEntry(foundBucket, foundIndex);
		}
		this.InsertEntry(bucket, code, node);
	}

	/// <summary>
	/// The node's reference passes to the table, since Place may release it.
	/// </summary>
	public void Add(int hash, Opcode code, Operand node)
	{
		int bucket = this.FindBucket(hash);
		this.Place(bucket, code, node);
	}

	public void Set(int hash, CharRange range)
	{
		int bucket = this.FindBucket(hash);
		this.Place(bucket, range.GetCode(), range.GetNode());
	}

	public void Transfer(int hash, int slot)
	{
		int bucket = this.FindBucket(hash);
		SlotCursor cursor = this.Document.GetCursor(slot);
		this.buckets[bucket].Summary.UnionWith(cursor.GetNode());
		CharRange[] items = cursor.GetItems();
		if (items == null)
		{
			return;
		}
		for (int i = 0; i < items.Length; i++)
		{
			CharRange item = items[i];
			// Take a reference for the table's copy, because Place may release the node while the
			// slot's items keep theirs.
			if (item.GetNode().IsRefCounted())
			{
				this.Document.AddRef(item.GetNode());
			}
			this.Place(bucket, item.GetCode(), item.GetNode());
		}
	}

	public void AddRange(int hash, PairBitSet attributes, CharRange[] ranges)
	{
		int bucket = this.FindBucket(hash);
		this.buckets[bucket].Summary.UnionWith(attributes);
		if (ranges == null)
		{
			return;
		}
		for (int i = 0; i < ranges.Length; i++)
		{
			CharRange range = ranges[i];
			if (range.GetNode().IsRefCounted())
			{
				this.Document.AddRef(range.GetNode());
			}
			this.Place(bucket, range.GetCode(), range.GetNode());
		}
	}

	/// <summary>
	/// Consumes the table: entries, with the references they hold, move to the output and Reset
	/// then empties it without releasing them.
	/// </summary>
	public void Export(out CharRange[] entries, out PairBitSet attributes, out Constraint constraint)
	{
		attributes = default(PairBitSet);
		constraint = this.Tracker;
		for (int bucket = 0; bucket < this.bucketCount; bucket++)
		{
			attributes.MergeFrom(this.buckets[bucket].Summary);
		}
		if (this.entryTotal == 0)
		{
			entries = null;
		}
		else
		{
			entries = new CharRange[this.entryTotal];
			if (this.bucketCount == 1)
			{
				Array.Copy(this.buckets[0].Entries, 0, entries, 0, this.entryTotal);
			}
			else if (this.bucketCount == 2)
			{
				CharRange[] first = this.buckets[0].Entries;
				CharRange[] second = this.buckets[1].Entries;
				int firstIndex = 0;
				int secondIndex = 0;
				int firstCount = this.buckets[0].EntryCount;
				int secondCount = this.buckets[1].EntryCount;
				int position = 0;
				while (firstIndex < firstCount)
				{
					// Codes are unique across buckets, so ties never arise; once the first bucket
					// is exhausted the second's remainder is copied.
					if (secondIndex == secondCount || (ushort)first[firstIndex].GetCode() <= (ushort)second[secondIndex].GetCode())
					{
						entries[position++] = first[firstIndex++];
					}
					else
					{
						entries[position++] = second[secondIndex++];
					}
				}
				while (secondIndex < secondCount)
				{
					entries[position++] = second[secondIndex++];
				}
			}
			else
			{
				// With three or more buckets, each code above Opcode.None up to 50 is tried in
				// ascending order and taken from whichever bucket holds it.
				Opcode code = Opcode.None;
				int position = 0;
				while ((ushort)code < 50)
				{
					code++;
					int foundBucket;
					int foundIndex;
					if (this.Tracker.Contains(code) && this.TryFind(code, out foundBucket, out foundIndex))
					{
						entries[position++] = this.buckets[foundBucket].Entries[foundIndex];
					}
				}
			}
		}
		this.Reset();
	}
}

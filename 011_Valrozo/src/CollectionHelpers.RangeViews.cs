partial class CollectionHelpers
{
	[global::System.Reflection.DefaultMember("Item")]
	internal partial class RangeCollection<T0> : ViewBase<T0>, global::System.Collections.Generic.ICollection<T0>, global::System.ICloneable
	{
		public global::System.Collections.Generic.IList<T0> AsList()
		{
			// Wraps the whole collection in forward order, with MatchAll as the tester and
			// entireCollection true, so Count and GetItem go straight to the owner instead of
			// searching the tree.
			return new RangeCollection<T0>.IndexedView(this, new KeySearch<T0>.MatchFunc(this.tree.MatchAll), true, false);
		}

		public RangeCollection<T0>.FilteredView Descending()
		{
			// Uses the same whole-collection tester as AsList but with reversed set, so
			// enumeration, indexing, First and Last run from the end.
			return new RangeCollection<T0>.FilteredView(this, new KeySearch<T0>.MatchFunc(this.tree.MatchAll), true, true);
		}

		public RangeCollection<T0>.FilteredView Between(T0 from, bool fromInclusive, T0 to, bool toInclusive)
		{
		    // Range views pass entireCollection false, so every count, index and lookup goes
		    // through the tester and the tree's range searches.
		    return new RangeCollection<T0>.FilteredView(this, this.tree.BetweenTester(from, fromInclusive, to, toInclusive), false, false);
		}

		public RangeCollection<T0>.FilteredView Above(T0 from, bool fromInclusive)
		{
		    return new RangeCollection<T0>.FilteredView(this, this.tree.AboveTester(from, fromInclusive), false, false);
		}

		public RangeCollection<T0>.FilteredView Below(T0 to, bool toInclusive)
		{
		    return new RangeCollection<T0>.FilteredView(this, this.tree.BelowTester(to, toInclusive), false, false);
		}

		[global::System.Serializable]
		[global::System.Reflection.DefaultMember("Item")]
		private partial class IndexedView : ListBase2<T0>
		{
			public IndexedView(CollectionHelpers.RangeCollection<T0> owner, KeySearch<T0>.MatchFunc rangeTester, bool entireCollection, bool reversed)
			{
				// The view holds no items of its own; it reads the owner on each call, so later
				// changes to the owner show through.
				this.owner = owner;
				this.rangeTester = rangeTester;
				this.entireCollection = entireCollection;
				this.reversed = reversed;
			}

			public override int Count
			{
				get
				{
					if (this.entireCollection)
					{
						return this.owner.Count;
					}
					// Counts the items the tester accepts, recomputed on every read.
					return this.owner.tree.CountRange(this.rangeTester);
				}
			}

			[global::System.Runtime.CompilerServices.SpecialName]
			public override T0 GetItem(int index)
			{
			    if (this.entireCollection)
			    {
			        if (!this.reversed)
			        {
			            return this.owner.GetItem(index);
			        }
			        // Mirrors the index: with Count 5, index 0 gives owner index 4.
			        return this.owner.GetItem(this.owner.Count - 1 - index);
			    }
			    T0 bound;
			    // Both bounds are looked up again on each call; the out value is not used here.
			    int first = this.owner.tree.FirstIndexInRange(this.rangeTester, out bound);
			    int last = this.owner.tree.LastIndexInRange(this.rangeTester, out bound);
			    // A negative first or last means no item is in range, so any index fails;
			    // otherwise the view holds last - first + 1 items.
			    if (first < 0 || last < 0 || index < 0 || index >= last - first + 1)
			    {
			        throw new global::System.ArgumentOutOfRangeException(Module.Decode("", 13));
			    }
			    if (!this.reversed)
			    {
			        return this.owner.GetItem(first + index);
			    }
			    // With first 3 and last 7, index 1 gives owner index 4 forward and 6 reversed.
			    return this.owner.GetItem(last - index);
			}

			public override int IndexOf(T0 item)
			{
			    if (this.entireCollection)
			    {
			        if (!this.reversed)
			        {
			            return this.owner.IndexOf(item);
			        }
			        int index = this.owner.IndexOf(item);
			        if (index < 0)
			        {
			            return -1;
			        }
			        return this.owner.Count - 1 - index;
			    }
			    // A nonzero tester result means the item lies outside the range, so it cannot be
			    // in the view.
			    if (this.rangeTester(item) != 0)
			    {
			        return -1;
			    }
			    T0 bound;
			    if (!this.reversed)
			    {
			        int found = this.owner.tree.FindIndex(item, true);
			        if (found < 0)
			        {
			            return -1;
			        }
			        // Turns the tree position into a view offset: an item at 5 with first 3 gives
			        // 2.
			        return found - this.owner.tree.FirstIndexInRange(this.rangeTester, out bound);
			    }
			    int position = this.owner.tree.FindIndex(item, false);
			    if (position < 0)
			    {
			        return -1;
			    }
			    // Counts back from the last in-range position: last 7 and an item at 4 give 3.
			    return this.owner.tree.LastIndexInRange(this.rangeTester, out bound) - position;
			}
		}

		[global::System.Serializable]
		[global::System.Reflection.DefaultMember("Item")]
		public partial class FilteredView : ViewBase<T0>, global::System.Collections.Generic.ICollection<T0>
		{
			internal FilteredView(CollectionHelpers.RangeCollection<T0> owner, KeySearch<T0>.MatchFunc rangeTester, bool entireCollection, bool reversed)
			{
				this.owner = owner;
				this.rangeTester = rangeTester;
				this.entireCollection = entireCollection;
				this.reversed = reversed;
			}

			/// <summary>
			/// The tester returns zero for items inside the range; Add, Remove, Contains and
			/// IndexOf all screen items with it first.
			/// </summary>
			private bool IsInRange(T0 item)
			{
				return this.rangeTester(item) == 0;
			}

			public sealed override global::System.Collections.Generic.IEnumerator<T0> GetEnumerator()
			{
				if (this.reversed)
				{
					// A whole-collection view uses MatchAll, so this walks every item backwards.
					return this.owner.tree.EnumerateRangeReversed(this.rangeTester).GetEnumerator();
				}
				return this.owner.tree.EnumerateRange(this.rangeTester).GetEnumerator();
			}

			[global::System.Runtime.CompilerServices.SpecialName]
			public sealed override int GetCount()
			{
				if (this.entireCollection)
				{
					return this.owner.Count;
				}
				return this.owner.tree.CountRange(this.rangeTester);
			}

			public sealed override void Clear()
			{
				if (this.entireCollection)
				{
					this.owner.Clear();
					return;
				}
				// Removes from the owner only the items the tester accepts; other items stay.
				this.owner.tree.DeleteRange(this.rangeTester);
			}

			public bool Add(T0 item)
			{
			    if (!this.IsInRange(item))
			    {
			        // Items outside the range are rejected rather than added, since the view could
			        // not show them.
			        throw new global::System.ArgumentException(Messages.ItemOutOfRange, Module.Decode("", 7));
			    }
			    // The owner's result is passed back, so a false from the owner is returned
			    // unchanged.
			    return this.owner.Add(item);
			}

			void global::System.Collections.Generic.ICollection<T0>.Add(T0 item)
			{
				// ICollection's Add returns nothing, so the bool is dropped.
				this.Add(item);
			}

			public sealed override bool Remove(T0 item)
			{
				if (!this.IsInRange(item))
				{
					// Out-of-range items are answered without asking the owner.
					return false;
				}
				return this.owner.Remove(item);
			}

			public sealed override bool Contains(T0 item)
			{
				if (!this.IsInRange(item))
				{
					return false;
				}
				return this.owner.Contains(item);
			}

			public int IndexOf(T0 item)
			{
			    T0 bound;
			    if (this.entireCollection)
			    {
			        if (!this.reversed)
			        {
			            return this.owner.tree.FindIndex(item, true);
			        }
			        int index = this.owner.tree.FindIndex(item, false);
			        if (index < 0)
			        {
			            return -1;
			        }
			        // Reversed whole-collection views mirror the owner's position; for example,
			        // position 1 of 5 becomes 3.
			        return this.owner.Count - 1 - index;
			    }
			    if (!this.IsInRange(item))
			    {
			        return -1;
			    }
			    if (!this.reversed)
			    {
			        int found = this.owner.tree.FindIndex(item, true);
			        if (found < 0)
			        {
			            return -1;
			        }
			        return found - this.owner.tree.FirstIndexInRange(this.rangeTester, out bound);
			    }
			    int position = this.owner.tree.FindIndex(item, false);
			    if (position < 0)
			    {
			        return -1;
			    }
			    return this.owner.tree.LastIndexInRange(this.rangeTester, out bound) - position;
			}

			[global::System.Runtime.CompilerServices.SpecialName]
			public T0 GetItem(int index)
			{
			    if (this.entireCollection)
			    {
			        if (!this.reversed)
			        {
			            return this.owner.GetItem(index);
			        }
			        return this.owner.GetItem(this.owner.Count - 1 - index);
			    }
			    T0 bound;
			    int first = this.owner.tree.FirstIndexInRange(this.rangeTester, out bound);
			    int last = this.owner.tree.LastIndexInRange(this.rangeTester, out bound);
			    if (first < 0 || last < 0 || index < 0 || index >= last - first + 1)
			    {
			        throw new global::System.ArgumentOutOfRangeException(Module.Decode("", 4));
			    }
			    if (!this.reversed)
			    {
			        return this.owner.GetItem(first + index);
			    }
			    return this.owner.GetItem(last - index);
			}

			public global::System.Collections.Generic.IList<T0> AsList()
			{
				// The list shares owner, tester and direction with this view.
				return new RangeCollection<T0>.IndexedView(this.owner, this.rangeTester, this.entireCollection, this.reversed);
			}

			public RangeCollection<T0>.FilteredView Reversed()
			{
				// Returns a new view with the direction flipped; this view is left as it was.
				return new RangeCollection<T0>.FilteredView(this.owner, this.rangeTester, this.entireCollection, !this.reversed);
			}

			public T0 First()
			{
			    T0 item;
			    int index;
			    if (!this.reversed)
			    {
			        // The range search also hands back the item at the bound, which is what gets
			        // returned.
			        index = this.owner.tree.FirstIndexInRange(this.rangeTester, out item);
			    }
			    else
			    {
			        // Reversed views start from the top of the range.
			        index = this.owner.tree.LastIndexInRange(this.rangeTester, out item);
			    }
			    if (index < 0)
			    {
			        // A negative index means the tester accepted no item.
			        throw new global::System.InvalidOperationException(Messages.CollectionEmpty);
			    }
			    return item;
			}

			public T0 Last()
			{
			    T0 item;
			    int index;
			    if (!this.reversed)
			    {
			        index = this.owner.tree.LastIndexInRange(this.rangeTester, out item);
			    }
			    else
			    {
			        // Mirrors First: reversed views end at the bottom of the range.
			        index = this.owner.tree.FirstIndexInRange(this.rangeTester, out item);
			    }
			    if (index < 0)
			    {
			        throw new global::System.InvalidOperationException(Messages.CollectionEmpty);
			    }
			    return item;
			}
		}

		private sealed partial class MembershipTest
		{
			public MembershipTest()
			{
			}

			public bool Contains(T0 item)
			{
				// Membership is answered by the referenced collection's own Contains.
				return this.collection.Contains(item);
			}
		}
	}
}

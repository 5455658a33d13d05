/*
 * Gives a tree view over node entries held in a FormatTreeStore: a FormatNode is only a store
 * reference plus an index, and every read or write goes straight to store.Nodes[index], so copies
 * of one handle see each other's changes. Children form a doubly linked list through Parent,
 * First, Last, Previous and Next, with 0 meaning no node, and At turns 0 back into None.
 * Attributes live in two places: codes PairBitSet accepts as slots go into the entry's Flags, all
 * others into its Properties array, and Collect merges both for the two enumerators.
 */
using System;

/// <summary>
/// A node of the format tree: a handle on its entry in the store (FormatTreeStore). Index 0 is the null node.
/// </summary>
internal struct FormatNode
{
	/// <summary>
	/// default gives index 0 and a null store; every member that reads store.Nodes needs a handle
	/// made with a real store.
	/// </summary>
	internal static readonly FormatNode None = default(FormatNode);

	private FormatTreeStore store;

	private int index;

	internal FormatNode(FormatTreeStore store, int index)
	{
		this.store = store;
		this.index = index;
	}

	internal int Index()
	{
		return this.index;
	}

	public bool IsNull()
	{
		return this.index == 0;
	}

	/// <summary>
	/// Compares indices only, so handles on different stores with the same index count as the same.
	/// </summary>
	public static bool AreSame(FormatNode first, FormatNode second)
	{
		return first.index == second.index;
	}

	public static bool AreDifferent(FormatNode first, FormatNode second)
	{
		return first.index != second.index;
	}

	public ElementKind Kind()
	{
		return this.store.Nodes[this.index].Kind;
	}

	private FormatNode At(int node)
	{
		// Maps link value 0 to None, so a walk ends on a handle equal to End().
		return (node == 0) ? None : new FormatNode(this.store, node);
	}

	public FormatNode Parent()
	{
		return this.At(this.store.Nodes[this.index].Parent);
	}

	public FormatNode FirstChild()
	{
		return this.At(this.store.Nodes[this.index].First);
	}

	public FormatNode LastChild()
	{
		return this.At(this.store.Nodes[this.index].Last);
	}

	public FormatNode NextSibling()
	{
		return this.At(this.store.Nodes[this.index].Next);
	}

	public FormatNode PreviousSibling()
	{
		return this.At(this.store.Nodes[this.index].Previous);
	}

	/// <summary>
	/// The node after the last child, where a walk over the children ends.
	/// </summary>
	public FormatNode End()
	{
		// Because missing links come back as None, a loop can step with NextSibling while
		// AreDifferent(child, child.End()).
		return None;
	}

	public bool HasChildren()
	{
		return this.store.Nodes[this.index].First != 0;
	}

	public bool IsVisible()
	{
		return this.store.Nodes[this.index].Visible;
	}

	public void SetVisible(bool visible)
	{
		this.store.Nodes[this.index].Visible = visible;
	}

	public uint TextBegin()
	{
		return this.store.Nodes[this.index].TextBegin;
	}

	public uint TextEnd()
	{
		return this.store.Nodes[this.index].TextEnd;
	}

	internal void SetTextEnd(uint position)
	{
		this.store.Nodes[this.index].TextEnd = position;
	}

	public void Append(FormatNode child)
	{
		// The child's old links are overwritten, not unlinked, so a child still under another
		// parent has to be taken out with Remove first or its old siblings keep pointing at it.
		ref FormatTreeStore.NodeEntry node = ref this.store.Nodes[child.index];
		node.Parent = this.index;
		node.Next = 0;
		// Links after the current last child; with no children yet the child also becomes First,
		// so First and Last are either both 0 or both set.
		node.Previous = this.store.Nodes[this.index].Last;
		if (node.Previous != 0)
		{
			this.store.Nodes[node.Previous].Next = child.index;
		}
		else
		{
			this.store.Nodes[this.index].First = child.index;
		}
		this.store.Nodes[this.index].Last = child.index;
	}

	public void Prepend(FormatNode child)
	{
		ref FormatTreeStore.NodeEntry node = ref this.store.Nodes[child.index];
		node.Parent = this.index;
		node.Previous = 0;
		// Mirror of Append: with no children yet the child also becomes Last.
		node.Next = this.store.Nodes[this.index].First;
		if (node.Next != 0)
		{
			this.store.Nodes[node.Next].Previous = child.index;
		}
		else
		{
			this.store.Nodes[this.index].Last = child.index;
		}
		this.store.Nodes[this.index].First = child.index;
	}

	/// <summary>
	/// Puts node in front of this one, under the same parent.
	/// </summary>
	public void InsertBefore(FormatNode node)
	{
		int parent = this.store.Nodes[this.index].Parent;
		ref FormatTreeStore.NodeEntry entry = ref this.store.Nodes[node.index];
		entry.Parent = parent;
		entry.Next = this.index;
		entry.Previous = this.store.Nodes[this.index].Previous;
		if (entry.Previous != 0)
		{
			this.store.Nodes[entry.Previous].Next = node.index;
		}
		else
		{
			// When this node was the first child, the parent's First now points at the inserted
			// node.
			this.store.Nodes[parent].First = node.index;
		}
		this.store.Nodes[this.index].Previous = node.index;
	}

	/// <summary>
	/// Takes the node out of its parent; it keeps its children.
	/// </summary>
	public void Remove()
	{
		ref FormatTreeStore.NodeEntry node = ref this.store.Nodes[this.index];
		// A node with no parent is left as it is, so a second Remove has no further effect.
		if (node.Parent == 0)
		{
			return;
		}
		if (node.Previous != 0)
		{
			this.store.Nodes[node.Previous].Next = node.Next;
		}
		else
		{
			this.store.Nodes[node.Parent].First = node.Next;
		}
		if (node.Next != 0)
		{
			this.store.Nodes[node.Next].Previous = node.Previous;
		}
		else
		{
			this.store.Nodes[node.Parent].Last = node.Previous;
		}
		// Clearing the links leaves the node detached, ready for Append, Prepend or an insert
		// elsewhere; its First and Last still hold its subtree.
		node.Parent = node.Next = node.Previous = 0;
	}

	/// <summary>
	/// Puts node right after this one, under the same parent.
	/// </summary>
	public void InsertAfter(FormatNode node)
	{
		int parent = this.store.Nodes[this.index].Parent;
		ref FormatTreeStore.NodeEntry entry = ref this.store.Nodes[node.index];
		entry.Parent = parent;
		entry.Previous = this.index;
		entry.Next = this.store.Nodes[this.index].Next;
		if (entry.Next != 0)
		{
			this.store.Nodes[entry.Next].Previous = node.index;
		}
		else
		{
			// When this node was the last child, the parent's Last now points at the inserted
			// node.
			this.store.Nodes[parent].Last = node.index;
		}
		this.store.Nodes[this.index].Next = node.index;
	}

	/// <summary>
	/// The node is the first child of its parent.
	/// </summary>
	public bool IsLeading()
	{
		return this.store.Nodes[this.index].Previous == 0;
	}

	/// <summary>
	/// Ends a move: the node, taken out and put back, is shown again.
	/// </summary>
	public void EndMove() { this.SetVisible(true); }

	public Operand GetAttribute(Opcode code)
	{
		// Slot codes are answered from the flag bits alone and never reach the Properties search.
		if (PairBitSet.IsValidSlot(code))
		{
			return this.store.Nodes[this.index].Flags.GetSlot(code);
		}
		CharRange[] properties = this.store.Nodes[this.index].Properties;
		if (properties != null)
		{
			// Linear search; Operand.Unset comes back both when the array is null and when the
			// code is absent.
			for (int i = 0; i < properties.Length; i++)
			{
				if (properties[i].GetCode() == code)
				{
					return properties[i].GetNode();
				}
			}
		}
		return Operand.Unset;
	}

	public void SetAttribute(Opcode code, Operand value)
	{
		if (PairBitSet.IsValidSlot(code))
		{
			this.store.Nodes[this.index].Flags.SetSlotValue(code, value);
			return;
		}
		CharRange[] properties = this.store.Nodes[this.index].Properties;
		if (properties != null)
		{
			for (int i = 0; i < properties.Length; i++)
			{
				if (properties[i].GetCode() == code)
				{
					// The operand being replaced goes back to the store before the new one is
					// written.
					this.store.Release(properties[i].GetNode());
					properties[i].SetNode(value);
					return;
				}
			}
			// A new code grows the array by one, copying it each time; the resized array is stored
			// back on the entry below.
			Array.Resize(ref properties, properties.Length + 1);
		}
		else
		{
			properties = new CharRange[1];
		}
		properties[properties.Length - 1].Set(code, value);
		this.store.Nodes[this.index].Properties = properties;
	}

	internal void SetProperties(PairBitSet flags, CharRange[] properties)
	{
		// Flags are merged with UnionWith; properties go through SetAttribute one by one, so a
		// code already present is replaced and its old operand released.
		this.store.Nodes[this.index].Flags.UnionWith(flags);
		if (properties != null)
		{
			for (int i = 0; i < properties.Length; i++)
			{
				this.SetAttribute(properties[i].GetCode(), properties[i].GetNode());
			}
		}
	}

	/// <summary>
	/// The node's own properties, flags first, in id order.
	/// </summary>
	public PropertyEnumerator Properties()
	{
		return new PropertyEnumerator(this.Collect(), false);
	}

	/// <summary>
	/// The node's own properties in reverse order.
	/// </summary>
	public ReversePropertyEnumerator ReverseProperties()
	{
		return new ReversePropertyEnumerator(this.Collect());
	}

	private CharRange[] Collect()
	{
		PairBitSet flags = this.store.Nodes[this.index].Flags;
		CharRange[] properties = this.store.Nodes[this.index].Properties;
		int count = (properties != null) ? properties.Length : 0;
		// Room for up to 16 flag entries plus every property, trimmed to the filled length at the
		// end.
		CharRange[] all = new CharRange[count + 16];
		int n = 0;
		// Flag codes 1 to 16 come first, in code order, only where HasHighBit is set; flags 2 and
		// 5 with properties coded 40 and 20 give 2, 5, 20, 40.
		for (int code = 1; code <= 16; code++)
		{
			if (flags.HasHighBit((Opcode)code))
			{
				all[n++].Set((Opcode)code, flags.GetSlot((Opcode)code));
			}
		}
		if (properties != null)
		{
			// Sorts a clone so the entry's own array keeps its insertion order.
			CharRange[] sorted = (CharRange[])properties.Clone();
			Array.Sort(sorted, (x, y) => ((int)x.GetCode()).CompareTo((int)y.GetCode()));
			Array.Copy(sorted, 0, all, n, sorted.Length);
			n += sorted.Length;
		}
		Array.Resize(ref all, n);
		return all;
	}
}

/// <summary>
/// Walks a node's properties in order.
/// </summary>
internal struct PropertyEnumerator
{
	private CharRange[] items;

	private int position;

	internal PropertyEnumerator(CharRange[] items, bool unused)
	{
		this.items = items;
		// Starts before the first item, so MoveNext has to be called before Current.
		this.position = -1;
	}

	public bool MoveNext()
	{
		return ++this.position < this.items.Length;
	}

	public CharRange Current()
	{
		return this.items[this.position];
	}
}

/// <summary>
/// Walks a node's properties in reverse order.
/// </summary>
internal struct ReversePropertyEnumerator
{
	private CharRange[] items;

	private int position;

	internal ReversePropertyEnumerator(CharRange[] items)
	{
		this.items = items;
		// Starts one past the end, so the first MoveNext lands on the last item.
		this.position = items.Length;
	}

	public bool MoveNext()
	{
		return --this.position >= 0;
	}

	public CharRange Current()
	{
		return this.items[this.position];
	}
}

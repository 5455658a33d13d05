/*
 * Keeps an ordered key/value map as a red-black tree, with TreeNode holding the links and colors
 * and TreeEnumerator walking the nodes in key order. One sentinel node, header, stands in for
 * every nil leaf and also stores three shortcuts: its parent is the root, its left is the smallest
 * node and its right is the largest. An empty tree has all three links pointing back at header.
 * Insert and SetItem descend by the comparer and then rebalance. Lookups and Remove start from
 * LowerBound. Enumeration starts at header.Left() and steps with Successor until it reaches the
 * sentinel.
 */
using System;
using System.Collections;

[System.Reflection.DefaultMember("Item")]
internal class RedBlackTree : IEnumerable
{
	private IComparer comparer;
	private TreeNode header;
	private int count;

	public RedBlackTree()
	{
		// The comparer decides ordering and equality for every search, so keys must be mutually
		// comparable under it.
		comparer = System.Collections.Comparer.Default;
		InitSentinel();
	}

	public RedBlackTree(IComparer comparer)
	{
		// The default is assigned before the null check, and the supplied comparer is stored only
		// after the sentinel exists.
		this.comparer = System.Collections.Comparer.Default;
		if (comparer == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
		InitSentinel();
		this.comparer = comparer;
	}

	/// <summary>
	/// Duplicate keys are allowed here, because an equal key compares as not less and so goes
	/// right; SetItem is the path that updates an existing key instead.
	/// </summary>
	public void Insert(object key, object value)
	{
		TreeNode current = header.Parent();
		TreeNode parent = header;
		bool insertLeft = true;
		while (!current.IsNil())
		{
			parent = current;
			insertLeft = comparer.Compare(key, current.Key()) < 0;
			current = insertLeft ? current.Left() : current.Right();
		}
		FixupInsert(insertLeft, parent, key, value);
	}

	/// <summary>
	/// Only the header links are reset, which leaves the old nodes unreachable from this tree.
	/// </summary>
	public void Clear()
	{
		DisposeNodes(header.Parent());
		header.SetRight(header);
		header.SetLeft(header);
		header.SetParent(header);
		count = 0;
	}

	public bool Contains(object key)
	{
		TreeNode node = LowerBound(key);
		if (node != header)
		{
			return comparer.Compare(node.Key(), key) == 0;
		}
		return false;
	}

	/// <summary>
	/// For the sentinel this returns its right link, which is the largest node, so stepping back
	/// from the end lands on the last item.
	/// </summary>
	internal static TreeNode Predecessor(TreeNode node)
	{
		if (node == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		if (node.IsNil())
		{
			return node.Right();
		}
		if (!node.Left().IsNil())
		{
			return Maximum(node.Left());
		}
		TreeNode parent;
		while (!(parent = node.Parent()).IsNil() && node == parent.Left())
		{
			node = parent;
		}
		if (parent.IsNil())
		{
			return node;
		}
		return parent;
	}

	protected void DisposeNodes(TreeNode node)
	{
		while (!node.IsNil())
		{
			DisposeNodes(node.Right());
			node = node.Left();
		}
	}

	public IEnumerator GetEnumerator()
	{
		return new TreeEnumerator(header.Left());
	}

	/// <summary>
	/// When the climb passes the root, the parent found is header, so the successor of the largest
	/// node is the sentinel, which ends enumeration.
	/// </summary>
	internal static TreeNode Successor(TreeNode node)
	{
		if (node == null)
		{
			throw new ArgumentNullException(Module.Decode("", 9));
		}
		if (node.IsNil())
		{
			return node;
		}
		if (!node.Right().IsNil())
		{
			return Minimum(node.Right());
		}
		TreeNode parent;
		while (!(parent = node.Parent()).IsNil() && node == parent.Right())
		{
			node = parent;
		}
		return parent;
	}

	protected void InitSentinel()
	{
		// The sentinel is black (ToggleState.On), so the rebalance loop in FixupInsert stops at
		// the root, whose parent is header.
		header = new TreeNode(null, null, null, null, null, ToggleState.On);
		header.SetIsNil(true);
		header.SetRight(header);
		header.SetLeft(header);
		header.SetParent(header);
		count = 0;
	}

	protected void FixupInsert(bool insertLeft, TreeNode parent, object key, object value)
	{
		// New nodes start red, with both children set to the sentinel; the three header shortcuts
		// are patched before rebalancing.
		TreeNode node = new TreeNode(header, parent, header, key, value);
		count++;
		if (parent == header)
		{
			header.SetRight(node);
			header.SetLeft(node);
			header.SetParent(node);
		}
		else if (insertLeft)
		{
			parent.SetLeft(node);
			// When the new node hangs left of the current minimum, it becomes the new minimum; the
			// right branch does the same for the maximum.
			if (parent == header.Left())
			{
				header.SetLeft(node);
			}
		}
		else
		{
			parent.SetRight(node);
			if (parent == header.Right())
			{
				header.SetRight(node);
			}
		}

		TreeNode current = node;
		// A red parent is never the root, so the grandparent is always a real node. Example with
		// keys 10, 20, 30: 30 goes under red 20, its uncle is the black sentinel, 20 turns black,
		// 10 turns red, and RotateLeft(10) makes 20 the root.
		while (current.Parent().IsRed())
		{
			if (current.Parent() == current.Parent().Parent().Left())
			{
				TreeNode uncle = current.Parent().Parent().Right();
				if (uncle.IsRed())
				{
					// With a red uncle, recoloring pushes the red up two levels and the loop goes
					// on from the grandparent.
					current.Parent().SetColor(ToggleState.On);
					uncle.SetColor(ToggleState.On);
					current.Parent().Parent().SetColor(ToggleState.Off);
					current = current.Parent().Parent();
				}
				else
				{
					// An inner grandchild is first rotated into the outer position, so one
					// rotation at the grandparent finishes the fix.
					if (current == current.Parent().Right())
					{
						current = current.Parent();
						RotateLeft(current);
					}
					current.Parent().SetColor(ToggleState.On);
					current.Parent().Parent().SetColor(ToggleState.Off);
					RotateRight(current.Parent().Parent());
				}
			}
			else
			{
				TreeNode uncle = current.Parent().Parent().Left();
				if (uncle.IsRed())
				{
					current.Parent().SetColor(ToggleState.On);
					uncle.SetColor(ToggleState.On);
					current.Parent().Parent().SetColor(ToggleState.Off);
					current = current.Parent().Parent();
				}
				else
				{
					if (current == current.Parent().Left())
					{
						current = current.Parent();
						RotateRight(current);
					}
					current.Parent().SetColor(ToggleState.On);
					current.Parent().Parent().SetColor(ToggleState.Off);
					RotateLeft(current.Parent().Parent());
				}
			}
		}
		// The root may have been turned red by recoloring, and it must stay black.
		header.Parent().SetColor(ToggleState.On);
	}

	/// <summary>
	/// Finds the first node whose key is at least the given key, or header if there is none. With
	/// keys 10, 20, 30, key 15 yields 20 and key 35 yields header.
	/// </summary>
	protected TreeNode LowerBound(object key)
	{
		TreeNode current = header.Parent();
		TreeNode result = header;
		while (!current.IsNil())
		{
			if (comparer.Compare(current.Key(), key) >= 0)
			{
				result = current;
				current = current.Left();
			}
			else
			{
				current = current.Right();
			}
		}
		return result;
	}

	protected void RotateLeft(TreeNode node)
	{
		TreeNode pivot = node.Right();
		node.SetRight(pivot.Left());
		if (!pivot.Left().IsNil())
		{
			pivot.Left().SetParent(node);
		}
		pivot.SetParent(node.Parent());
		// The root is tracked through header.Parent(), so a rotation at the root has to update the
		// sentinel rather than a real parent.
		if (node == header.Parent())
		{
			header.SetParent(pivot);
		}
		else if (node == node.Parent().Left())
		{
			node.Parent().SetLeft(pivot);
		}
		else
		{
			node.Parent().SetRight(pivot);
		}
		pivot.SetLeft(node);
		node.SetParent(pivot);
	}

	internal static TreeNode Maximum(TreeNode node)
	{
		while (!node.Right().IsNil())
		{
			node = node.Right();
		}
		return node;
	}

	internal static TreeNode Minimum(TreeNode node)
	{
		while (!node.Left().IsNil())
		{
			node = node.Left();
		}
		return node;
	}

	public void Remove(object key)
	{
		TreeNode node = LowerBound(key);
		if (node.IsNil() || comparer.Compare(node.Key(), key) != 0)
		{
			return;
		}

		// A node with two children is swapped with its successor, the minimum of its right
		// subtree, which has no left child; that makes child the successor's right subtree.
		TreeNode replacement = node;
		TreeNode child;
		TreeNode childParent;
		if (replacement.Left().IsNil())
		{
			child = replacement.Right();
		}
		else if (replacement.Right().IsNil())
		{
			child = replacement.Left();
		}
		else
		{
			replacement = Successor(node);
			child = replacement.Right();
		}

		if (replacement != node)
		{
			// The successor takes the removed node's place in the tree. The colors are then
			// swapped, so node.Color() afterwards holds the color of the position that was
			// actually vacated, which the check below relies on.
			node.Left().SetParent(replacement);
			replacement.SetLeft(node.Left());
			if (replacement != node.Right())
			{
				childParent = replacement.Parent();
				if (!child.IsNil())
				{
					child.SetParent(childParent);
				}
				// The successor is the leftmost node of the right subtree, so its former slot is
				// always its parent's left link.
				childParent.SetLeft(child);
				replacement.SetRight(node.Right());
				node.Right().SetParent(replacement);
			}
			else
			{
				childParent = replacement;
			}

			if (header.Parent() == node)
			{
				header.SetParent(replacement);
			}
			else if (node.Parent().Left() == node)
			{
				node.Parent().SetLeft(replacement);
			}
			else
			{
				node.Parent().SetRight(replacement);
			}
			replacement.SetParent(node.Parent());
			ToggleState color = node.Color();
			node.SetColor(replacement.Color());
			replacement.SetColor(color);
		}
		else
		{
			childParent = node.Parent();
			if (!child.IsNil())
			{
				child.SetParent(childParent);
			}
			if (header.Parent() == node)
			{
				header.SetParent(child);
			}
			else if (childParent.Left() == node)
			{
				childParent.SetLeft(child);
			}
			else
			{
				childParent.SetRight(child);
			}

			// The min/max shortcuts are refreshed only in this branch, since a node with two
			// children can be neither the smallest nor the largest.
			if (header.Left() == node)
			{
				header.SetLeft(child.IsNil() ? childParent : Minimum(child));
			}
			if (header.Right() == node)
			{
				header.SetRight(child.IsNil() ? childParent : Maximum(child));
			}
		}

		// Removing a black position leaves one path a black short, so child carries an extra black
		// until it reaches a red node or the root.
		if (node.IsBlack())
		{
			while (child != header.Parent() && child.IsBlack())
			{
				if (child == childParent.Left())
				{
					TreeNode sibling = childParent.Right();
					// A red sibling is rotated up first so that the new sibling is black and the
					// remaining cases apply.
					if (sibling.IsRed())
					{
						sibling.SetColor(ToggleState.On);
						childParent.SetColor(ToggleState.Off);
						RotateLeft(childParent);
						sibling = childParent.Right();
					}
					if (sibling.IsNil())
					{
						child = childParent;
					}
					else if (sibling.Left().IsBlack() && sibling.Right().IsBlack())
					{
						sibling.SetColor(ToggleState.Off);
						child = childParent;
					}
					else
					{
						// The sibling's far child must be red before the final rotation, so a near
						// red child is rotated outward first; after that single rotation the tree
						// is balanced and the loop exits.
						if (sibling.Right().IsBlack())
						{
							sibling.Left().SetColor(ToggleState.On);
							sibling.SetColor(ToggleState.Off);
							RotateRight(sibling);
							sibling = childParent.Right();
						}
						sibling.SetColor(childParent.Color());
						childParent.SetColor(ToggleState.On);
						sibling.Right().SetColor(ToggleState.On);
						RotateLeft(childParent);
						break;
					}
				}
				else
				{
					TreeNode sibling = childParent.Left();
					if (sibling.IsRed())
					{
						sibling.SetColor(ToggleState.On);
						childParent.SetColor(ToggleState.Off);
						RotateRight(childParent);
						sibling = childParent.Left();
					}
					if (sibling.IsNil())
					{
						child = childParent;
					}
					else if (sibling.Right().IsBlack() && sibling.Left().IsBlack())
					{
						sibling.SetColor(ToggleState.Off);
						child = childParent;
					}
					else
					{
						if (sibling.Left().IsBlack())
						{
							sibling.Right().SetColor(ToggleState.On);
							sibling.SetColor(ToggleState.Off);
							RotateLeft(sibling);
							sibling = childParent.Left();
						}
						sibling.SetColor(childParent.Color());
						childParent.SetColor(ToggleState.On);
						sibling.Left().SetColor(ToggleState.On);
						RotateRight(childParent);
						break;
					}
				}
				childParent = child.Parent();
			}
			child.SetColor(ToggleState.On);
		}

		// The count is decremented only after a matching node was found and unlinked, and it never
		// goes below zero.
		if (count > 0)
		{
			count--;
		}
	}

	protected void RotateRight(TreeNode node)
	{
		TreeNode pivot = node.Left();
		node.SetLeft(pivot.Right());
		if (!pivot.Right().IsNil())
		{
			pivot.Right().SetParent(node);
		}
		pivot.SetParent(node.Parent());
		if (node == header.Parent())
		{
			header.SetParent(pivot);
		}
		else if (node == node.Parent().Right())
		{
			node.Parent().SetRight(pivot);
		}
		else
		{
			node.Parent().SetLeft(pivot);
		}
		pivot.SetRight(node);
		node.SetParent(pivot);
	}

	/// <summary>
	/// Finds the first node whose key is strictly greater than the given key; with keys 10, 20, 30,
	/// key 20 yields 30.
	/// </summary>
	protected TreeNode UpperBound(object key)
	{
		TreeNode current = header.Parent();
		TreeNode result = header;
		while (!current.IsNil())
		{
			if (comparer.Compare(key, current.Key()) >= 0)
			{
				current = current.Right();
			}
			else
			{
				result = current;
				current = current.Left();
			}
		}
		return result;
	}

	public int Count()
	{
		return count;
	}

	public TreeNode Sentinel()
	{
		return header;
	}

	public object GetItem(object key)
	{
		TreeNode node = LowerBound(key);
		if (comparer.Compare(node.Key(), key) == 0)
		{
			return node.Value();
		}
		return null;
	}

	public void SetItem(object key, object value)
	{
		// An existing equal key only gets its value replaced; otherwise a new node is inserted.
		TreeNode node = LowerBound(key);
		if (!node.IsNil() && comparer.Compare(node.Key(), key) == 0)
		{
			node.SetValue(value);
			return;
		}
		Insert(key, value);
	}
}

internal class TreeNode
{
	private bool isNil;
	/// <summary>
	/// ToggleState.On means black and Off means red, as IsBlack and IsRed read it.
	/// </summary>
	private ToggleState color;
	private object key;
	private TreeNode left;
	private TreeNode parent;
	private TreeNode right;
	private object value;

	/// <summary>
	/// Nodes built without a color are red, which is what insertion needs.
	/// </summary>
	public TreeNode(TreeNode left, TreeNode parent, TreeNode right, object key, object value)
		: this(left, parent, right, key, value, ToggleState.Off)
	{
	}

	public TreeNode(TreeNode left, TreeNode parent, TreeNode right, object key, object value, ToggleState color)
	{
		this.left = left;
		this.parent = parent;
		this.right = right;
		this.key = key;
		this.value = value;
		this.color = color;
	}

	public ToggleState Color()
	{
		return color;
	}

	public void SetColor(ToggleState color)
	{
		this.color = color;
	}

	public bool IsBlack()
	{
		return Color() == ToggleState.On;
	}

	public bool IsNil()
	{
		return isNil;
	}

	public void SetIsNil(bool isNil)
	{
		this.isNil = isNil;
	}

	public bool IsRed()
	{
		return Color() == ToggleState.Off;
	}

	public object Key()
	{
		return key;
	}

	public void SetKey(object key)
	{
		this.key = key;
	}

	public TreeNode Left()
	{
		return left;
	}

	public void SetLeft(TreeNode left)
	{
		this.left = left;
	}

	public TreeNode Parent()
	{
		return parent;
	}

	public void SetParent(TreeNode parent)
	{
		this.parent = parent;
	}

	public TreeNode Right()
	{
		return right;
	}

	public void SetRight(TreeNode right)
	{
		this.right = right;
	}

	public object Value()
	{
		return value;
	}

	public void SetValue(object value)
	{
		this.value = value;
	}
}

/// <summary>
/// Yields TreeNode objects rather than values; Current is null until the first MoveNext.
/// </summary>
internal class TreeEnumerator : IEnumerator
{
	private TreeNode current;
	private TreeNode start;

	public TreeEnumerator(TreeNode start)
	{
		if (start == null)
		{
			throw new ArgumentNullException(Module.Decode("", 7));
		}
		this.start = start;
	}

	public bool MoveNext()
	{
		// The first call takes the start node, which is header.Left(), and later calls step
		// through Successor. An empty tree starts on the sentinel itself, so MoveNext returns
		// false at once.
		if (current != null)
		{
			current = RedBlackTree.Successor(current);
		}
		else
		{
			current = start;
		}
		if (current == null)
		{
			return false;
		}
		return !current.IsNil();
	}

	public void Reset()
	{
		// Clearing current makes the next MoveNext begin again at the start node.
		current = null;
	}

	public TreeNode CurrentNode()
	{
		return current;
	}

	object IEnumerator.Current
	{
		get { return current; }
	}
}

/*
 * Exposes a range's comments through four interfaces by explicit implementations that mostly
 * forward to the class's own getters and setters, so several interface members end up reading the
 * same underlying value. Only the enabled and target-proxy getters and the lock setter touch the
 * comments directly. They fetch the range's cells on each call and skip cells that have no
 * comment. The getters compare every comment's value with the first one found, and the setter
 * applies the value to each comment in turn.
 */
using System;

/// <summary>
/// The members of the comment interfaces that the comments of a range implement under the names of
/// their pieces: a getter reports the value all the comments share, a setter sets it on each.
/// </summary>
internal partial class CompositeNode
{
	#region IDeepCopyable

	void IDeepCopyable.MoveTo(int x, int y)
	{
		this.AdjustRange(x, y);
	}

	FillCore IDeepCopyable.GetFill()
	{
		return this.GetKind();
	}

	int IDeepCopyable.GetLeft()
	{
		return this.GetDepth();
	}

	int IDeepCopyable.GetZOrder()
	{
		return this.GetWeight();
	}

	public bool GetEnabled()
	{
		CellRange[] cells = this.range.GetCells();
		// The result stays false when no cell has a comment, and a disagreement also gives false,
		// so false cannot tell a mixed range from one whose comments are all disabled; for example
		// true, true gives true but true, false gives false.
		bool result = false;
		bool first = true;
		for (int i = 0; i < cells.Length; i++)
		{
			CommentCore comment = cells[i].Comment();
			if (comment == null)
			{
				continue;
			}
			if (first)
			{
				result = comment.GetEnabled();
				first = false;
			}
			else if (result != comment.GetEnabled())
			{
				return false;
			}
		}
		return result;
	}

	void IDeepCopyable.SetVisible(bool value)
	{
		this.SetActive(value);
	}

	/// <summary>
	/// Same rule as GetEnabled, applied to GetTargetProxy: no comments or mixed values give false.
	/// </summary>
	bool IDeepCopyable.GetTargetProxy()
	{
		CellRange[] cells = this.range.GetCells();
		bool result = false;
		bool first = true;
		for (int i = 0; i < cells.Length; i++)
		{
			CommentCore comment = cells[i].Comment();
			if (comment == null)
			{
				continue;
			}
			if (first)
			{
				result = comment.GetTargetProxy();
				first = false;
			}
			else if (result != comment.GetTargetProxy())
			{
				return false;
			}
		}
		return result;
	}

	/// <summary>
	/// Cells without a comment are left alone, so an empty range or one with no comments changes
	/// nothing.
	/// </summary>
	public void SetLocked(bool value)
	{
		CellRange[] cells = this.range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			CommentCore comment = cells[i].Comment();
			if (comment != null)
			{
				comment.SetLocked(value);
			}
		}
	}

	int IDeepCopyable.GetWidth()
	{
		return this.GetOffset();
	}

	ShapeFormat IDeepCopyable.GetShapeFormat()
	{
		return this.GetOwner();
	}

	CommandId2 IDeepCopyable.GetCommand()
	{
		return this.GetMode();
	}

	int IDeepCopyable.GetHeight()
	{
		return this.GetSpacing();
	}

	int IDeepCopyable.GetTop()
	{
		return this.GetIndex();
	}

	void IDeepCopyable.SetTop(int value)
	{
		this.SetIndex(value);
	}

	#endregion

	#region ISheetItem

	string ISheetItem.Label()
	{
		return this.GetTitle();
	}

	void ISheetItem.Label(string value)
	{
		this.SetTitle(value);
	}

	bool ISheetItem.IsEnabled()
	{
		return this.GetVisible();
	}

	void ISheetItem.IsEnabled(bool value)
	{
		this.SetVisible(value);
	}

	/// <summary>
	/// ISheetItem.Sequence reads the same GetPriority as CommentCore.ec, and ISheetItem.Weight the
	/// same GetMargin as ee, so the two interfaces report the same numbers.
	/// </summary>
	int ISheetItem.Sequence()
	{
		return this.GetPriority();
	}

	void ISheetItem.Sequence(int value)
	{
		this.SetPriority(value);
	}

	bool ISheetItem.IsVisible()
	{
		return this.GetCollapsed();
	}

	void ISheetItem.IsVisible(bool value)
	{
		this.SetCollapsed(value);
	}

	int ISheetItem.Weight()
	{
		return this.GetMargin();
	}

	void ISheetItem.Weight(int value)
	{
		this.SetMargin(value);
	}

	#endregion

	#region IStyledNode

	ColumnKind2 IStyledNode.GetColumnKind()
	{
		return this.GetStyle();
	}

	void IStyledNode.SetColumnKind(ColumnKind2 value)
	{
		this.SetStyle(value);
	}

	bool IStyledNode.GetLinked()
	{
		return this.GetHidden();
	}

	void IStyledNode.SetLinked(bool value)
	{
		this.SetHidden(value);
	}

	/// <summary>
	/// IStyledNode.GetPart and CommentCore.o both return the result of a new CreateValueAccessor
	/// call each time they are asked.
	/// </summary>
	IWorksheetPart IStyledNode.GetPart()
	{
		return this.CreateValueAccessor();
	}

	string IStyledNode.GetFormatCode()
	{
		return this.GetLabel();
	}

	Pattern IStyledNode.GetPattern()
	{
		return this.GetAlignment();
	}

	void IStyledNode.SetPattern(Pattern value)
	{
		this.SetAlignment(value);
	}

	Precision IStyledNode.GetPrecision()
	{
		return this.GetBrush();
	}

	#endregion

	#region CommentCore

	int CommentCore.ec()
	{
		return this.GetPriority();
	}

	int CommentCore.ee()
	{
		return this.GetMargin();
	}

	string CommentCore.p()
	{
		return this.GetText();
	}

	IWorksheetPart CommentCore.o()
	{
		return this.CreateValueAccessor();
	}

	#endregion
}

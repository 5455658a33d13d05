/*
 * Presents a whole range of cells as one comment-like object by looping over the cells of the
 * stored range. Getters skip cells that have no comment and return the value the remaining
 * comments share. When the comments disagree, or no cell has a comment, a getter returns its
 * fallback value instead: null, int.MinValue, false, Mixed or Ones. Setters pass one value to each
 * cell's comment. The explicit interface members forward to the public methods, so a caller
 * holding the composite as IDeepCopyable or IStyledNode changes every cell at once.
 */
using System;

internal partial class CompositeNode : ProxyWrapper, CommentCore
{
    /// <summary>
    /// Every getter reads and every setter writes the comments of this range's cells. It is
    /// assigned once in the constructor, and the same object is also handed to the base class.
    /// </summary>
    private CellRange range;

    public CompositeNode(OwnerContext A_0, CellRange range) : base(A_0, range)
    {
        this.range = range;
    }

    /// <summary>
    /// Calls Reset on the comment of each cell that has one. A range with no comments does nothing.
    /// </summary>
    public void Refresh()
    {
        for (int j = 0; j < this.range.GetCells().Length; j++)
        {
            CommentCore comment = this.range.GetCells()[j].Comment();
            if (comment == null)
            {
                continue;
            }
            ((IDeepCopyable)comment).Reset();
        }
    }

    /// <summary>
    /// Resetting the composite through the interface resets each cell's comment, not any state held
    /// by the composite.
    /// </summary>
    void IDeepCopyable.Reset()
    {
        this.Refresh();
    }

    /// <summary>
    /// Passes both arguments unchanged to MoveTo on each non-null cell comment; the composite keeps
    /// no position of its own.
    /// </summary>
    public void AdjustRange(int A_0, int A_1)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            CommentCore comment = this.range.GetCells()[i].Comment();
            if (comment == null)
            {
                continue;
            }
            ((IDeepCopyable)comment).MoveTo(A_0, A_1);
        }
    }

    /// <summary>
    /// Returns the format code only when every comment agrees. The first non-null comment sets the
    /// baseline, and the first one that differs returns null at once. For example, codes "A", "A"
    /// give "A", while "A", "B" give null. A range with no comments also gives null, so null does
    /// not separate a mixed range from an empty one.
    /// </summary>
    public string GetLabel()
    {
        CellRange[] array = range.GetCells();
        string text = null;
        // flag is true until the first comment is seen, so that comment sets the baseline instead
        // of being compared against the initial null.
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                text = ((IStyledNode)array[i].Comment()).GetFormatCode();
                flag = false;
            }
            else if (text != ((IStyledNode)array[i].Comment()).GetFormatCode())
            {
                return null;
            }
        }
        return text;
    }

    /// <summary>
    /// Writes the same format code to each cell that has a comment and leaves the other cells
    /// untouched.
    /// </summary>
    public void SetLabel(string A_0)
    {
        CellRange[] array = this.range.GetCells();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                ((IStyledNode)array[i].Comment()).SetFormatCode(A_0);
            }
        }
    }

    /// <summary>
    /// Interface callers land in SetLabel's per-cell loop, so the composite never stores a format
    /// code itself.
    /// </summary>
    void IStyledNode.SetFormatCode(string A_0)
    {
        this.SetLabel(A_0);
    }

    /// <summary>
    /// Uses the same agreement rule as GetLabel, applied to each comment's Label(): one shared
    /// value is returned, and any mismatch returns null.
    /// </summary>
    public string GetTitle()
    {
        CellRange[] array = this.range.GetCells();
        string text = null;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                if (flag)
                {
                    text = array[i].Comment().Label();
                    flag = false;
                }
                else if (text != array[i].Comment().Label())
                {
                    return null;
                }
            }
        }
        return text;
    }

    public void SetTitle(string A_0)
    {
    }

    /// <summary>
    /// Agreement over IsEnabled() with false as the fallback. All true gives true and all false
    /// gives false, but a mix or an empty range also gives false, so a false result does not prove
    /// that every comment is false.
    /// </summary>
    public bool GetVisible()
    {
        CellRange[] array = range.GetCells();
        bool flag = false;
        bool flag2 = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag2)
            {
                flag = array[i].Comment().IsEnabled();
                flag2 = false;
            }
            else if (flag != array[i].Comment().IsEnabled())
            {
                return false;
            }
        }
        return flag;
    }

    /// <summary>
    /// Sets IsEnabled on each cell's comment by index, calling GetCells() again on every pass.
    /// </summary>
    public void SetVisible(bool A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            ((ISheetItem)this.range.GetCells()[i].Comment()).IsEnabled(A_0);
        }
    }

    /// <summary>
    /// Agreement over Sequence(). Comments with 3 and 3 give 3, while 3 and 5, or no comments at
    /// all, give int.MinValue, which callers must read as "no single value".
    /// </summary>
    public int GetPriority()
    {
        CellRange[] array = range.GetCells();
        int result = int.MinValue;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().Sequence();
                flag = false;
            }
            else if (result != array[i].Comment().Sequence())
            {
                return int.MinValue;
            }
        }
        return result;
    }

    public void SetPriority(int A_0)
    {
    }

    /// <summary>
    /// Always throws NotSupportedException, so the composite has no single kind to report.
    /// </summary>
    public FillCore GetKind()
    {
        throw new NotSupportedException(Module.Decode("", 14));
    }

    /// <summary>
    /// Returns the shared column kind, or ColumnKind2.Mixed when the kinds differ. The initial
    /// Mixed is also what an empty range returns.
    /// </summary>
    public ColumnKind2 GetStyle()
    {
        CellRange[] array = range.GetCells();
        ColumnKind2 result = ColumnKind2.Mixed;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().GetColumnKind();
                flag = false;
            }
            else if (result != array[i].Comment().GetColumnKind())
            {
                return ColumnKind2.Mixed;
            }
        }
        return result;
    }

    /// <summary>
    /// Applies the column kind to each cell's comment in turn.
    /// </summary>
    public void SetStyle(ColumnKind2 A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            ((IStyledNode)this.range.GetCells()[i].Comment()).SetColumnKind(A_0);
        }
    }

    /// <summary>
    /// Agreement over each comment's GetLeft(), returning int.MinValue when the values are mixed or
    /// the range is empty.
    /// </summary>
    public int GetDepth()
    {
        CellRange[] array = this.range.GetCells();
        int result = int.MinValue;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                if (flag)
                {
                    result = ((IDeepCopyable)array[i].Comment()).GetLeft();
                    flag = false;
                }
                else if (result != ((IDeepCopyable)array[i].Comment()).GetLeft())
                {
                    return int.MinValue;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Writes the value through SetLeft on each non-null comment.
    /// </summary>
    public void SetDepth(int A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            CommentCore comment = this.range.GetCells()[i].Comment();
            if (comment == null)
            {
                continue;
            }
            ((IDeepCopyable)comment).SetLeft(A_0);
        }
    }

    /// <summary>
    /// Routes the interface SetLeft to SetDepth, so both calls reach the same per-cell loop.
    /// </summary>
    void IDeepCopyable.SetLeft(int A_0)
    {
        this.SetDepth(A_0);
    }

    /// <summary>
    /// Always 0, regardless of the cells' comments.
    /// </summary>
    public int GetWeight()
    {
        return 0;
    }

    void IDeepCopyable.SetEnabled(bool A_0)
    {
        this.SetLocked(A_0);
    }

    /// <summary>
    /// Agreement over each comment's GetOwnerProxy(); false covers both a mixed range and an empty
    /// one.
    /// </summary>
    public bool GetOwnerProxy()
    {
        CellRange[] array = this.range.GetCells();
        bool result = false;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                if (flag)
                {
                    result = ((IDeepCopyable)array[i].Comment()).GetOwnerProxy();
                    flag = false;
                }
                else if (result != ((IDeepCopyable)array[i].Comment()).GetOwnerProxy())
                {
                    return false;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Calls SetVisible on each cell's comment with the given flag.
    /// </summary>
    public void SetActive(bool A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            ((IDeepCopyable)this.range.GetCells()[i].Comment()).SetVisible(A_0);
        }
    }

    /// <summary>
    /// Agreement over GetLinked(), returning false when the comments disagree or none exist.
    /// </summary>
    public bool GetHidden()
    {
        CellRange[] array = range.GetCells();
        bool result = false;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().GetLinked();
                flag = false;
            }
            else if (result != array[i].Comment().GetLinked())
            {
                return false;
            }
        }
        return result;
    }

    public void SetHidden(bool A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            ((IStyledNode)this.range.GetCells()[i].Comment()).SetLinked(A_0);
        }
    }

    /// <summary>
    /// Agreement over IsVisible(); a mixed or empty range reads as false.
    /// </summary>
    public bool GetCollapsed()
    {
        CellRange[] array = range.GetCells();
        bool result = false;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().IsVisible();
                flag = false;
            }
            else if (result != array[i].Comment().IsVisible())
            {
                return false;
            }
        }
        return result;
    }

    public void SetCollapsed(bool A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            this.range.GetCells()[i].Comment().IsVisible(A_0);
        }
    }

    /// <summary>
    /// Agreement over GetWidth(), with int.MinValue for a mixed or empty range.
    /// </summary>
    public int GetOffset()
    {
        CellRange[] array = this.range.GetCells();
        int result = int.MinValue;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                if (flag)
                {
                    result = ((IDeepCopyable)array[i].Comment()).GetWidth();
                    flag = false;
                }
                else if (result != ((IDeepCopyable)array[i].Comment()).GetWidth())
                {
                    return int.MinValue;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Writes the width to each non-null comment. The explicit SetWidth below also lands here.
    /// </summary>
    public void SetOffset(int A_0)
    {
        CellRange[] array = this.range.GetCells();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                ((IDeepCopyable)array[i].Comment()).SetWidth(A_0);
            }
        }
    }

    void IDeepCopyable.SetWidth(int A_0)
    {
        this.SetOffset(A_0);
    }

    /// <summary>
    /// Always throws NotSupportedException, so the composite provides no ShapeFormat.
    /// </summary>
    public ShapeFormat GetOwner()
    {
        throw new NotSupportedException(Module.Decode("", 4));
    }

    /// <summary>
    /// Agreement over each comment's GetName(); null means the names differ or no cell has a
    /// comment.
    /// </summary>
    public string GetName()
    {
        CellRange[] array = range.GetCells();
        string text = null;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                text = ((IDeepCopyable)array[i].Comment()).GetName();
                flag = false;
            }
            else if (text != ((IDeepCopyable)array[i].Comment()).GetName())
            {
                return null;
            }
        }
        return text;
    }

    public void SetName(string A_0)
    {
        CellRange[] array = this.range.GetCells();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                ((IDeepCopyable)array[i].Comment()).SetName(A_0);
            }
        }
    }

    /// <summary>
    /// Inside the class, this.SetName resolves to the public overload because explicit interface
    /// members cannot be called by simple name. The call therefore runs the per-cell loop and does
    /// not recurse.
    /// </summary>
    void IDeepCopyable.SetName(string A_0)
    {
        this.SetName(A_0);
    }

    /// <summary>
    /// Each call builds a new ServiceProxy over Owner() and this composite, so GetText and SetText
    /// each work through a fresh accessor rather than a cached one.
    /// </summary>
    public IWorksheetPart CreateValueAccessor()
    {
        return new ServiceProxy(this.Owner(), this);
    }

    /// <summary>
    /// Agreement over Weight(), returning int.MinValue when the values are mixed or no comment
    /// exists.
    /// </summary>
    public int GetMargin()
    {
        CellRange[] array = range.GetCells();
        int result = int.MinValue;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().Weight();
                flag = false;
            }
            else if (result != array[i].Comment().Weight())
            {
                return int.MinValue;
            }
        }
        return result;
    }

    public void SetMargin(int A_0)
    {
    }

    /// <summary>
    /// Always CommandId2.None, independent of the cells.
    /// </summary>
    public CommandId2 GetMode()
    {
        return CommandId2.None;
    }

    /// <summary>
    /// Reads the fresh accessor's Name property.
    /// </summary>
    public string GetText()
    {
        return CreateValueAccessor().Name;
    }

    /// <summary>
    /// Writes the value into a fresh accessor's Caption property.
    /// </summary>
    public void SetText(string A_0)
    {
        CreateValueAccessor().Caption = A_0;
    }

    /// <summary>
    /// Agreement over GetPattern(); Pattern.Mixed means the patterns differ or the range is empty.
    /// </summary>
    public Pattern GetAlignment()
    {
        CellRange[] array = this.range.GetCells();
        Pattern result = Pattern.Mixed;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().GetPattern();
                flag = false;
            }
            else if (result != array[i].Comment().GetPattern())
            {
                return Pattern.Mixed;
            }
        }
        return result;
    }

    public void SetAlignment(Pattern A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            ((IStyledNode)this.range.GetCells()[i].Comment()).SetPattern(A_0);
        }
    }

    /// <summary>
    /// Agreement over each comment's GetHeight(), with int.MinValue as the fallback for a mixed or
    /// empty range.
    /// </summary>
    public int GetSpacing()
    {
        CellRange[] array = this.range.GetCells();
        int result = int.MinValue;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().GetHeight();
                flag = false;
            }
            else if (result != array[i].Comment().GetHeight())
            {
                return int.MinValue;
            }
        }
        return result;
    }

    /// <summary>
    /// Calls GetCells() up to twice per pass, once for the null check and once for the write,
    /// instead of caching the array the way SetOffset does.
    /// </summary>
    public void SetSpacing(int A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            if (this.range.GetCells()[i].Comment() != null)
            {
                ((IDeepCopyable)this.range.GetCells()[i].Comment()).SetHeight(A_0);
            }
        }
    }

    void IDeepCopyable.SetHeight(int A_0)
    {
        this.SetSpacing(A_0);
    }

    /// <summary>
    /// Returns Precision.Ones both when the comments disagree and when there are none. A result of
    /// Ones therefore cannot be told apart from a range whose comments really all use Ones.
    /// </summary>
    public Precision GetBrush()
    {
        CellRange[] array = this.range.GetCells();
        Precision result = Precision.Ones;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() == null)
            {
                continue;
            }
            if (flag)
            {
                result = array[i].Comment().GetPrecision();
                flag = false;
            }
            else if (result != array[i].Comment().GetPrecision())
            {
                return Precision.Ones;
            }
        }
        return result;
    }

    public void SetBrush(Precision A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            ((IStyledNode)this.range.GetCells()[i].Comment()).SetPrecision(A_0);
        }
    }

    /// <summary>
    /// Routes the interface SetPrecision to SetBrush, which writes every cell's comment.
    /// </summary>
    void IStyledNode.SetPrecision(Precision A_0)
    {
        this.SetBrush(A_0);
    }

    /// <summary>
    /// Agreement over each comment's GetTop(), returning int.MinValue when the values are mixed or
    /// the range has no comments.
    /// </summary>
    public int GetIndex()
    {
        CellRange[] array = this.range.GetCells();
        int result = int.MinValue;
        bool flag = true;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Comment() != null)
            {
                if (flag)
                {
                    result = array[i].Comment().GetTop();
                    flag = false;
                }
                else if (result != array[i].Comment().GetTop())
                {
                    return int.MinValue;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Writes the value through SetTop on each cell that has a comment.
    /// </summary>
    public void SetIndex(int A_0)
    {
        for (int i = 0; i < this.range.GetCells().Length; i++)
        {
            if (this.range.GetCells()[i].Comment() != null)
            {
                ((IDeepCopyable)this.range.GetCells()[i].Comment()).SetTop(A_0);
            }
        }
    }
}

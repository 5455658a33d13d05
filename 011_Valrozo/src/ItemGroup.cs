/*
 * Presents a group of cells as a single view by passing each call on to the layout view of every
 * cell it holds. The constructor copies the cells of a range into a private list and takes the
 * workbook from the range's worksheet, and every later call works on that list. Each setter
 * applies one value to every cell in list order. Each getter reads the cells in order and returns
 * their shared value when all agree, or a fixed fallback as soon as one differs. The color members
 * convert between Color and Alignment2 through the workbook, and a few getters return a new
 * wrapper around the target proxy instead of a fallback when cells disagree.
 */
using System.Collections;
using System.Drawing;

/// <summary>
/// Serves both CellView and ICountable from the same cell list, and several members with other
/// names simply forward to the aggregating getters and setters below.
/// </summary>
internal class ItemGroup : ProxyWrapper, CellView, ICountable
{
    /// <summary>
    /// Cells are held untyped and cast back to CellRange or CellRange2 on each use, so an element
    /// of another type makes the member that reads it throw, either from the cast or from calling
    /// through the null that "as" yields.
    /// </summary>
    private ArrayList items = null;
    /// <summary>
    /// Workbook of the range's worksheet, used only to convert between Color and Alignment2 in the
    /// color getters and setters.
    /// </summary>
    private Document2 document = null;

    /// <summary>
    /// The owner proxy is cast to OwnerContext before the base runs, so a range with an owner proxy
    /// of another type fails before any field is set.
    /// </summary>
    public ItemGroup(CellRange A_0) : base((OwnerContext)A_0.GetOwnerProxy(), A_0)
    {
        // The list is filled only here; AddRange copies the range's current cells, so cells added
        // to the range later are not part of this group.
        items = new ArrayList();
        items.AddRange(A_0.GetCells());
        Worksheet sheet = A_0.GetWorksheet();
        document = sheet.GetWorkbook();
    }

    public virtual void Activate()
    {
        // Activates each cell's layout view in list order; an empty group does nothing.
        for (int i = 0; i < items.Count; i++)
            (items[i] as CellRange).LayoutView().Activate();
    }

    public virtual void Resume()
    {
        // Resumes the cells in the same order Activate uses.
        for (int i = 0; i < items.Count; i++)
            (items[i] as CellRange).LayoutView().Resume();
    }

    public BorderSetCore Handle()
    {
        // GetTargetProxy must return a CellRange or the cast throws, and each call builds a new
        // wrapper.
        return new HandleWrapper((CellRange)GetTargetProxy());
    }

    public bool AllSelected()
    {
        // Boolean getters here share one pattern: the first pass records the first cell's value,
        // and any later disagreement returns false at once. The result is therefore true only when
        // there is at least one cell and every cell reports true; an empty group, all false and a
        // mix all give false. Example: true, true, false returns false at the third cell.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().AllSelected();
                isFirst = false;
            }
            else if (cell.LayoutView().AllSelected() != first)
                return false;
        }
        return first;
    }

    public Color BorderColor()
    {
        // The common border style is mapped to a color through the workbook. When cells disagree,
        // the fallback Alignment2.b is what gets mapped, so mixed borders give the same color as
        // borders that all hold that fallback.
        return document.a(BorderStyle());
    }

    public void BorderColor(Color A_0)
    {
        // The color is converted once, and the style setter then applies that single Alignment2
        // value to every cell.
        BorderStyle(document.a(A_0));
    }

    public Alignment2 BorderStyle()
    {
        // Alignment2.b is the result both for an empty group and for disagreement, so callers
        // cannot tell either case from a group whose cells all hold Alignment2.b.
        Alignment2 first = Alignment2.b;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().BorderStyle();
                isFirst = false;
            }
            else if (cell.LayoutView().BorderStyle() != first)
                return Alignment2.b;
        }
        return first;
    }

    public void BorderStyle(Alignment2 A_0)
    {
        // Setters in this class all use this loop: each cell gets the same value in list order. If
        // a cell throws, the cells before it keep the new value and the rest keep the old one.
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().BorderStyle(A_0);
        }
    }

    public Alignment2 FillStyle()
    {
        // Same first-value-then-compare pattern as BorderStyle, with Alignment2.b again standing
        // for empty or mixed.
        Alignment2 first = Alignment2.b;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().FillStyle();
                isFirst = false;
            }
            else if (cell.LayoutView().FillStyle() != first)
                return Alignment2.b;
        }
        return first;
    }

    public void FillStyle(Alignment2 A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().FillStyle(A_0);
        }
    }

    public Color FillColor()
    {
        // Mixed fill styles map through the fallback Alignment2.b, as in BorderColor.
        return document.a(FillStyle());
    }

    public void FillColor(Color A_0)
    {
        // One conversion, then the fill style setter writes the result to each cell.
        FillStyle(document.a(A_0));
    }

    public Alignment2 LineStyle()
    {
        // Alignment2.b again marks an empty group or line styles that differ.
        Alignment2 first = Alignment2.b;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().LineStyle();
                isFirst = false;
            }
            else if (cell.LayoutView().LineStyle() != first)
                return Alignment2.b;
        }
        return first;
    }

    public void LineStyle(Alignment2 A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().LineStyle(A_0);
        }
    }

    public Color LineColor()
    {
        // Line color is derived from the aggregated line style, so it follows that method's
        // fallback on disagreement.
        return document.a(LineStyle());
    }

    public void LineColor(Color A_0)
    {
        LineStyle(document.a(A_0));
    }

    public CellStyleKey Alignment()
    {
        // CellStyleKey.n is returned for an empty group and for cells whose alignments differ.
        CellStyleKey first = CellStyleKey.n;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Alignment();
                isFirst = false;
            }
            else if (cell.LayoutView().Alignment() != first)
                return CellStyleKey.n;
        }
        return first;
    }

    public void Alignment(CellStyleKey A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Alignment(A_0);
        }
    }

    public IVisualElement Layout()
    {
        // Elements are compared with != on an interface type, which compares references, so two
        // distinct elements count as different even if they look alike. On a difference the method
        // returns a new ItemGroup2 over the target proxy rather than a fallback, and an empty
        // group returns null.
        IVisualElement first = null;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Layout();
                isFirst = false;
            }
            else if (cell.LayoutView().Layout() != first)
                return new ItemGroup2((CellRange)GetTargetProxy());
        }
        return first;
    }

    public bool Visible()
    {
        // True only if the group is non-empty and every cell is visible, as in AllSelected.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Visible();
                isFirst = false;
            }
            else if (cell.LayoutView().Visible() != first)
                return false;
        }
        return first;
    }

    public void Visible(bool A_0)
    {
        // Shows or hides every cell's layout view with the same flag.
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Visible(A_0);
        }
    }

    public Stage Dock()
    {
        // Stage.a is returned when the group is empty or when docks differ.
        Stage first = Stage.a;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Dock();
                isFirst = false;
            }
            else if (cell.LayoutView().Dock() != first)
                return Stage.a;
        }
        return first;
    }

    public void Dock(Stage A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Dock(A_0);
        }
    }

    public bool Enabled()
    {
        // Enabled, Locked, Focused and the other boolean getters below report true only when every
        // cell agrees on true.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Enabled();
                isFirst = false;
            }
            else if (cell.LayoutView().Enabled() != first)
                return false;
        }
        return first;
    }

    public void Enabled(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Enabled(A_0);
        }
    }

    public bool Locked()
    {
        // Reads the layout view's Locked flag, which is separate from the IsLocked call HasMatch
        // makes on the range itself.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Locked();
                isFirst = false;
            }
            else if (cell.LayoutView().Locked() != first)
                return false;
        }
        return first;
    }

    public void Locked(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Locked(A_0);
        }
    }

    public bool Focused()
    {
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Focused();
                isFirst = false;
            }
            else if (cell.LayoutView().Focused() != first)
                return false;
        }
        return first;
    }

    public void Focused(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Focused(A_0);
        }
    }

    public bool Expanded()
    {
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Expanded();
                isFirst = false;
            }
            else if (cell.LayoutView().Expanded() != first)
                return false;
        }
        return first;
    }

    public void Expanded(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Expanded(A_0);
        }
    }

    public bool Checked()
    {
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Checked();
                isFirst = false;
            }
            else if (cell.LayoutView().Checked() != first)
                return false;
        }
        return first;
    }

    public void Checked(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Checked(A_0);
        }
    }

    public bool Selectable()
    {
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Selectable();
                isFirst = false;
            }
            else if (cell.LayoutView().Selectable() != first)
                return false;
        }
        return first;
    }

    public void Selectable(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Selectable(A_0);
        }
    }

    public int Priority()
    {
        // Zero is the result for both an empty group and differing priorities, so it cannot be
        // told apart from a group whose cells all have priority 0.
        int first = 0;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Priority();
                isFirst = false;
            }
            else if (cell.LayoutView().Priority() != first)
                return 0;
        }
        return first;
    }

    public void Priority(int A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Priority(A_0);
        }
    }

    public IBorderStyle Navigator()
    {
        // Compares by reference like Layout; on a difference a new ColorListProxy over the target
        // proxy is returned, and an empty group returns null.
        IBorderStyle first = null;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Navigator();
                isFirst = false;
            }
            else if (cell.LayoutView().Navigator() != first)
                return new ColorListProxy((CellRange)GetTargetProxy());
        }
        return first;
    }

    public bool OnDisposing()
    {
        // Works as a short-circuit AND: it starts true, so an empty group returns true, and once a
        // cell returns false the next pass breaks before asking further cells. Example: true,
        // false, true asks only the first two cells and returns false.
        bool first = true;
        for (int i = 0; i < items.Count; i++)
        {
            if (!first)
                break;
            first = ((CellRange2)items[i]).LayoutView().OnDisposing();
        }
        return first;
    }

    public void AllVisible(bool A_0)
    {
        // Casts straight to CellRange2, so every item must be one or the cast throws.
        for (int i = 0; i < items.Count; i++)
        {
            ((CellRange2)items[i]).LayoutView().AllVisible(A_0);
        }
    }

    public bool HasMatch()
    {
        // Indexes the first item before any count check, so an empty group throws here, and it
        // calls IsLocked on the range itself rather than on its layout view. The loop also starts
        // at index 0, so the first item is compared with itself; the result is true only when
        // every item reports locked.
        bool first = ((CellRange2)items[0]).IsLocked();
        for (int i = 0; i < items.Count; i++)
        {
            if ((items[i] as CellRange2).IsLocked() != first)
                return false;
        }
        return first;
    }

    public bool Collapsible()
    {
        // Same boolean aggregation as the other getters, applied to Collapsible.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Collapsible();
                isFirst = false;
            }
            else if (cell.LayoutView().Collapsible() != first)
                return false;
        }
        return first;
    }

    public void Collapsible(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Collapsible(A_0);
        }
    }

    public string Title()
    {
        // The != here is string comparison by value, so equal text in distinct string objects
        // still counts as a match; null marks an empty group or differing titles.
        string first = null;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Title();
                isFirst = false;
            }
            else if (cell.LayoutView().Title() != first)
                return null;
        }
        return first;
    }

    public string Label()
    {
        // Label follows Title: text is compared by value and null stands for empty or mixed.
        string first = null;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Label();
                isFirst = false;
            }
            else if (cell.LayoutView().Label() != first)
                return null;
        }
        return first;
    }

    public void Label(string A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Label(A_0);
        }
    }

    public int Level()
    {
        // int.MinValue is the result for both an empty group and differing levels.
        int first = int.MinValue;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Level();
                isFirst = false;
            }
            else if (cell.LayoutView().Level() != first)
                return int.MinValue;
        }
        return first;
    }

    public void Level(int A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Level(A_0);
        }
    }

    public IIndexed Parent()
    {
        // Relies on the sentinel from Level: mixed levels and an empty group both give
        // int.MinValue and fall to null, as does a shared level of zero or less. When all cells
        // share a positive level, the first cell's parent stands for the group, and the parents of
        // the other cells are not compared.
        if (Level() > 0)
        {
            return ((CellRange)items[0]).LayoutView().Parent();
        }
        else
            return null;
    }

    public Color ShadowColor()
    {
        // Shadow color uses the same conversion path as the border and fill colors.
        return document.a(ShadowStyle());
    }

    public void ShadowColor(Color A_0)
    {
        ShadowStyle(document.a(A_0));
    }

    public Alignment2 ShadowStyle()
    {
        // Alignment2.b stands for an empty group or differing shadow styles.
        Alignment2 first = Alignment2.b;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().ShadowStyle();
                isFirst = false;
            }
            else if (cell.LayoutView().ShadowStyle() != first)
                return Alignment2.b;
        }
        return first;
    }

    public void ShadowStyle(Alignment2 A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().ShadowStyle(A_0);
        }
    }

    public SaveFlags Anchor()
    {
        // Reads the first item before any count check, so an empty group throws here. If the first
        // cell's value is the zero flag value, SaveFlags.a is returned without checking the rest.
        // The loop starts at index 1 because index 0 is already held in first. Example: anchors X,
        // X, Y return SaveFlags.a at the third cell.
        SaveFlags first = (items[0] as CellRange).LayoutView().Anchor();
        if (first == 0)
            return SaveFlags.a;
        for (int i = 1; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (first != cell.LayoutView().Anchor())
                return SaveFlags.a;
        }
        return first;
    }

    public void Anchor(SaveFlags A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Anchor(A_0);
        }
    }

    public int Order()
    {
        // An empty group returns 0, but differing orders return int.MinValue, so here the two
        // cases can be told apart, unlike in Priority.
        int first = 0;
        if (items.Count > 0)
        {
            first = (items[0] as CellRange).LayoutView().Order();
            for (int i = 1; i < items.Count; i++)
            {
                CellRange cell = items[i] as CellRange;
                if (first != cell.LayoutView().Order())
                    return int.MinValue;
            }
        }
        return first;
    }

    public void Order(int A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Order(A_0);
        }
    }

    public bool Pinned()
    {
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Pinned();
                isFirst = false;
            }
            else if (cell.LayoutView().Pinned() != first)
                return false;
        }
        return first;
    }

    public void Pinned(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Pinned(A_0);
        }
    }

    public Step Mode()
    {
        // Step.c marks an empty group or differing modes.
        Step first = Step.c;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Mode();
                isFirst = false;
            }
            else if (cell.LayoutView().Mode() != first)
                return Step.c;
        }
        return first;
    }

    public void Mode(Step A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Mode(A_0);
        }
    }

    public bool Hidden()
    {
        // True only when the group is non-empty and every cell is hidden.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Hidden();
                isFirst = false;
            }
            else if (cell.LayoutView().Hidden() != first)
                return false;
        }
        return first;
    }

    public void Hidden(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Hidden(A_0);
        }
    }

    public int FindIndex()
    {
        // Asks each layout view for its Reset value through ICountable, so every layout view must
        // implement it or the cast throws. int.MinValue is returned both for an empty group and
        // for differing values; otherwise the shared value is returned.
        int first = int.MinValue;
        if (items.Count > 0)
        {
            ICountable cell = (ICountable)((CellRange2)items[0]).LayoutView();
            first = cell.Reset();
            for (int i = 1; i < items.Count; i++)
            {
                if (first != ((ICountable)((CellRange2)items[i]).LayoutView()).Reset())
                    return int.MinValue;
            }
        }
        return first;
    }

    int ICountable.Reset()
    {
        // ICountable callers get the same aggregated value through Reset that FindIndex returns.
        return FindIndex();
    }

    public IVisualElement GetVisual()
    {
        // GetVisual, GetFont and e5 all return the Layout result, including the new ItemGroup2
        // when cells disagree.
        return this.Layout();
    }

    public IVisualElement GetFont()
    {
        return this.Layout();
    }

    public IVisualElement e5()
    {
        return this.Layout();
    }

    public IBorderStyle HasFlagsCD()
    {
        // Forwards to Navigator, so a mix of navigators yields a new ColorListProxy.
        return this.Navigator();
    }

    public bool e6()
    {
        // Same short-circuit AND as OnDisposing, with true for an empty group.
        return this.OnDisposing();
    }

    public void e7(bool value)
    {
        // Passes the flag to AllVisible, which writes it to each CellRange2 item.
        this.AllVisible(value);
    }

    public bool Resizable()
    {
        // True only when the group is non-empty and every cell is resizable.
        bool first = false;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Resizable();
                isFirst = false;
            }
            else if (cell.LayoutView().Resizable() != first)
                return false;
        }
        return first;
    }

    public void Resizable(bool A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Resizable(A_0);
        }
    }

    public string Hint()
    {
        // Hints are compared by value, and null stands for an empty group or differing hints.
        string first = null;
        bool isFirst = true;
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            if (isFirst)
            {
                first = cell.LayoutView().Hint();
                isFirst = false;
            }
            else if (cell.LayoutView().Hint() != first)
                return null;
        }
        return first;
    }

    public void Hint(string A_0)
    {
        for (int i = 0; i < items.Count; i++)
        {
            CellRange cell = items[i] as CellRange;
            cell.LayoutView().Hint(A_0);
        }
    }

    void IDisposableResource.AddRef()
    {
        // Taking a reference activates every cell's layout view, exactly as calling Activate does.
        this.Activate();
    }
}

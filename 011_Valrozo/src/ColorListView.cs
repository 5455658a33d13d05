/*
 * Stands in for one color collection across a range whose cells hold different collections. Each
 * call is forwarded, in cell order, to every cell's own collection (reached through
 * LayoutView().HasFlagsCD().ColorList()). Getters return the common value, or a fallback when
 * cells differ: Color.Empty, Alignment2.Default, Phase.Ended or Alignment3.None. HasDifferent
 * reports whether any cell's collection differs from another collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.Security;

internal partial class ColorListView : ProxyWrapper, IColorCollection
{
    private ArrayList cells;

    public ColorListView(CellRange range)
      : base((OwnerContext) range.GetOwnerProxy(), range)
    {
      // Filled once, so later calls act only on the cells present at construction.
      this.cells = new ArrayList();
      this.cells.AddRange((ICollection) range.GetCells());
    }

    /// <summary>
    /// Casts each cell's collection to ColorControl before calling AddRef. A collection of another
    /// type makes the cast throw InvalidCastException, after earlier cells have already been
    /// processed.
    /// </summary>
    public void Invalidate()
    {
      foreach (CellRange cell in this.cells)
        ((ColorControl) cell.LayoutView().HasFlagsCD().ColorList()).AddRef();
    }

    /// <summary>
    /// Returns 1 at the first cell whose collection reports a nonzero difference from other, and
    /// queries no later cells. Returns 0 only when every cell reports 0, or when there are no
    /// cells.
    /// </summary>
    public int HasDifferent(IColorCollection other)
    {
      foreach (CellRange cell in this.cells)
      {
        if (cell.LayoutView().HasFlagsCD().ColorList().HasDifferent(other) != 0)
          return 1;
      }
      return 0;
    }

    /// <summary>
    /// Uses the same ColorControl cast rule as Invalidate, calling Resume on each cell's
    /// collection.
    /// </summary>
    public void Refresh()
    {
      foreach (CellRange cell in this.cells)
        ((ColorControl) cell.LayoutView().HasFlagsCD().ColorList()).Resume();
    }

    public void Apply()
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().Recalculate();
    }

    /// <summary>
    /// Interface callers reach the per-cell Recalculate through Apply.
    /// </summary>
    void IColorCollection.Recalculate()
    {
      this.Apply();
    }

    public void Draw(Phase phase, Alignment3 style)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().Draw(phase, style);
    }

    /// <summary>
    /// Compares packed ARGB ints, so a named color matches an equal FromArgb value, and the result
    /// is rebuilt without a name. With two opaque red cells (0xFFFF0000) it returns FromArgb of
    /// that value, while red and blue give Color.Empty. With no cells num stays 0 and FromArgb(0)
    /// is returned, not Color.Empty.
    /// </summary>
    public Color BackColor()
    {
      int num = 0;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          num = cell.LayoutView().HasFlagsCD().ColorList().BackColor().ToArgb();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ColorList().BackColor().ToArgb() != num)
          return Color.Empty;
      }
      return Color.FromArgb(num);
    }

    public void BackColor(Color value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().BackColor(value);
    }

    /// <summary>
    /// Mixed cells and no cells give Alignment2.Default.
    /// </summary>
    public Alignment2 Alignment()
    {
      Alignment2 alignment = Alignment2.Default;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          alignment = cell.LayoutView().HasFlagsCD().ColorList().Alignment();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ColorList().Alignment() != alignment)
          return Alignment2.Default;
      }
      return alignment;
    }

    public void Alignment(Alignment2 value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().Alignment(value);
    }

    /// <summary>
    /// Uses the same ARGB comparison as BackColor, including the FromArgb(0) result when there are
    /// no cells.
    /// </summary>
    public Color ForeColor()
    {
      int num = 0;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          num = cell.LayoutView().HasFlagsCD().ColorList().ForeColor().ToArgb();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ColorList().ForeColor().ToArgb() != num)
          return Color.Empty;
      }
      return Color.FromArgb(num);
    }

    public void ForeColor(Color value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().ForeColor(value);
    }

    /// <summary>
    /// Mixed cells and no cells give Alignment2.Default.
    /// </summary>
    public Alignment2 Justification()
    {
      Alignment2 justification = Alignment2.Default;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          justification = cell.LayoutView().HasFlagsCD().ColorList().Justification();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ColorList().Justification() != justification)
          return Alignment2.Default;
      }
      return justification;
    }

    public void Justification(Alignment2 value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().Justification(value);
    }

    /// <summary>
    /// Mixed cells and no cells give Phase.Ended, the same result as a range uniformly set to
    /// Ended.
    /// </summary>
    public Phase Palette()
    {
      Phase phase = Phase.Ended;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          phase = cell.LayoutView().HasFlagsCD().ColorList().Palette();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ColorList().Palette() != phase)
          return Phase.Ended;
      }
      return phase;
    }

    public void Palette(Phase value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().Palette(value);
    }

    /// <summary>
    /// Mixed cells and no cells give Alignment3.None.
    /// </summary>
    public Alignment3 Style()
    {
      Alignment3 style = Alignment3.None;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          style = cell.LayoutView().HasFlagsCD().ColorList().Style();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ColorList().Style() != style)
          return Alignment3.None;
      }
      return style;
    }

    public void Style(Alignment3 value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ColorList().Style(value);
    }
  }

/*
 * Lets one range of cells be read and written like a single IBorderStyle. The constructor copies
 * the range's cells once. Each getter reads one property from every cell's style object (reached
 * through LayoutView().HasFlagsCD()) and returns the shared value, or a fixed fallback when cells
 * differ. Each setter writes to every cell. ColorList() returns the cells' shared color
 * collection, or a ColorListView that forwards calls to each cell when the cells hold different
 * collections.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.Security;

internal class ColorListProxy : ProxyWrapper, IBorderStyle
{
    private ArrayList cells;

    public ColorListProxy(CellRange range)
      : base((OwnerContext) range.GetOwnerProxy(), range)
    {
      // Filled once, so the accessors act on the cells the range held at construction. Every item
      // must be a CellRange, or the foreach casts throw InvalidCastException.
      this.cells = new ArrayList();
      this.cells.AddRange((ICollection) range.GetCells());
    }

    public void Reset()
    {
    }

    public void Refresh()
    {
    }

    /// <summary>
    /// Returns the back color shared by all cells. The first cell sets the baseline, and the first
    /// mismatch returns Color.Empty at once. No cells also gives Color.Empty. Color's != compares
    /// names too, so Color.Red and FromArgb(255, 0, 0) count as different here.
    /// </summary>
    public new Color GetOwnerProxy()
    {
      Color color = Color.Empty;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          color = cell.LayoutView().HasFlagsCD().BackColor();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().BackColor() != color)
          return Color.Empty;
      }
      return color;
    }

    Color IBorderStyle.BackColor()
    {
      return this.GetOwnerProxy();
    }

    public void BackColor(Color value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().ForeColor(value);
    }

    void IBorderStyle.ForeColor(Color value)
    {
      this.BackColor(value);
    }

    /// <summary>
    /// Mixed cells and no cells both give Alignment2.Default, the same result as a range uniformly
    /// set to Default.
    /// </summary>
    public Alignment2 Alignment()
    {
      Alignment2 alignment = Alignment2.Default;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          alignment = cell.LayoutView().HasFlagsCD().Alignment();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().Alignment() != alignment)
          return Alignment2.Default;
      }
      return alignment;
    }

    public void Alignment(Alignment2 value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().Alignment(value);
    }

    /// <summary>
    /// Mixed cells and no cells collapse to CellStyleKey.None.
    /// </summary>
    public CellStyleKey Density()
    {
      CellStyleKey density = CellStyleKey.None;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          density = cell.LayoutView().HasFlagsCD().Density();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().Density() != density)
          return CellStyleKey.None;
      }
      return density;
    }

    public void Density(CellStyleKey value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().Density(value);
    }

    /// <summary>
    /// Compares collections by instance identity, not content. When all cells share one collection,
    /// that instance is returned and edits through it reach every cell. Otherwise each call builds
    /// a new ColorListView over the target range. No cells gives null.
    /// </summary>
    public IColorCollection ColorList()
    {
      IColorCollection list = null;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          list = cell.LayoutView().HasFlagsCD().ColorList();
          flag = false;
        }
        else if ((object) cell.LayoutView().HasFlagsCD().ColorList() != (object) list)
          return new ColorListView((CellRange) this.GetTargetProxy());
      }
      return list;
    }

    /// <summary>
    /// Follows the same rule as GetOwnerProxy: Color.Empty on any mismatch or when there are no
    /// cells.
    /// </summary>
    public Color ForeColor()
    {
      Color color = Color.Empty;
      bool flag = true;
      foreach (CellRange cell in this.cells)
      {
        if (flag)
        {
          color = cell.LayoutView().HasFlagsCD().ForeColor();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().ForeColor() != color)
          return Color.Empty;
      }
      return color;
    }

    public void ForeColor(Color value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().BackColor(value);
    }

    void IBorderStyle.BackColor(Color value)
    {
      this.ForeColor(value);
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
          justification = cell.LayoutView().HasFlagsCD().Justification();
          flag = false;
        }
        else if (cell.LayoutView().HasFlagsCD().Justification() != justification)
          return Alignment2.Default;
      }
      return justification;
    }

    public void Justification(Alignment2 value)
    {
      foreach (CellRange cell in this.cells)
        cell.LayoutView().HasFlagsCD().Justification(value);
    }
  }

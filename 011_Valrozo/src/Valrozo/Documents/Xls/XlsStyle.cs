/*
 * Wraps a CellView as a public cell style. Scalar properties read and write straight through to
 * the view, while Borders and Font are created on first access and then reused. Enum properties
 * are cast to internal enum types and rely on matching numeric values. GetHandle hands the wrapped
 * view back to internal callers.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  public class XlsStyle
  {
    private readonly CellView cellView;

    /// <summary>
    /// Stays null until Borders is first read.
    /// </summary>
    private XlsBorders borders;

    /// <summary>
    /// Stays null until Font is first read.
    /// </summary>
    private XlsFont font;

    internal CellView GetHandle()
    {
      return cellView;
    }

    internal XlsStyle(CellView cellView)
    {
      this.cellView = cellView;
    }

    public XlsBorders Borders
    {
      get
      {
        // Built on the first read only; later reads return the same instance, so settings made
        // through it stay with this style object.
        if (borders == null)
        {
          borders = new XlsBorders(cellView.Handle());
        }

        return borders;
      }
    }

    public Color BackgroundColor
    {
      get
      {
        return cellView.BorderColor();
      }

      set
      {
        // The getter and setter both use BorderColor, so a value written here is the one read
        // back.
        cellView.BorderColor(value);
      }
    }

    public XlsFillPatternType FillPattern
    {
      get
      {
        return (XlsFillPatternType)cellView.Alignment();
      }

      set
      {
        // The fill pattern travels as a CellStyleKey of the same numeric value.
        cellView.Alignment((CellStyleKey)value);
      }
    }

    public XlsFont Font
    {
      get
      {
        if (font == null)
        {
          // Created on the first read and cached like Borders.
          font = new XlsFont(cellView.Layout());
        }

        return font;
      }
    }

    public bool FormulaHidden
    {
      get
      {
        return cellView.Visible();
      }

      set
      {
        cellView.Visible(value);
      }
    }

    public XlsHorizontalAlignment HorizontalAlignment
    {
      get
      {
        return (XlsHorizontalAlignment)cellView.Dock();
      }

      set
      {
        // The alignment is converted to Stage by numeric cast, and the getter casts back.
        cellView.Dock((Stage)value);
      }
    }

    public bool JustifyLast
    {
      get
      {
        return cellView.Resizable();
      }

      set
      {
        cellView.Resizable(value);
      }
    }

    public bool IsLocked
    {
      get
      {
        return cellView.Collapsible();
      }

      set
      {
        cellView.Collapsible(value);
      }
    }

    public string NumberFormat
    {
      get
      {
        return cellView.Label();
      }

      set
      {
        cellView.Label(value);
      }
    }

    public Color PatternColor
    {
      get
      {
        return cellView.ShadowColor();
      }

      set
      {
        cellView.ShadowColor(value);
      }
    }

    public int Rotation
    {
      get
      {
        return cellView.Order();
      }

      set
      {
        cellView.Order(value);
      }
    }

    public bool ShrinkToFit
    {
      get
      {
        return cellView.Pinned();
      }

      set
      {
        cellView.Pinned(value);
      }
    }

    public XlsVerticalAlignment VerticalAlignment
    {
      get
      {
        return (XlsVerticalAlignment)cellView.Mode();
      }

      set
      {
        // The alignment is passed as a Step of the same number.
        cellView.Mode((Step)value);
      }
    }

    public bool WrapText
    {
      get
      {
        return cellView.Hidden();
      }

      set
      {
        cellView.Hidden(value);
      }
    }

    /// <summary>
    /// Read-only; this class offers no way to rename the style.
    /// </summary>
    public string Name
    {
      get
      {
        return cellView.Title();
      }
    }
  }
}

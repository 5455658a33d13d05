/*
 * Exposes a cell style's borders both as a whole set and edge by edge. Color and LineStyle go
 * straight to the shared BorderSetCore and apply to the whole set. Each edge is an XlsBorder that
 * wraps the core object the set returns for a Style key.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  public class XlsBorders
  {
    private BorderSetCore _borders;

    private XlsBorder _diagonalDown;
    private XlsBorder _diagonalUp;
    private XlsBorder _bottom;
    private XlsBorder _left;
    private XlsBorder _right;
    private XlsBorder _top;

    private XlsBorders()
    {

    }
    internal XlsBorders(BorderSetCore borders) => _borders = borders;

    public Color Color
    {
      get => _borders.LineColor();
      set => _borders.LineColor(value);
    }

    public XlsCellBorderType LineStyle
    {
      get => (XlsCellBorderType) _borders.LineStyle();
      set => _borders.LineStyle((BorderStyle) value);
    }

    /// <summary>
    /// Unlike the named edge properties, the indexer builds a new wrapper on every call. The cast
    /// requires each XlsBorderType value to equal the matching Style value.
    /// </summary>
    public XlsBorder this[XlsBorderType index] => new XlsBorder(_borders.a((Style) index));

    public XlsBorder DiagonalDown
    {
      get
      {
        // The wrapper is created on first access and then cached, so repeated reads return the
        // same XlsBorder instance. The other edge properties below follow the same pattern.
        if (_diagonalDown == null)
          _diagonalDown = new XlsBorder(_borders.a(Style.DiagonalDown));
        return _diagonalDown;
      }
    }

    public XlsBorder DiagonalUp
    {
      get
      {
        if (_diagonalUp == null)
          _diagonalUp = new XlsBorder(_borders.a(Style.DiagonalUp));
        return _diagonalUp;
      }
    }

    public XlsBorder Bottom
    {
      get
      {
        if (_bottom == null)
          _bottom = new XlsBorder(_borders.a(Style.Bottom2));
        return _bottom;
      }
    }

    public XlsBorder Left
    {
      get
      {
        if (_left == null)
          _left = new XlsBorder(_borders.a(Style.Left2));
        return _left;
      }
    }

    public XlsBorder Right
    {
      get
      {
        if (_right == null)
          _right = new XlsBorder(_borders.a(Style.Right2));
        return _right;
      }
    }

    public XlsBorder Top
    {
      get
      {
        if (_top == null)
          _top = new XlsBorder(_borders.a(Style.Top2));
        return _top;
      }
    }
  }
}

/*
 * Wraps one internal border setting so callers can read and write the colour and line style of a
 * single border edge.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  public class XlsBorder
  {
    private ICommentSettings _border;

    private XlsBorder() { }
    internal XlsBorder(ICommentSettings border) => _border = border;

    public Color Color
    {
      get => _border.GetTint();
      set => _border.SetTint(value);
    }

    public XlsCellBorderType LineStyle
    {
      get => (XlsCellBorderType) _border.GetOwner();
      set => _border.SetOwner((BorderStyle) value);
    }
  }
}

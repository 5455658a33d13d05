/*
 * Maps font attributes onto an IVisualElement whose member names differ from their font meaning:
 * Bold is Enabled, Italic is Selected, Strikeout is Hidden, Subscript is Required, Superscript is
 * Focused, Name is Title, Size is Weight and Underline is Alignment. Each property reads and
 * writes the same member. XlsRichText.SetFont gets the core through GetFontCore.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  public class XlsFont
  {
    private IVisualElement _font;

    internal XlsFont(IVisualElement font) => _font = font;

    internal IVisualElement GetFontCore() => _font;

    public Color Color
    {
      get => _font.Tint();
      set => _font.Tint(value);
    }

    public bool Bold
    {
      get => _font.Enabled();
      set => _font.Enabled(value);
    }

    public bool Italic
    {
      get => _font.Selected();
      set => _font.Selected(value);
    }

    public bool Strikeout
    {
      get => _font.Hidden();
      set => _font.Hidden(value);
    }

    public bool Subscript
    {
      get => _font.Required();
      set => _font.Required(value);
    }

    public bool Superscript
    {
      get => _font.Focused();
      set => _font.Focused(value);
    }

    public string Name
    {
      get => _font.Title();
      set => _font.Title(value);
    }

    public double Size
    {
      get => _font.Weight();
      set => _font.Weight(value);
    }

    public XlsUnderline Underline
    {
      get => (XlsUnderline) _font.Alignment();
      set => _font.Alignment((Direction2) value);
    }
  }
}

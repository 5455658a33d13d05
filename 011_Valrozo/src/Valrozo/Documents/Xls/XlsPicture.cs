/*
 * Exposes a worksheet picture held in a CaptureBuffer: name, alternative text, position, size,
 * visibility, a read-only id and the shape type.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsPicture
  {
    private CaptureBuffer _picture;

    /// <summary>
    /// XlsPictureCollection passes this core to its CellImageSet when it adds or removes the
    /// picture.
    /// </summary>
    internal CaptureBuffer GetPictureCore() => _picture;

    internal XlsPicture(CaptureBuffer picture) => _picture = picture;

    public string AlternativeText
    {
      get => _picture.fa();
      set => _picture.i(value);
    }

    /// <summary>
    /// The cast through object converts the fill core to PatternFill at runtime and throws
    /// InvalidCastException if it is another type.
    /// </summary>
    public XlsFillFormat Fill => new XlsFillFormat((PatternFill) (object) _picture.d1());

    public int Height
    {
      get => _picture.es();
      set => _picture.g(value);
    }

    public int Id => _picture.fn();

    public int Left
    {
      get => _picture.e0();
      set => _picture.n(value);
    }

    public string Name
    {
      get => _picture.d();
      set => _picture.e(value);
    }

    public XlsShapeType ShapeType => (XlsShapeType) _picture.d4();

    public int Top
    {
      get => _picture.ep();
      set => _picture.h(value);
    }

    public bool Visible
    {
      get => _picture.fi();
      set => _picture.q(value);
    }

    public int Width
    {
      get => _picture.d8();
      set => _picture.t(value);
    }
  }
}

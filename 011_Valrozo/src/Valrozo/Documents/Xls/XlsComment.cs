/*
 * Exposes a cell comment's author, row and column, visibility, auto-sizing, note text and rich
 * text over one CommentCore.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsComment
  {
    private CommentCore _impl;

    internal CommentCore GetCommentCore() => _impl;

    internal XlsComment(CommentCore impl) => _impl = impl;

    public string Author
    {
      get => _impl.Label();
      // The Author, AutoSize and Note setters cast the core to an interface. If the core does not
      // implement ISheetItem or IStyledNode, the set throws InvalidCastException.
      set => ((ISheetItem) _impl).Label(value);
    }

    public bool AutoSize
    {
      get => _impl.IsEnabled();
      set => ((ISheetItem) _impl).IsEnabled(value);
    }

    public int Column
    {
      get => _impl.Sequence();
      set => _impl.Sequence(value);
    }

    public bool IsVisible
    {
      get => _impl.IsVisible();
      set => _impl.IsVisible(value);
    }

    public int Row
    {
      get => _impl.Weight();
      set => _impl.Weight(value);
    }

    public string Note
    {
      get => _impl.p();
      set => ((IStyledNode) _impl).SetFormatCode(value);
    }

    public XlsRichText RichText => new XlsRichText(_impl.o());
  }
}

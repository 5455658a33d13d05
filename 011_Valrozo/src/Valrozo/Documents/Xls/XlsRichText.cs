/*
 * Edits a comment's formatted text through IWorksheetPart. Fonts are fetched per character
 * position and applied over a start-to-end range using each XlsFont's own core.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsRichText
  {
    private IWorksheetPart _richText;

    internal XlsRichText(IWorksheetPart richText) => _richText = richText;

    public void Clear() => _richText.Reset();

    public void ClearFormatting() => _richText.b();

    public XlsFont GetFont(int position) => new XlsFont(_richText.Fetch(position));

    public void SetFont(int startPos, int endPos, XlsFont font) => _richText.Assign(startPos, endPos, font.GetFontCore());

    public bool IsFormatted => _richText.IsReady;

    public string RtfText => _richText.Caption;

    public string Text
    {
      get => _richText.Name;
      set => _richText.Caption = value;
    }
  }
}

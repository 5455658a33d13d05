namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// The colour palette of a workbook (XlsWorkbook.Palette). Nothing in the library reaches its content yet, so it declares no member beyond the handle it wraps.
  /// </summary>
  public class XlsColorPalette
  {
    private readonly Document2 workbook;

    internal XlsColorPalette(Document2 workbook)
    {
      this.workbook = workbook;
    }
  }
}

namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// The custom document properties of a workbook (XlsWorkbook.CustomDocumentProperties). Nothing in the library reaches its content yet, so it declares no member beyond the handle it wraps.
  /// </summary>
  public class XlsCustomDocumentProperties
  {
    private readonly SettingsStore properties;

    internal XlsCustomDocumentProperties(SettingsStore properties)
    {
      this.properties = properties;
    }
  }
}

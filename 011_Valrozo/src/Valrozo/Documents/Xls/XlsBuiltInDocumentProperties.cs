namespace Valrozo.Documents.Xls
{
  /// <summary>
  /// The built-in document properties of a workbook (XlsWorkbook.BuiltInDocumentProperties). Nothing in the library reaches its content yet, so it declares no member beyond the handle it wraps.
  /// </summary>
  public class XlsBuiltInDocumentProperties
  {
    private readonly SettingsStore properties;

    internal XlsBuiltInDocumentProperties(SettingsStore properties)
    {
      this.properties = properties;
    }
  }
}

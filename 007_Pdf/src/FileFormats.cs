/// <summary>
/// Groups five public string constants, compile-time values that callers can share as format tags.
/// </summary>
class FileFormats
{
    public const string BitmapImage = "ImageB";
    public const string ColorImage = "ImageC";
    public const string IndexedImage = "ImageI";
    public const string PdfDocument = "PDF";
    public const string PlainText = "Text";
}

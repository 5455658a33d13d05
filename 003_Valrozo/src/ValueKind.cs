/// <summary>
/// The form in which a report item hands its barcode to the report; Text is saved as PNG.
/// </summary>
internal enum ValueKind
{
    Text,
    Png,
    Jpeg,
    Bmp,
    Gif
}

/// <summary>
/// Decodes exactly as Ean13Reader does and reports only a different format flag value.
/// </summary>
internal class ExtendedEan13Reader : Ean13Reader
{
    internal override long GetFormatFlags()
    {
        return 35184372088832L;
    }
}

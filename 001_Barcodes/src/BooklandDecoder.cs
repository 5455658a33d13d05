/// <summary>
/// Decodes rows exactly as Ean13Reader does and changes only the reported format flag value.
/// </summary>
internal class BooklandDecoder : Ean13Reader
{
    internal override long GetFormatFlags()
    {
        return 268435584L;
    }
}

/// <summary>
/// Ean13Decoder whose GetFlags value adds bit 28 to the base 128.
/// </summary>
internal class Ean13DecoderHighMask : Ean13Decoder
{
    internal override long GetFlags() => 268435584;

    public Ean13DecoderHighMask()
    {
    }
}

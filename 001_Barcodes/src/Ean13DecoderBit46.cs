/// <summary>
/// Ean13Decoder whose GetFlags value has only bit 46 set.
/// </summary>
internal class Ean13DecoderBit46 : Ean13Decoder
{
    internal override long GetFlags() => 70368744177664;

    public Ean13DecoderBit46()
    {
    }
}

/// <summary>
/// Ean13Decoder whose GetFlags value has only bit 45 set.
/// </summary>
internal class Ean13DecoderBit45 : Ean13Decoder
{
    internal override long GetFlags() => 35184372088832;

    public Ean13DecoderBit45()
    {
    }
}

/// <summary>
/// Four bytes in named order, First through Fourth.
/// </summary>
internal struct ByteQuad
{
	public byte First;
	public byte Second;
	public byte Third;
	public byte Fourth;
}

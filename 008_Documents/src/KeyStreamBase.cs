/// <summary>
/// Base for chunked transforms; Produce moves the stream forward by count bytes from zeroed input
/// and keeps no output.
/// </summary>
internal abstract class KeyStreamBase
{
    public abstract int TransformChunk(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);

    public int Produce(int count)
    {
        return this.TransformChunk(new byte[count], 0, count, null, 0);
    }

    protected KeyStreamBase()
    {
    }
}

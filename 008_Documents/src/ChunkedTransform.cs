/// <summary>
/// Runs a byte stream through one transform per 1024-byte chunk, each built from the shared keys
/// and the chunk number. blockIndex and position persist between TransformChunk calls, so
/// consecutive calls continue one stream. Subclasses choose the per-chunk transform by overriding
/// CreateChunkTransform.
/// </summary>
internal class ChunkedTransform : KeyStreamBase
{
    private const int ChunkSize = 1024;

    private System.Security.Cryptography.ICryptoTransform transform;

    private byte[] keys;

    private int blockIndex;

    private int position;

    public ChunkedTransform(byte[] keys)
    {
        this.blockIndex = 0;
        this.position = 0;
        this.keys = keys;
    }

    public override int TransformChunk(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
    {
        // Built lazily for the current block, so the first call starts at block 0.
        if (this.transform == null)
        {
            this.transform = CreateChunkTransform(this.keys, this.blockIndex);
        }
        int remaining = count;
        int inOffset = inputOffset;
        int outOffset = outputOffset;
        // Each pass finishes the current chunk. With position 1000 and count 100, 24 bytes end
        // block 0 and block 1 starts at position 0. The last 76 bytes then go through the tail
        // below, leaving position 76.
        while (ChunkedTransform.ChunkSize - this.position <= remaining)
        {
            int step = ChunkedTransform.ChunkSize - this.position;
            this.transform.TransformBlock(input, inOffset, step, output, outOffset);
            inOffset += step;
            outOffset += step;
            remaining -= step;
            this.blockIndex++;
            this.transform = CreateChunkTransform(this.keys, this.blockIndex);
            this.position = (this.position + step) % ChunkedTransform.ChunkSize;
        }
        if (remaining > 0)
        {
            this.transform.TransformBlock(input, inOffset, remaining, output, outOffset);
            this.position = (this.position + remaining) % ChunkedTransform.ChunkSize;
        }
        return count;
    }

    public virtual System.Security.Cryptography.ICryptoTransform CreateChunkTransform(byte[] key, int block)
    {
        return StandardPasswordVerifier.CreateBlockDecryptor(key, block);
    }
}

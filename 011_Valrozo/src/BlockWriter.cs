/// <summary>
/// Copies a byte range into the target record at the current record position. It writes the range
/// in one piece or, when the inherited check on the count passes, as pieces of at most
/// chunkCapacity bytes. Each piece is preceded by the HFPictureRecord.ejf prefix of
/// HFPictureRecord.d bytes. Write returns the piece count, or 0 when nothing was split, and
/// ChunkSize gives 8224 less that prefix length.
/// </summary>
internal class BlockWriter : ContinuedRecordWriter
{
    public BlockWriter(ItemBase owner) : base(owner)
    {
        this.a(RecordKind2.c5);
        this.b(RecordKind2.c5);
    }

    public override int Write(byte[] buffer, int offset, int count)
    {
        if (this.b(count))
        {
            int chunkCount = 0;
            int end = offset + count;
            for (int position = offset; position < end; position += chunkCapacity)
            {
                this.d();
                this.f();
                chunkCount++;
                this.targetRecord.a(this.recordPosition, HFPictureRecord.ejf, 0, HFPictureRecord.d);
                this.d(HFPictureRecord.d);
                int length = ((end - position >= chunkCapacity) ? chunkCapacity : (end - position));
                this.targetRecord.a(this.recordPosition, buffer, position, length);
                this.d(length);
            }
            this.d();
            return chunkCount;
        }
        this.targetRecord.a(this.recordPosition, buffer, offset, count);
        this.d(count);
        this.d();
        return 0;
    }

    public override int ChunkSize()
    {
        return 8224 - HFPictureRecord.d;
    }
}

/*
 * Holds a record offset, a record count, a header and a digest block, reading them from a stream
 * in that order and writing them back in the same order.
 */
using System.IO;

internal class CryptoBuilder
{
    private BinaryRecordHeader m_header;
    private int m_record_count;
    private int m_record_offset;
    private DigestBlock m_payload;

    public CryptoBuilder()
    {
        m_header = new BinaryRecordHeader();
        m_payload = new DigestBlock();
    }

    public CryptoBuilder(Stream stream)
    {
        m_header = new BinaryRecordHeader();
        m_payload = new DigestBlock();
        byte[] buffer = new byte[4];
        // Write emits offset then count, matching this read order; swapping either side breaks
        // round-tripping.
        this.m_record_offset = StreamIO.Read(stream, buffer);
        this.m_record_count = StreamIO.Read(stream, buffer);
        m_header.Read(stream);
        // The payload must come last because DigestBlock.Load takes every remaining byte as its
        // trailer.
        m_payload.Load(stream);
    }

    public void Write(Stream stream)
    {
        StreamIO.Write(stream, this.m_record_offset);
        StreamIO.Write(stream, this.m_record_count); 
        m_header.Write(stream);
        m_payload.Save(stream);
    }

    public int RecordCount { get { return this.m_record_count; } set { this.m_record_count = value; } }

    public BinaryRecordHeader Metadata { get { return this.m_header; } }

    public DigestBlock Payload { get { return this.m_payload; } }

    public int RecordOffset { get { return this.m_record_offset; } set { this.m_record_offset = value; } }
}

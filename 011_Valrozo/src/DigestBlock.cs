/*
 * Parses and re-emits a length-prefixed body, a 16-byte init vector, a four-byte checksum and a
 * trailer holding every byte left to the end of the stream, with Save writing the fields in Load's
 * order.
 */
using System;
using System.IO;

internal class DigestBlock
{
    private byte[] m_init_vector;
    private byte[] m_trailer;
    private byte[] m_body;
    private int m_checksum;

    public DigestBlock()
    {
        m_init_vector = new byte[16];
    }

    public DigestBlock(Stream stream)
    {
        m_init_vector = new byte[16];
        Load(stream);
    }

    public void Load(Stream stream)
    {
        if (stream == null) throw new ArgumentNullException();
        byte[] buffer = new byte[4];
        int size = StreamIO.Read(stream, buffer);
        // Rejects a negative size or one larger than the bytes remaining, so a size of 120 with
        // 100 bytes left throws before anything is allocated.
        if (size < 0 || size > stream.Length - stream.Position) throw new InvalidDataException();
        this.m_body = new byte[size];
        stream.Read(this.m_body, 0, size);
        stream.Read(this.m_init_vector, 0, this.m_init_vector.Length);
        this.m_checksum = StreamIO.Read(stream, buffer);
        int rest = (int)(stream.Length - stream.Position);
        this.m_trailer = new byte[rest];
        stream.Read(this.m_trailer, 0, rest);
    }

    public void Save(Stream stream)
    {
        // Body and Trailer must be assigned first; the parameterless constructor leaves them null.
        int size = this.m_body.Length;
        StreamIO.Write(stream, size);
        stream.Write(this.m_body, 0, size);
        stream.Write(this.m_init_vector, 0, this.m_init_vector.Length);
        StreamIO.Write(stream, this.m_checksum);
        int rest = this.m_trailer.Length;
        stream.Write(this.m_trailer, 0, rest);
    }

    /// <summary>
    /// Load and Save use this array's length, so assigning an array of another size changes how
    /// many bytes they read and write.
    /// </summary>
    public byte[] InitVector { get { return this.m_init_vector; } set { this.m_init_vector = value; } }

    public byte[] Trailer { get { return this.m_trailer; } set { this.m_trailer = value; } }

    public byte[] Body { get { return this.m_body; } set { this.m_body = value; } }

    public int Checksum { get { return this.m_checksum; } set { this.m_checksum = value; } }
}

/*
 * Reads records from a stream by handing a BinaryReader, a shared byte buffer and a BinaryAccessor
 * built on that buffer to RecordFactory2. Any stream other than a MemoryStream or FileStream is
 * wrapped in a BufferedStreamAdapter with a 262144-byte buffer. The peek methods save the stream
 * position and restore it after reading. ReadRecord and ReadUntil scan forward for particular
 * record ids, and ReadRecord can lower the block size from a header value and switch to a
 * Biff5ByteBuffer accessor. The first Dispose closes the reader and stream only when ownership was
 * passed in, and it always drops the buffer and accessor.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal class RecordReader : System.IDisposable
{
    private const System.Int32 DefaultBlockSize = 1536;

    private const System.Int32 StreamBufferSize = 262144;

    private System.Byte[] buffer;

    private System.Boolean ownsStream;

    private System.Boolean disposed;

    private BinaryAccessor accessor;

    private System.Int32 blockSize;

    private System.IO.BinaryReader reader;

    private System.IO.Stream stream;

    private RecordReader() : base()
    {
        // The buffer is allocated once and reused for every read. The accessor is constructed with
        // this same array, and both are passed to each RecordFactory2 call.
        buffer = new byte[8228];
        blockSize = 1536;
        accessor = new ByteBuffer(buffer);
    }

    internal RecordReader(System.IO.Stream input) : this()
    {

        RecordReader owner = this;

        if (!(input is System.IO.MemoryStream))
        {

            if (!(input is System.IO.FileStream))
            {
                input = new BufferedStreamAdapter(input, 262144);
            }
        }
        owner.stream = input;
        reader = new System.IO.BinaryReader(stream);
    }

    internal RecordReader(System.IO.Stream input, bool ownsStream) : this(input)
    {
        // Only this constructor can set ownsStream. The single-argument constructor leaves it
        // false, so Dispose then nulls the caller's stream without closing it.
        this.ownsStream = ownsStream;
    }

    public void Dispose()
    {

        if (!disposed)
        {

            // Set first, so any later call to Dispose returns at once.
            disposed = true;

            if (ownsStream)
            {

                reader.Dispose();
                stream.Dispose();
            }

            stream = null;
            reader = null;
            buffer = null;


            if (accessor != null)
            {

                accessor.Dispose();
                accessor = null;
            }
        }
    }

    internal RecordBase2 ReadEntry()
    {
        return RecordFactory2.ReadRecord(reader, accessor, buffer);
    }

    internal RecordBase2 ReadEntryWith(IBlockWriter writer)
    {
        return RecordFactory2.ReadRecord(reader, accessor, writer, buffer);
    }

    internal RecordBase2 ReadEntryWithMode(IBlockWriter writer, SerializationContext context)
    {
        return RecordFactory2.ReadRecord(reader, accessor, writer, buffer, context);
    }

    internal RecordBase2 PeekEntry()
    {

        // The position is restored afterwards, so the next read sees the same record again. This
        // requires a stream whose Position can be set.
        System.Int64 position = stream.Position;
        RecordBase2 record = ReadEntry();
        stream.Position = position;
        return record;
    }

    internal RecordKind2 PeekRecord()
    {

        System.Int64 position = stream.Position;
        RecordKind2 kind = (RecordKind2)RecordFactory2.PeekId(reader);
        stream.Position = position;
        return kind;
    }

    internal RecordBase2 ReadRecord()
    {

        RecordBase2 record = null;
        var header = new byte[2];

        while (record == null)
        {
            stream.Read(header, 0, 2);
            // The id is read little-endian. Example: bytes 0x34 and 0x12 give 0x1234.
            var id = header[0] + (header[1] << 8);
            RecordKind2 kind = (RecordKind2)id;

            // Only kinds h and i are parsed. Any other id reads no body, so the loop scans onward
            // two bytes at a time.
            if (kind == RecordKind2.h || kind == RecordKind2.i)
            {

                // Skips the two bytes after the id and reads the next two as a value. The later
                // rewind of 6 bytes puts the stream back at the id for RecordFactory2.
                stream.Position += 2;

                stream.Read(header, 0, 2);
                var version = header[0] + (header[1] << 8);

                // The block size changes only when the value is smaller than the current one. In
                // that case the accessor is replaced by a Biff5ByteBuffer constructed with the
                // same buffer.
                if (version < BlockSize())
                {

                    blockSize = version;
                    accessor = new Biff5ByteBuffer(buffer);
                }

                stream.Position -= 6;
                record = RecordFactory2.ReadRecord(reader, accessor, buffer);
            }

            // Reaching the stream end raises ChartStateException. The check also runs after a
            // record is found, so a record that ends exactly at the stream end still throws.
            if (stream.Position >= stream.Length)
            {
                throw new ChartStateException(Module.Decode("", 10));
            }
        }

        return record;
    }

    internal RecordBase2 ReadUntil(RecordKind2 kind)
    {

        RecordBase2 record = null;

        while (record == null)
        {

            // At end of stream ReadByte returns -1, which the mask turns into 255. On a match,
            // RecordFactory2 reads from just after the id, whereas ReadRecord rewinds to the id
            // first.
            var id = (stream.ReadByte() & 255) + ((stream.ReadByte() & 255) << 8);

            if (id == (int)kind)
            {
                record = RecordFactory2.ReadRecord(reader, accessor, buffer);
            }

            if (stream.Position >= stream.Length)
            {
                throw new ChartStateException(Module.Decode("", 8));
            }
        }

        return record;
    }

    protected RecordBase2 PeekObject()
    {

        var baseStream = reader.BaseStream;
        var position = baseStream.Position;
        RecordBase2 record = null;

        // A positive first 16-bit value yields BlobRecord.Default(), and zero or a negative value
        // yields null. The position is restored in both cases.
        if (reader.ReadInt16() > 0)
        {
            record = BlobRecord.Default();
        }

        baseStream.Position = position;
        return record;
    }

    internal System.IO.BinaryReader Reader()
    {
        return reader;
    }

    internal System.IO.Stream Stream()
    {
        return stream;
    }

    internal System.Byte[] Buffer()
    {
        return buffer;
    }

    internal BinaryAccessor Decoder()
    {
        return accessor;
    }

    internal System.Boolean IsAtEnd()
    {

        System.Boolean atEnd;
        try
        {

            // A zero id also counts as the end. Any exception while reading counts as the end too,
            // for example when only one byte remains and ReadInt16 throws.
            atEnd = true;

            if (stream.Position != stream.Length)
            {

                int id = reader.ReadInt16();

                System.IO.Stream baseStream = reader.BaseStream;

                baseStream.Position -= 2;

                atEnd = id == 0;
            }
        }
        catch (System.Exception)
        {

            atEnd = true;
        }

        return atEnd;
    }

    internal System.Int32 BlockSize()
    {
        // Starts at 1536 and changes only through ReadRecord or the setter.
        return blockSize;
    }

    internal void BlockSize(System.Int32 value)
    {
        blockSize = value;
    }
}

/*
 * Walks a stream of records through a BinaryReader as a non-generic IEnumerator: each MoveNext
 * reads a 16-bit id and a 16-bit length, builds the record through RecordFactory2 and hands it the
 * payload bytes. Enumeration stops at the end of the stream, when a peek fails or yields null, or
 * at the first unregistered id; only 0x3C is registered until Register adds more. With a block
 * writer supplied, each payload first goes through ApplyKeystream with its stream offset.
 */
using System;
using System.IO;
using System.Collections;

internal class RecordEnumerator2 : IEnumerator
{
    private RecordEnumerator2()
    {
        this.recordIds = new ArrayList(RecordEnumerator2.DefaultRecordIds);
        this.buffer = new byte[4096];
    }

    public RecordEnumerator2(BinaryReader reader, IBlockWriter blockWriter, BinaryAccessor accessor)
    {
        this.recordIds = new ArrayList(RecordEnumerator2.DefaultRecordIds);
        this.buffer = new byte[4096];
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        this.reader = reader;
        // Reset returns here unless MarkStart later records a newer position.
        this.startPosition = reader.BaseStream.Position;
        this.accessor = accessor;
        this.blockWriter = blockWriter;
    }

    public void Register(RecordKind2 kind)
    {
        // Duplicates are ignored; IndexOf compares boxed ints by value, so an id added here
        // matches the ints MoveNext reads.
        if (this.recordIds.IndexOf((int)kind) == -1)
        {
            this.recordIds.Add((int)kind);
        }
    }

    protected RecordBase2 PeekEntry()
    {
        if (this.reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        // The position is restored so a peek never consumes the record that MoveNext will read
        // next.
        long position = this.reader.BaseStream.Position;
        RecordBase2 result = RecordFactory2.CreateFromReader(this.reader);
        this.reader.BaseStream.Position = position;
        return result;
    }

    public long MarkStart()
    {
        this.startPosition = this.reader.BaseStream.Position;
        // Clearing current makes GetCurrentEntry and Current throw until the next successful
        // MoveNext.
        this.current = null;
        this.hasCurrent = false;
        return this.startPosition;
    }

    bool IEnumerator.MoveNext()
    {
        if (this.reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
        if (this.IsExhausted())
        {
            this.current = null;
            this.hasCurrent = false;
            return false;
        }
        int num = this.reader.ReadInt16();
        int num2 = this.reader.ReadInt16();
        if (this.recordIds.IndexOf(num) == -1)
        {
            Stream baseStream = this.reader.BaseStream;
            // Steps back over the two 16-bit fields just read, so the stream sits at the
            // unregistered record's header for whoever reads next.
            baseStream.Position -= 4L;
            this.current = null;
            this.hasCurrent = false;
            return false;
        }
        this.current = RecordFactory2.Create(num);
        this.current.y(num2);
        byte[] array = this.reader.ReadBytes(num2);
        if (this.blockWriter != null)
        {
            ByteBuffer byteBuffer = new ByteBuffer(array);
            // The offset passed is where the payload starts in the stream: with a header at 100
            // and length 10, the position is 114 once all 10 bytes are read, giving 114 - 10 =
            // 104.
            this.blockWriter.ApplyKeystream(byteBuffer, 0, num2, this.reader.BaseStream.Position - num2);
        }
        this.current.b(array);
        this.hasCurrent = true;
        return true;
    }

    void IEnumerator.Reset()
    {
        if (this.reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 12));
        }
        this.reader.BaseStream.Position = this.startPosition;
        this.hasCurrent = true;
    }

    public RecordBase2 GetCurrentEntry()
    {
        if (this.reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        // Both a stored record and the flag set by a successful MoveNext are required; either one
        // missing throws ArgumentException.
        if (this.current == null)
        {
            throw new ArgumentException(Module.Decode("", 18));
        }
        if (!this.hasCurrent)
        {
            throw new ArgumentException(Module.Decode("", 18));
        }
        return this.current;
    }

    protected bool IsExhausted()
    {
        if (this.reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
        bool result;
        // Any exception while peeking is treated as the end of the records rather than passed on.
        try
        {
            if (this.reader.BaseStream.Position != this.reader.BaseStream.Length)
            {
                result = this.PeekEntry() == null;
            }
            else
            {
                result = true;
            }
        }
        catch (Exception)
        {
            result = true;
        }
        return result;
    }

    object IEnumerator.Current
    {
        get
        {
            if (this.reader == null)
            {
                throw new ArgumentNullException(Module.Decode("", 18));
            }
            if (this.current == null)
            {
                throw new ArgumentException(Module.Decode("", 18));
            }
            if (!this.hasCurrent)
            {
                throw new ArgumentException(Module.Decode("", 18));
            }
            return this.current;
        }
    }

    private byte[] buffer;

    private ArrayList recordIds;

    private bool hasCurrent;

    private RecordBase2 current;

    private IBlockWriter blockWriter;

    private long startPosition;

    private BinaryAccessor accessor;

    private BinaryReader reader;

    /// <summary>
    /// Each instance copies this list into its own ArrayList, so Register on one enumerator never
    /// changes another's ids.
    /// </summary>
    private static readonly int[] DefaultRecordIds = new int[]
    {
        0x3C
    };
}

using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

internal class RecordPacket : RecordBase
{
    private byte[] payload;
    [FieldLayout(0, 2)]
    private RecordFlags flags;
    [FieldLayout(6, FieldKind.c)]
    private string label;
    private ushort payloadLength;
    [FieldLayout(2, 2)]
    private ushort sequenceNumber;
    [FieldLayout(4, 2)]
    private ushort trailerWord;


    /// <summary>
    /// Создает новый экземпляр <c>RecordPacket</c> класса с параметрами по умолчанию.
    /// </summary>
    public RecordPacket()
    {
        // The label starts empty, never null, so writing a record that was never read still has a
        // string to write.
        this.label = string.Empty;
        ((RecordBase2)(this)).z(35);
    }


    /// <summary>
    /// Создает новый экземпляр <c>RecordPacket</c> класса.
    /// </summary>
    /// <param name="size">Кол-во байт, выделяемых под представление объекта.</param>
    public RecordPacket(int size)
        : base(size)
    {
        this.label = string.Empty;
        ((RecordBase2)(this)).z(35);
    }


    /// <summary>
    /// Создает новый экземпляр <c>RecordPacket</c> класса.
    /// </summary>
    /// <param name="stream">Поток, содержащий двоичное представление тела объекта, с которого устанавливается текущее положение для чтения.</param>
    /// <param name="bytesRead">Кол-во байт, считанных из потока.</param>
    public RecordPacket(System.IO.Stream stream, out int bytesRead)
        : base(stream, out bytesRead)
    {
        this.label = string.Empty;
        ((RecordBase2)(this)).z(35);
    }


    /// <summary>
    /// Выполняет упаковку полей записи.
    /// </summary>
    private void PackFields()
    {
        bool oldState;
        oldState = ((RecordBase2)(this)).az();
        ((RecordBase2)(this)).p(true);
        dataSize = 0;
        // In the packed layout only the flags go at offset 0; six bytes are skipped, so the label
        // starts at offset 6 as it does in the flagged layout.
        this.a(dataSize, (ushort)(RecordFlags)flags);
        dataSize += 2;
        this.g(dataSize, 0);
        dataSize += 4;
        dataSize += this.a(dataSize, label);
        if (this.payload != null && this.payload.Length > 0)
        {
            this.b(dataSize, this.payload);
            dataSize += this.payload.Length;
        }

        ((RecordBase2)(this)).p(oldState);
    }


    /// <summary>
    /// Выполняет упаковку полей и свойств записи в последовательность байтов.
    /// </summary>
    public override void Prepare(SerializationContext context)
    {
        bool oldState;
        if (!this.HasLocked() && !this.HasCompressed())
        {
            this.PackFields();
            return;
        }

        // Only the all-clear flag state or Compressed alone with a zero payload length get past
        // this check; any other combination of flags returns without writing anything.
        if ((RecordFlags)0 != flags && (RecordFlags.Compressed != flags || this.payloadLength != 0))
        {
            return;
        }

        oldState = ((RecordBase2)(this)).az();
        ((RecordBase2)(this)).p(true);
        this.a(0, (ushort)(RecordFlags)flags);
        this.a(2, sequenceNumber);
        this.a(4, trailerWord);
        this.dataSize = 6;
        // The label write takes dataSize by reference, so it moves the position past the label itself;
        // the later writes rely on that.
        this.a(ref dataSize, label);
        // In this layout the two-byte payload length and the payload are written only when the
        // flags are zero or Compressed alone.
        if ((RecordFlags)0 == flags || RecordFlags.Compressed == flags)
        {
            this.a(this.dataSize, payloadLength);
            this.dataSize += 2;
            if (0 < payloadLength)
            {
                this.a(dataSize, payload, 0, (int)payloadLength);
                this.dataSize += payloadLength;
            }
        }

        ((RecordBase2)(this)).p(oldState);
    }


    /// <summary>
    /// Выполняет разбор содержимого объекта.
    /// </summary>
    public override void Restore()
    {
        int offset;
        int length;
        offset = 0;
        flags = (RecordFlags)this.q(offset);
        offset += 2;
        sequenceNumber = this.q(offset);
        offset += 2;
        trailerWord = this.q(offset);
        offset += 2;
        this.label = this.a(offset, out length);
        // The two bytes after the label are skipped as well, so with a 3-byte label the next field
        // is read 5 bytes further on.
        offset += length + 2;
        if (this.HasCompressed())
        {
            this.payloadLength = this.q(offset);
            offset += 2;
        }
        else if (!this.HasLocked())
        {
            // With neither Compressed nor Locked set, the payload runs from here to dataSize, so dataSize must
            // hold the end of the data before reading.
            this.payloadLength = (ushort)(this.dataSize - offset);
        }

        // This caps the length at the bytes left in the buffer, so a stored length larger than the
        // record cannot read past its end; if the offset is past the end, the payload is empty.
        int available = Math.Max(0, this.rawData.Length - offset);
        if (this.payloadLength > available)
        {
            this.payloadLength = (ushort)available;
        }

        // After reading, payload is never null, even when the length is zero.
        this.payload = new byte[this.payloadLength];
        if (this.payloadLength > 0)
        {
            System.Buffer.BlockCopy(this.rawData, offset, this.payload, 0, this.payloadLength);
        }
        offset += this.payloadLength;
    }


    public bool HasCompressed()
    {
        return 0 != (flags & RecordFlags.Compressed);
    }


    public byte[] GetPayload()
    {
        return this.payload;
    }


    /// <summary>
    /// Возвращает или задает размер последующей структуры.
    /// </summary>
    public ushort GetPayloadLength()
    {
        return payloadLength;
    }


    /// <summary>
    /// Возвращает или задает размер последующей структуры.
    /// </summary>
    public void SetPayloadLength(ushort value)
    {
        this.payloadLength = value;
    }


    /// <summary>
    /// Получает размер фиксированной части записи.
    /// </summary>
    internal override int GetFixedSize()
    {
        return 0;
    }


    public string GetLabel()
    {
        return this.label;
    }


    public void SetLabel(string value)
    {
        this.label = value;
    }


    /// <summary>
    /// This is true only when some flag is set and the flags are not Compressed alone.
    /// </summary>
    internal override bool HasPendingFlags()
    {
        if ((RecordFlags)0 != flags)
        {
            return RecordFlags.Compressed != (flags);
        }

        return false;
    }


    public bool HasSealed()
    {
        return 0 != (flags & RecordFlags.Sealed);
    }


    public bool HasLocked()
    {
        return 0 != (flags & RecordFlags.Locked);
    }


    public ushort GetFlags()
    {
        return (ushort)(RecordFlags)flags;
    }


    public void SetFlags(ushort value)
    {
        flags = (RecordFlags)value;
    }


    public ushort GetSequenceNumber()
    {
        return this.sequenceNumber;
    }


    public bool HasEncrypted()
    {
        return 0 != (flags & RecordFlags.Encrypted);
    }


    public bool HasSigned()
    {
        return 0 != (flags & RecordFlags.Signed);
    }


    public ushort GetTrailerWord()
    {
        return trailerWord;
    }


    [System.Flags]
    private enum RecordFlags
    {
        Compressed = 1,
        Sealed = 8,
        Locked = 16,
        Encrypted = 2,
        Signed = 4,
    }
}

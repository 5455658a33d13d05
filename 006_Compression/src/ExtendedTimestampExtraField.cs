/*
 * Reads and writes an extended timestamp extra field for a zip entry: one flag byte followed by
 * 4-byte time slots, where bit 0x01 marks the creation slot, 0x02 the modified time and 0x04 the
 * last-write time. TryParse walks the flag byte and then the slots in that order. Write sets the
 * flags from whichever entry times are not DateTime.MinValue.
 */
using System;
using System.IO;
using Valrozo.Documents.Compression.Zip;

internal class ExtendedTimestampExtraField : ZipExtraField
{
    public const short HeaderId = 0x5455;

    public ExtendedTimestampExtraField()
        : base(HeaderId)
    {
    }

    public override ZipExtraField Bind(IZipEntry entry)
    {
        return this;
    }

    public override bool TryParse(IZipEntry header, byte[] data, int offset, int size, bool isHeader)
    {
        if (header == null)
            throw new ArgumentNullException("header");
        if (data == null)
            throw new System.ArgumentNullException("data");
        if (offset < 0 || offset > data.Length)
            throw new IndexOutOfRangeException();
        if (size < 0 || offset + size > data.Length)
            throw new IndexOutOfRangeException();
        // At least the flag byte must be present before any slot is looked at.
        if (size < 1)
            throw new InvalidZipArchiveException("The Extended TimeStamp extra header's reported size is too small.");

        bool hasModifiedTime = (data[offset] & ((byte)0x01)) == ((byte)0x01);
        bool hasAccessTime = (data[offset] & ((byte)0x02)) == ((byte)0x02);
        bool hasCreateTime = (data[offset] & ((byte)0x04)) == ((byte)0x04);

        offset++;
        size--;

        // The first slot is skipped without being read, but its four bytes must still be present.
        if (hasModifiedTime)
        {
            if (size < 4)
                throw new InvalidZipArchiveException("The Extended TimeStamp extra header's reported size is too small.");
            offset += 4;
            size -= 4;
        }
        // The remaining slots are read only when isHeader is false, and a parsed time is filled in
        // only where the entry still holds DateTime.MinValue.
        if (hasAccessTime && !isHeader)
        {
            if (size < 4)
                throw new InvalidZipArchiveException("The Extended TimeStamp extra header's reported size is too small.");
            if (header.ModifiedTime == System.DateTime.MinValue)
                header.ModifiedTime = DosDateTime.a(BitConverter.ToUInt32(data, offset));
            offset += 4;
            size -= 4;
        }
        if (hasCreateTime && !isHeader)
        {
            if (size < 4)
                throw new InvalidZipArchiveException("The Extended TimeStamp extra header's reported size is too small.");
            if (header.LastWriteTime == System.DateTime.MinValue)
                header.LastWriteTime = DosDateTime.a(BitConverter.ToUInt32(data, offset));
        }
        return true;
    }

    /// <summary>
    /// Writes the field and returns its byte count. With isHeader the data is always 5 bytes (flag
    /// plus creation time) and 9 is returned. Otherwise each set time adds 4, so with both set the
    /// size is 13 and 17 is returned.
    /// </summary>
    public override short Write(IZipEntry header, BinaryWriter writer, bool isHeader)
    {
        if (header == null)
            throw new ArgumentNullException("header");
        if (writer == null)
            throw new ArgumentNullException("writer");

        writer.Write(this.b());

        byte flags = 0x01;
        short size = 5;
        // In this branch the 0x02 and 0x04 bits still follow the entry's times, but only the
        // creation time is written after the flag byte.
        if (isHeader)
        {
            writer.Write((short)5);
            if (header.ModifiedTime != System.DateTime.MinValue)
                flags |= 0x02;
            if (header.LastWriteTime != System.DateTime.MinValue)
                flags |= 0x04;
            writer.Write(flags);
            writer.Write(DosDateTime.a(header.CreationTime));
            return 9;
        }

        if (header.ModifiedTime != System.DateTime.MinValue)
        {
            flags |= 0x02;
            size += 4;
        }
        if (header.LastWriteTime != System.DateTime.MinValue)
        {
            flags |= 0x04;
            size += 4;
        }
        writer.Write(size);
        writer.Write(flags);
        writer.Write(DosDateTime.a(header.CreationTime));
        if ((flags & 0x02) == 0x02)
            writer.Write(DosDateTime.a(header.ModifiedTime));
        if ((flags & 0x04) == 0x04)
            writer.Write(DosDateTime.a(header.LastWriteTime));
        return (short)(size + 4);
    }
}

/*
 * Reads and writes the ZIP64 extended-information extra field (header id 1), which carries 64-bit
 * values for an entry whose sizes, local header offset or start disk fill their 32-bit or 16-bit
 * slots. ParseData and WriteTo use the same rule to decide which values are present: a value
 * appears when the header's copy is at its maximum. They follow the order uncompressed size,
 * compressed size, header offset, disk start. The last two appear only in central directory
 * records, and a local header holds both sizes or neither.
 */
using System;
using Valrozo.Documents.Compression.Zip;
using System.IO;
internal class Zip64ExtraField : ZipExtraField
{
    public new const short HeaderId = 1;
    public Zip64ExtraField() : base((short)1)
    {
    }
    public override ZipExtraField Clone(IZipEntry header)
    {
        // The values are kept on the header, not in this object, so the same instance is returned
        // rather than a copy.
        return this;
    }
    public override bool ParseData(IZipEntry header, byte[] data, int offset, int count, bool centralDirectory)
    {
        if (header == null)
        {
            throw new System.ArgumentNullException("header");
        }
        if (data == null)
        {
            throw new System.ArgumentNullException("data");
        }
        // These checks ensure offset through offset+count lies inside data before any value is
        // read.
        if (offset < 0)
        {
            throw new System.IndexOutOfRangeException();
        }
        if (offset > data.Length)
        {
            throw new System.IndexOutOfRangeException();
        }
        if (count < 0)
        {
            throw new System.IndexOutOfRangeException();
        }
        if (offset + count > data.Length)
        {
            throw new System.IndexOutOfRangeException();
        }
        // In a local header, a saturated compressed size also forces the uncompressed size to be
        // read, because the local form stores both.
        bool readUncompressed = header.UncompressedSize >= 4294967295L || (!centralDirectory && header.CompressedSize >= 4294967295L);
        // For example, in a local header with only UncompressedSize saturated, both flags are true
        // and 16 bytes are read; in the central directory only the 8-byte uncompressed size would
        // be read.
        bool readCompressed = header.CompressedSize >= 4294967295L || (readUncompressed && !centralDirectory);
        if (readUncompressed)
        {
            // Each value checks the bytes remaining and throws if the field is too short; surplus
            // bytes after the last expected value are ignored.
            if (count < 8)
            {
                throw new Valrozo.Documents.Compression.Zip.InvalidZipArchiveException("The Zip64 extra header's reported size is too small.");
            }
            header.UncompressedSize = (long)System.BitConverter.ToUInt64(data, offset);
            count -= 8;
            offset += 8;
        }
        if (readCompressed)
        {
            if (count < 8)
            {
                throw new Valrozo.Documents.Compression.Zip.InvalidZipArchiveException("The Zip64 extra header's reported size is too small.");
            }
            header.CompressedSize = (long)System.BitConverter.ToUInt64(data, offset);
            count -= 8;
            offset += 8;
        }
        // Local headers end after the sizes; offset and disk start exist only in central directory
        // records.
        if (!centralDirectory)
        {
            return true;
        }
        if (header.HeaderOffset >= 4294967295L)
        {
            if (count < 8)
            {
                throw new Valrozo.Documents.Compression.Zip.InvalidZipArchiveException("The Zip64 extra header's reported size is too small.");
            }
            header.HeaderOffset = (long)System.BitConverter.ToUInt64(data, offset);
            count -= 8;
            offset += 8;
        }
        // Disk start is a 4-byte value, unlike the 8-byte fields before it.
        if (header.DiskStart >= 65535u)
        {
            if (count < 4)
            {
                throw new Valrozo.Documents.Compression.Zip.InvalidZipArchiveException("The Zip64 extra header's reported size is too small.");
            }
            header.DiskStart = System.BitConverter.ToUInt32(data, offset);
            count -= 4;
            offset += 4;
        }
        return true;
    }
    public override short WriteTo(IZipEntry header, BinaryWriter writer, bool centralDirectory)
    {
        if (header == null)
        {
            throw new System.ArgumentNullException("header");
        }
        if (writer == null)
        {
            throw new System.ArgumentNullException("writer");
        }
        bool writeUncompressed = header.UncompressedSize >= 4294967295L;
        bool writeCompressed = header.CompressedSize >= 4294967295L;
        bool writeOffset = false;
        bool writeDisk = false;
        if (centralDirectory)
        {
            writeOffset = header.HeaderOffset >= 4294967295L;
            writeDisk = header.DiskStart >= 65535u;
        }
        else if (writeUncompressed != writeCompressed)
        {
            // A local header must carry both sizes once either is needed, so a single large size
            // turns on both.
            writeUncompressed = writeCompressed = true;
        }
        // For example, a central entry with a saturated uncompressed size and header offset gives
        // 8 + 8 = 16.
        int size = (writeUncompressed ? 8 : 0) + (writeCompressed ? 8 : 0) + (writeOffset ? 8 : 0) + (writeDisk ? 4 : 0);
        // When nothing is saturated, nothing is written and 0 is returned; the return value counts
        // only the data bytes, not the id and size written before them.
        if (size != 0)
        {
            writer.Write(FieldId);
            writer.Write((ushort)size);
            if (writeUncompressed)
            {
                writer.Write((ulong)header.UncompressedSize);
            }
            if (writeCompressed)
            {
                writer.Write((ulong)header.CompressedSize);
            }
            if (centralDirectory)
            {
                if (writeOffset)
                {
                    writer.Write((ulong)header.HeaderOffset);
                }
                if (writeDisk)
                {
                    writer.Write(header.DiskStart);
                }
            }
        }
        return (short)size;
    }
    /// <summary>
    /// Reported enabled for every entry; WriteTo itself decides whether any bytes are emitted.
    /// </summary>
    public override bool IsEnabled
    {
        get
        {
            return true;
        }
    }
}

/*
 * Parses and builds a fixed-layout binary archive header: a length byte, 1 to 63 ASCII name bytes,
 * a version byte that must be 0, then big-endian size, compressed size, flags, modified time and
 * attributes, and a trailing two-byte checksum. The byte-array constructor checks length, checksum
 * and version before reading fields through Crc16's helpers. ToBytes writes the same layout back
 * and refreshes the stored checksum. FileEntry values come in through the FileEntry constructor
 * and go out through ToEntry.
 */
using System;
using System.Text;

internal class ArchiveHeader
{
    long modifiedTime2;
    int compressedSize;
    byte[] nameBytes;
    int nameLength;
    int size;
    int flags;
    /// <summary>
    /// Checksum last read from input or computed by ToBytes; the Name setter does not update it.
    /// </summary>
    ushort crc;
    long attributes;
    int version;

    public ArchiveHeader()
    { }

    public ArchiveHeader(byte[] data)
    {
        // The smallest valid record is 23 bytes: one name byte plus 22 bytes for the length,
        // version, fields and checksum.
        if (data.Length < 23)
            throw new System.ArgumentException("header too small");

        int length = (int)data[0];

        // A name of length L needs L + 22 bytes; for example, L = 5 requires 27 bytes, with the
        // checksum at bytes 25 and 26.
        if (data.Length - 22 < length) throw new ArchiveException("header incomplete");
        if (63 < length) throw new ArchiveException("Invalide name length");
        if (1 > length) throw new ArchiveException("Invalide name length");

        // Fixed fields start after the length byte, the name and the version byte; for L = 5 this
        // is offset 7.
        int offset = 2 + length;

        // The checksum covers every byte before it, from the length byte through attributes, and
        // is checked before any field is stored.
        ushort computed = Crc16.ComputeCrc16(data, offset + 18);
        ushort stored = Crc16.ReadUInt16(data, offset + 18);

        if (computed != stored) throw new ArchiveException("Invalid Crc");

        if (data[1 + length] != 0) throw new ArchiveException("Unsupported Version");

        nameLength = length;
        nameBytes = new byte[length];
        Buffer.BlockCopy(data, 1, nameBytes, 0, nameLength);
        this.version = data[1 + nameLength];
        size = Crc16.ReadInt32(data, offset + 0);
        compressedSize = Crc16.ReadInt32(data, offset + 4);
        flags = Crc16.ReadUInt16(data, offset + 8);
        // ReadInt32 returns int, so a stored time or attribute value above 0x7FFFFFFF comes back
        // negative when widened to long.
        modifiedTime2 = Crc16.ReadInt32(data, offset + 10);
        attributes = Crc16.ReadInt32(data, offset + 14);

        this.crc = stored;
    }

    public ArchiveHeader(FileEntry entry)
    {
        if (63 < entry.NameLength) throw new ArchiveException("BadFileNameLength");
        if (1 > entry.NameLength) throw new ArchiveException("BadFileNameLength");

        // Assigning through Name re-encodes the value as ASCII and repeats the 1 to 63 range check
        // on the encoded byte count.
        this.Name = entry.Name;
        this.version = 0;
        size = entry.Size;
        compressedSize = entry.CompressedSize;
        // Flags from the entry are not copied, so headers built this way carry 0.
        flags = 0;
        modifiedTime2 = entry.ModifiedTime2;
        attributes = entry.Attributes;

        // The returned bytes are discarded; the call sets the crc field to match the new contents.
        this.ToBytes();
    }

    public ArchiveHeader Clone()
    {
        var copy = MemberwiseClone() as ArchiveHeader;
        // The clone gets its own copy of the name array instead of sharing the original's.
        copy.nameBytes = nameBytes.Clone() as byte[];
        return copy;
    }

    public byte[] ToBytes()
    {
        int position = 0;
        // The record is L + 22 bytes, matching what the parsing constructor expects; a 5-byte name
        // gives 27.
        int total = 1 + this.NameLength + 1 + 4 + 4 + 2 + 4 + 4 + 2;
        byte[] buffer = new byte[total];

        buffer[position++] = (byte)nameLength;

        Buffer.BlockCopy(nameBytes, 0, buffer, position, nameLength);
        position += this.NameLength;
        buffer[position++] = (byte)this.version;
        position += Crc16.WriteInt32(buffer, position, (long)size);
        position += Crc16.WriteInt32(buffer, position, (long)compressedSize);
        position += Crc16.WriteUInt16(buffer, position, (ushort)flags);
        position += Crc16.WriteInt32(buffer, position, modifiedTime2);
        position += Crc16.WriteInt32(buffer, position, attributes);
        // The checksum is taken over the position bytes written so far and is appended last, at
        // offset L + 20.
        this.crc = Crc16.ComputeCrc16(buffer, position);
        position += Crc16.WriteUInt16(buffer, position, this.crc);

        return buffer;
    }

    /// <summary>
    /// Version and checksum are not carried into the FileEntry; flags are, though the FileEntry
    /// constructor ignores them.
    /// </summary>
    public static FileEntry ToEntry(ArchiveHeader header)
    {
        FileEntry entry = new FileEntry();
        entry.Name = header.Name;
        entry.Size = header.size;
        entry.CompressedSize = header.compressedSize;
        entry.Flags = header.flags;
        entry.ModifiedTime2 = header.modifiedTime2;
        entry.Attributes = header.attributes;

        return entry;
    }

    public long ModifiedTime2 { get { return modifiedTime2; } }

    public string Name
    {
        get
        {
            // Decodes only the first nameLength bytes as ASCII.
            return Encoding.ASCII.GetString(nameBytes, 0, nameLength);
        }
        set
        {
            // Encoding.ASCII turns characters outside ASCII into '?', so the stored name can
            // differ from the value, and the length check applies to the encoded bytes.
            byte[] bytes = Encoding.ASCII.GetBytes(value);

            if (63 < bytes.Length) throw new ArchiveException("BadFileNameLength");
            if (1 > bytes.Length) throw new ArchiveException("BadFileNameLength");

            nameBytes = bytes;
            nameLength = bytes.Length;
        }
    }

    public int NameLength
    {
        get { return nameLength; }
    }

    public long Attributes
    {
        get { return this.attributes; }
    }
}

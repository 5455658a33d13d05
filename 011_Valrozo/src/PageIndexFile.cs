/*
 * Reads and writes a property-set stream made of three parts. A header holds a version word, a
 * format GUID and a section count. One 20-byte index entry per section follows, each a GUID plus
 * an absolute offset, and then the section bodies. Loading checks the count and offsets before
 * seeking to each section to build a PropertySet. Saving writes the header and index while
 * buffering the bodies, then appends them. Entries exposes the live list, so changes to it are
 * written by the next Save.
 */
using System.IO;
using System.Text;
using System;
class PageIndexFile
{
    /// <summary>
    /// Each index entry is a 16-byte GUID followed by a 4-byte offset.
    /// </summary>
    private const int EntrySize = 20;
    private Guid formatId = Guid.Empty;
    private PropertySetList sections = new PropertySetList();
    internal PageIndexFile()
    {
    }
    internal PageIndexFile(Stream stream)
    {
        int messageKey = 19;
        stream.Position = 0L;
        BinaryReader reader = new BinaryReader(stream, Encoding.Unicode);
        // The first word, which Save writes as 65534, is read but not checked.
        reader.ReadUInt16();
        ushort version = reader.ReadUInt16();
        if (version != 0)
        {
            throw new NotSupportedException(Module.Decode("", messageKey));
        }

        // The 32-bit value after the version is skipped on read; Save writes 131333 here.
        reader.ReadUInt32();
        this.formatId = new Guid(reader.ReadBytes(16));
        int count = reader.ReadInt32();
        long remaining = stream.Length - stream.Position;
        // Bounding count by the remaining bytes divided by 20 keeps a corrupt count from
        // allocating huge arrays; for example, 100 bytes left allow at most 5 entries.
        if (count < 0 || count > remaining / EntrySize)
        {
            throw new InvalidDataException();
        }

        Guid[] ids = new Guid[count];
        int[] offsets = new int[count];
        for (int i = 0; i < count; i++)
        {
            ids[i] = new Guid(reader.ReadBytes(16));
            offsets[i] = reader.ReadInt32();
            // Offsets are absolute stream positions, and only the range 0 to Length is checked.
            if (offsets[i] < 0 || offsets[i] > stream.Length)
            {
                throw new InvalidDataException();
            }
        }

        // The whole index is read first because seeking to a section moves the reader away from
        // the index.
        for (int i = 0; i < count; i++)
        {
            reader.BaseStream.Position = (long)offsets[i];
            sections.Add(new PropertySet(ids[i], reader));
        }
    }

    internal void Save(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream, Encoding.Unicode);
        writer.Write((ushort)65534);
        writer.Write((ushort)0);
        writer.Write(131333U);
        writer.Write(this.formatId.ToByteArray());
        writer.Write(sections.Count);
        // Bodies start right after the index. For a stream that starts empty, the 28-byte header
        // plus two entries put the first body at 28 + 40 = 68.
        int dataStart = (int)stream.Position + EntrySize * sections.Count;
        MemoryStream data = new MemoryStream();
        for (int i = 0; i < sections.Count; i++)
        {
            Guid id = sections.GetSection(i).GetObjectId();
            writer.Write(id.ToByteArray());
            int offset = dataStart + (int)data.Length;
            writer.Write(offset);
            byte[] bytes = sections.GetSection(i).Serialize();
            data.Write(bytes, 0, bytes.Length);
        }

        // GetBuffer can be longer than the data written, so only data.Length bytes are copied.
        stream.Write(data.GetBuffer(), 0, (int)data.Length);
    }

    internal PropertySetList Entries
    {
        get
        {
            return sections;
        }
    }
}

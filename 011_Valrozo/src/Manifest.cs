/*
 * Reads and writes a list of ArchiveEntry records preceded by a header-size field and an entry
 * count.
 */
using System; 
using System.Collections.Generic;

internal class Manifest
{
    const int c_payload_size = 8;
    private int m_payload_size;
    private List<ArchiveEntry> m_names;

    public Manifest()
    {
        m_payload_size = c_payload_size;
        m_names = new List<ArchiveEntry>();
    }

    public Manifest(System.IO.Stream stream)
    {
        m_payload_size = c_payload_size; m_names = new List<ArchiveEntry>();
        if (stream != null)
        {
            byte[] buffer = new byte[4];
            this.m_payload_size = StreamIO.Read(stream, buffer);
            int count = StreamIO.Read(stream, buffer);
            // Capacity is pre-sized only when the count does not exceed the bytes remaining, which
            // bounds the allocation when the count is corrupt.
            if (m_names.Capacity < count && count <= stream.Length - stream.Position) m_names.Capacity = count;
            // Header bytes beyond the eight defined here are skipped: a header size of 12 advances
            // the stream by 4 before the entries.
            if (m_payload_size != c_payload_size) stream.Position += this.m_payload_size - c_payload_size;
            for (int index = 0; index < count; index++)
            {
                ArchiveEntry name = new ArchiveEntry(stream);
                m_names.Add(name);
            }
        }
        else throw new ArgumentNullException();
    }

    public void Save(System.IO.Stream stream)
    {
        if (stream != null)
        {
            StreamIO.Write(stream, this.m_payload_size);
            int count = m_names.Count;
            StreamIO.Write(stream, count);
            for (int index = 0; index < count; index++)
                m_names[index].Save(stream);
        }
        else throw new ArgumentNullException();
    }

    /// <summary>
    /// Returns the live list, so edits change what Save writes.
    /// </summary>
    public List<ArchiveEntry> Entries() { return this.m_names; }
}

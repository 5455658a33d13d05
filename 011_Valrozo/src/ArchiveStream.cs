/*
 * Abstract stream that carries a settable name and can copy its remaining contents into another
 * such stream.
 */
using System;

internal abstract class ArchiveStream : System.IO.Stream
{
    private string m_name;
    public ArchiveStream(string name) { m_name = name; }

    public virtual void CopyContentsTo(ArchiveStream stream)
    {
        if (stream == null) throw new ArgumentNullException();
        // Copies from the current position in 32768-byte chunks until Read returns zero.
        byte[] buffer = new byte[0x8000]; int count;
        long pos = this.Position;
        while ((count = Read(buffer, 0, 0x8000)) > 0)
            stream.Write(buffer, 0, count);
    }

    public string StreamName { get { return this.m_name; } set { this.m_name = value; } }
}

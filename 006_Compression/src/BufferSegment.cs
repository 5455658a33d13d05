using System;

internal class BufferSegment : ContentProvider
{
    private byte[] byteData;
    private int count;
    private int offset;

    public BufferSegment(object file) : base(file)
    {
    }

    /// <summary>
    /// Drops the array reference so the segment does not keep it alive between uses.
    /// </summary>
    internal void Reset()
    {
        byteData = null;
        offset = 0;
        count = 0;
    }

    /// <summary>
    /// The array reference is stored as given, without copying or range checks. Callers must keep
    /// offset and count within it.
    /// </summary>
    internal void SetBuffer(byte[] data, int offset, int count)
    {
        byteData = data;
        this.offset = offset;
        this.count = count;
    }

    /// <summary>
    ///   The data buffer.
    /// </summary>
    public byte[] Buffer
    {
        get { return byteData; }
    }

    /// <summary>
    ///    The number of bytes in the buffer.
    /// </summary>
    public int Count
    {
        get { return count; }
    }

    /// <summary>
    ///    The offset of the data within the buffer.
    /// </summary>
    public int Offset
    {
        get { return offset; }
    }
}

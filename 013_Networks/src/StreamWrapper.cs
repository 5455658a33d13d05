/*
 * The wrapper takes ownership of the inner stream: disposing the wrapper disposes the inner
 * stream, and the base Stream disposal still runs if that throws. Capabilities such as CanSeek and
 * Length are whatever the inner stream reports, and base Stream members not overridden here, such
 * as the asynchronous reads, end up calling these Read and Write overrides.
 */
using System;
using System.IO;

/// <summary>
/// Stream that passes every call on to InnerStream; subclasses change the calls they need.
/// </summary>
internal class StreamWrapper : Stream
{
    private readonly Stream innerStream;

    /// <summary>
    /// The null check here lets every member use innerStream without testing it again.
    /// </summary>
    internal StreamWrapper(Stream stream)
    {
        if (stream == null)
            throw new ArgumentNullException("stream");
        this.innerStream = stream;
    }

    internal Stream InnerStream
    {
        get { return this.innerStream; }
    }

    public override bool CanRead
    {
        get { return this.innerStream.CanRead; }
    }

    public override bool CanSeek
    {
        get { return this.innerStream.CanSeek; }
    }

    public override bool CanWrite
    {
        get { return this.innerStream.CanWrite; }
    }

    public override long Length
    {
        get { return this.innerStream.Length; }
    }

    public override long Position
    {
        get { return this.innerStream.Position; }
        set { this.innerStream.Position = value; }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        return this.innerStream.Read(buffer, offset, count);
    }

    public override int ReadByte()
    {
        return this.innerStream.ReadByte();
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        this.innerStream.Write(buffer, offset, count);
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        return this.innerStream.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
        this.innerStream.SetLength(value);
    }

    public override void Flush()
    {
        this.innerStream.Flush();
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            // The inner stream is disposed only when disposing is true, that is on Dispose or
            // Close.
            if (disposing)
                this.innerStream.Dispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
}

/*
 * Wraps another stream and routes every byte through a ZipCryptoEngine. On writes, a header that
 * the encrypting constructor obtains from the engine is written once, ahead of the first data.
 * After that, each caller range is handed to engine.a and then written to the inner stream. On
 * reads, each chunk the inner stream returns is handed to engine.b. Seek, SetLength, Length,
 * Position and the Can* flags go straight to the inner stream, and Transient decides whether
 * disposal closes it.
 */
using System;
using System.IO;

internal class AesStream : System.IO.Stream
{
    private bool disposed;
    /// <summary>
    /// Stays empty unless the encrypting constructor fills it through its out parameter, so a
    /// decrypting instance never writes a header.
    /// </summary>
    private byte[] header = new byte[0];
    private bool headerWritten;
    private System.IO.Stream inner;
    /// <summary>
    /// When true, Dispose leaves the inner stream open; it is exposed through Transient and
    /// GetCompleted/SetCompleted.
    /// </summary>
    private bool completed;
    private ZipCryptoEngine engine;

    public AesStream(System.IO.Stream innerStream, string password, long checkValue, bool encrypt)
    {
        if (innerStream == null)
            throw new ArgumentNullException("inner");
        if (password == null)
            throw new ArgumentNullException("password");
        if (password.Length == 0)
            throw new ArgumentException("The password is an empty string.", "password");

        inner = innerStream;
        // The encrypting engine constructor returns header bytes to write later, while the
        // decrypting one is given the inner stream itself.
        if (encrypt)
        {
            engine = new ZipCryptoEngine(password, checkValue, out header);
            return;
        }
        engine = new ZipCryptoEngine(innerStream, password, checkValue);
    }

    private void ThrowIfDisposed()
    {
        if (disposed)
            throw new ObjectDisposedException("stream");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposed)
            return;

        // Errors from Flush are swallowed so that disposal still drops the inner reference and
        // marks the stream disposed.
        try
        {
            Flush();
        }
        catch
        {
        }

        // The inner stream is closed only on explicit disposal and only while Transient is false;
        // the finalizer path never closes it.
        if (disposing && !completed)
            inner.Close();

        inner = null;
        disposed = true;
        GC.SuppressFinalize(this);
    }

    ~AesStream()
    {
        Dispose(false);
    }

    public override void Flush()
    {
        ThrowIfDisposed();
        inner.Flush();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        ThrowIfDisposed();
        if (!CanRead)
            throw new System.NotSupportedException("The stream does not support reading.");
        if (buffer == null)
            throw new ArgumentNullException("buffer");
        if (offset < 0)
            throw new IndexOutOfRangeException();
        if (count < 0)
            throw new IndexOutOfRangeException();
        if (count > buffer.Length - offset)
            throw new IndexOutOfRangeException();

        // A zero return means the inner stream is exhausted, and nothing is passed to the engine
        // in that case.
        int read = inner.Read(buffer, offset, count);
        if (read != 0)
            engine.b(buffer, offset, read);
        return read;
    }

    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
        ThrowIfDisposed();
        return inner.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
        ThrowIfDisposed();
        inner.SetLength(value);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        ThrowIfDisposed();
        if (!CanWrite)
            throw new System.NotSupportedException("The stream does not support writing.");
        if (buffer == null)
            throw new ArgumentNullException("buffer");
        if (offset < 0)
            throw new IndexOutOfRangeException();
        if (count < 0)
            throw new IndexOutOfRangeException();
        if (count > buffer.Length - offset)
            throw new IndexOutOfRangeException();

        // The header goes out exactly once, just before the first write, and this holds even when
        // that write has a count of zero.
        if (!headerWritten && header.Length > 0)
        {
            inner.Write(header, 0, header.Length);
            headerWritten = true;
        }
        // The range goes to engine.a before inner.Write receives the same buffer range, so these
        // two calls must stay in this order.
        engine.a(buffer, offset, count);
        inner.Write(buffer, offset, count);
    }

    public override bool CanRead
    {
        get
        {
            ThrowIfDisposed();
            return inner.CanRead;
        }
    }

    public override bool CanSeek
    {
        get
        {
            ThrowIfDisposed();
            return inner.CanSeek;
        }
    }

    public override bool CanWrite
    {
        get
        {
            ThrowIfDisposed();
            return inner.CanWrite;
        }
    }

    public override long Length
    {
        get
        {
            ThrowIfDisposed();
            return inner.Length;
        }
    }

    public override long Position
    {
        get
        {
            ThrowIfDisposed();
            return inner.Position;
        }
        set
        {
            ThrowIfDisposed();
            inner.Position = value;
        }
    }

    /// <summary>
    /// Whether the inner stream stays open when this stream is disposed.
    /// </summary>
    public bool Transient
    {
        get { return GetCompleted(); }
        set { SetCompleted(value); }
    }

    /// <summary>
    /// Whether the entry's CRC and sizes follow its data in a data descriptor.
    /// </summary>
    public bool HasDataDescriptor { get; set; }

    /// <summary>
    /// Like the other members, this throws ObjectDisposedException once the stream is disposed.
    /// </summary>
    public bool GetCompleted()
    {
        ThrowIfDisposed();
        return completed;
    }

    public void SetCompleted(bool value)
    {
        ThrowIfDisposed();
        completed = value;
    }
}

/*
 * Streams input through a deflate engine held in one state object that lives across calls, so each
 * Compress call continues the same compressed stream. A call puts its input on the state, and
 * RunEngine points the engine at the shared output buffer past whatever this call has already
 * written. When the output fills while input remains, GrowBuffer enlarges the buffer by 64 KiB and
 * the engine runs again. A call with dataEnded set finishes the stream, and the returned count is
 * the growth in the engine's total output during that call.
 */
using System;
using Valrozo.Documents.Compression;

internal class DeflateCompressor : ICompress
{
    /// <summary>
    /// The output buffer that the deflate engine writes to
    /// </summary>
    private byte[] _buffer;
    /// <summary>
    /// Set after an empty flush call, so that further empty non-final calls return nothing without
    /// running the engine again; any call with data clears it.
    /// </summary>
    private bool _isDone;
    private InflateState _deflateStream;


    public DeflateCompressor(int compressionLevel)
        : this(compressionLevel, false)
    { }

    public DeflateCompressor(int compressionLevel, bool withHeader)
    {
        try
        {
            _deflateStream = new InflateState();
            int wbits;
            // Only the sign of the window-bits value changes with withHeader, so the engine gets
            // the negated value when no header is wanted.
            if (withHeader)
                wbits = WindowBits;
            else
                wbits = -WindowBits;

            if (InflateEngine.CreateDeflateStream(_deflateStream, compressionLevel, MemoryLevel, wbits, 8, CompressionStrategy.Default) != InflateResult.Ok)
            {
                throw new CompressionException("Unable to initialize the managed deflate compression engine.");
            }
        }
        catch (CompressionException)
        {
            throw;
        }
        catch (Exception e)
        {
            if (ExceptionClassifier.IsNonCritical(e)) throw;
            throw new StorageException(e);
        }
    }

    /// <summary>
    /// Virtual so that a subclass can give the engine other settings, as GZipCompressor does.
    /// </summary>
    public virtual int WindowBits
    {
        get { return 15; }
    }

    public virtual int MemoryLevel
    {
        get { return 8; }
    }


    public int Compress(byte[] buffer, int offset, int count, bool dataEnded, out byte[] outputBuffer)
    {
        if (buffer == null)
            throw new ArgumentNullException("buffer", "The buffer parameter cannot be null.");

        if (offset < 0)
            throw new IndexOutOfRangeException();
        if (count < 0)
            throw new IndexOutOfRangeException();
        if (count > buffer.Length - offset)
            throw new IndexOutOfRangeException();

        try
        {
            InflateResult result;
            int bufferSize;

            // Repeated empty calls after a flush return at once; a final call still falls through,
            // so the stream is always finished.
            if (count == 0 && _isDone && !dataEnded)
            {
                outputBuffer = new byte[0];
                return 0;
            }

            // The output buffer starts slightly larger than the input: for 900 bytes, 900 + 100 +
            // 12 = 1012. With no input, 64 KiB is reserved for flushed data.
            if (count > 0)
            {
                // Reserve a bit of space to prevent overflows on low compression
                bufferSize = count + (count / 9) + 12;
                _deflateStream.NextIn = buffer;
                _deflateStream.NextInIndex = (uint)offset;
                _deflateStream.AvailableBytesIn = (uint)count;
            }
            else
            {
                bufferSize = 65536;
                _deflateStream.NextIn = null;
                _deflateStream.NextInIndex = 0;
                _deflateStream.AvailableBytesIn = 0;
            }

            // The buffer is kept between calls; when it is already larger than needed, its full
            // length is offered to the engine.
            if (_buffer == null || _buffer.Length < bufferSize)
                _buffer = new byte[bufferSize];
            else
                bufferSize = _buffer.Length;

            ulong startTotal = _deflateStream.TotalOut;

            if (dataEnded)
            {
                // Finishing repeats, growing the buffer each time, until the engine stops
                // reporting Ok; anything other than StreamEnd throws.
                result = RunEngine(FlushMode.Finish, startTotal, bufferSize);
                while (result == InflateResult.Ok)
                {
                    bufferSize = GrowBuffer(bufferSize);
                    result = RunEngine(FlushMode.Finish, startTotal, bufferSize);
                }

                if (result != InflateResult.StreamEnd)
                    throw new CompressionException("Expected end of stream not found");
            }
            else
            {
                FlushMode mode = FlushMode.NoFlush;
                _isDone = false;
                if (count == 0)
                {
                    _isDone = true;
                    mode = FlushMode.SyncFlush;
                }

                result = RunEngine(mode, startTotal, bufferSize);
                // With input left over and no output space, the engine stopped only for room, so
                // it is rerun with a larger buffer.
                while (_deflateStream.AvailableBytesOut == 0 && _deflateStream.AvailableBytesIn != 0)
                {
                    bufferSize = GrowBuffer(bufferSize);
                    result = RunEngine(mode, startTotal, bufferSize);
                }

                if (result != InflateResult.Ok)
                    throw new CompressionException("Expected end of stream not found");
            }

            // The shared buffer itself is handed back, and the next call writes over it from index
            // 0, so the caller must take the returned bytes before calling again.
            outputBuffer = _buffer;

            return (int)(_deflateStream.TotalOut - startTotal);
        }
        catch (CompressionException)
        {
            throw;
        }
        catch (Exception e)
        {
            if (ExceptionClassifier.IsNonCritical(e))
                throw;

            throw new StorageException(e);
        }
    }

    private int GrowBuffer(int bufferSize)
    {
        bufferSize += 65536;
        var newBuffer = new byte[bufferSize];
        _buffer.CopyTo(newBuffer, 0);
        _buffer = newBuffer;
        return bufferSize;
    }

    private InflateResult RunEngine(FlushMode mode, ulong startTotal, int bufferSize)
    {
        // Output resumes after the bytes this call has written so far: after 1012 bytes and a grow
        // to 66548, the engine gets index 1012 and 65536 free bytes.
        uint written = (uint)(_deflateStream.TotalOut - startTotal);
        _deflateStream.NextOut = _buffer;
        _deflateStream.NextOutIndex = written;
        _deflateStream.AvailableBytesOut = (uint)bufferSize - written;
        return InflateEngine.CreateDeflateStream(_deflateStream, mode);
    }
}

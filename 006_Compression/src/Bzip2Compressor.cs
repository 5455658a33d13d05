using System;
using Valrozo.Documents.Compression;

/// <summary>
/// Compresses a sequence of chunks into one BZip2 stream; each call returns bytes written into a
/// shared output buffer that later calls reuse and may replace.
/// </summary>
internal class Bzip2Compressor : ICompress
{
    private Bzip2Engine.Bzip2State _bzipStream;
    /// <summary>
    /// The output buffer that the BZip2 engine writes to
    /// </summary>
    private byte[] _buffer;
    private bool _isDone;


    /// <summary>
    /// Initializes a new instance of the <see cref="Bzip2Compressor"/> class for compression.
    /// </summary>
    /// <param name="compressionLevel">The compression level.</param>
    public Bzip2Compressor(int compressionLevel)
        : this(compressionLevel, '\0', 0, 0)
    { }


    /// <summary>
    /// Initializes a new instance of the <see cref="Bzip2Compressor"/> class for compression.
    /// </summary>
    /// <param name="compressionLevel">The compression level.</param>
    /// <param name="bzip2Header">The bzip2 header.</param>
    public Bzip2Compressor(int compressionLevel, char bzip2Header)
        : this(compressionLevel, bzip2Header, 0, 0)
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="Bzip2Compressor"/> class for compression.
    /// </summary>
    /// <param name="compressionLevel">The compression level.</param>
    /// <param name="bzip2Header">The bzip2 header.</param>
    /// <param name="bufferSize"></param>
    public Bzip2Compressor(int compressionLevel, char bzip2Header, int bufferSize)
        : this(compressionLevel, bzip2Header, bufferSize, 0)
    { }

    /// <summary>
    /// Bzip2 compressor initializer
    /// </summary>
    /// <param name="compressionLevel">The Bzip2 compression level</param>
    /// <param name="bzip2Header">The bzip2 header</param>
    /// <param name="bufferSize"></param>
    /// <param name="transferBufferSize"></param>
    public Bzip2Compressor(int compressionLevel, char bzip2Header, int bufferSize, int transferBufferSize)
    {
        try
        {
            _bzipStream = new Bzip2Engine.Bzip2State();
            // The engine takes transferBufferSize before bufferSize, the reverse of this
            // constructor's parameter order.
            if (Bzip2Engine.Initialize(ref _bzipStream, compressionLevel, transferBufferSize, bufferSize, bzip2Header) != Bzip2Engine.Bzip2BlockState.Ok)
            {
                throw new CompressionException("Unable to initialize the managed BZip2 compression engine.");
            }
        }
        catch (CompressionException)
        {
            throw;
        }
        catch (Exception e)
        {
            // Non-critical exceptions pass through unchanged; anything else is wrapped in a
            // StorageException.
            if (ExceptionClassifier.IsNonCritical(e)) throw;
            throw new StorageException(e);
        }
    }


    /// <summary>
    /// Compresses the given bytes and returns the number of bytes written to the output buffer.
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="offset"></param>
    /// <param name="count"></param>
    /// <param name="dataEnded"></param>
    /// <param name="outputBuffer"></param>
    /// <returns></returns>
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
            Bzip2Engine.Bzip2BlockState result;
            int bufferSize;

            // A second empty call in a row after a flush has nothing new to emit, so it returns an
            // empty array without running the engine.
            if (count == 0 && _isDone && !dataEnded)
            {
                outputBuffer = new byte[0];
                return 0;
            }

            if (count > 0)
            {
                // Reserve a bit of space to prevent overflows on low compression
                bufferSize = count + (count / 9) + 12;
                _bzipStream.NextIn = buffer;
                _bzipStream.NextInIndex = (uint)offset;
                _bzipStream.AvailableBytesIn = (uint)count;
            }
            else
            {
                // An empty call only flushes or finishes pending data, so a fixed 64 KiB is the
                // starting size.
                bufferSize = 65536;
                _bzipStream.NextIn = null;
                _bzipStream.NextInIndex = 0;
                _bzipStream.AvailableBytesIn = 0;
            }

            // The buffer only grows; a larger existing buffer is kept and its full length used as
            // the output limit.
            if (_buffer == null || _buffer.Length < bufferSize)
                _buffer = new byte[bufferSize];
            else
                bufferSize = _buffer.Length;

            // Output is measured against this snapshot, so positions and the return value count
            // only bytes written by this call.
            ulong startTotal = _bzipStream.TotalOut;

            if (dataEnded)
            {
                do
                {
                    // Grows before every finish pass, even the first, so the final pass starts
                    // with at least 64 KiB more room than the reused buffer.
                    bufferSize += 65536;
                    EnsureBufferSize(bufferSize);
                    // FinishOk means more output is pending, so finishing repeats with a larger
                    // buffer until StreamEnd.
                    result = RunEngine(Bzip2Engine.Bzip2Action.Finish, startTotal, bufferSize);
                }
                while (result == Bzip2Engine.Bzip2BlockState.FinishOk);

                if (result != Bzip2Engine.Bzip2BlockState.StreamEnd)
                {
                    Bzip2Engine.End(ref _bzipStream);
                    throw new CompressionException("BZIP2: Expected end of stream not found");
                }

                bufferSize = (int)(_bzipStream.TotalOut - startTotal);
                // The engine state is ended after finishing, so this instance cannot compress
                // further data.
                Bzip2Engine.End(ref _bzipStream);
                outputBuffer = _buffer;
                return bufferSize;
            }

            Bzip2Engine.Bzip2Action action = Bzip2Engine.Bzip2Action.Run;
            // Cleared on any non-final call so a later empty call flushes again.
            _isDone = false;
            if (count == 0)
            {
                _isDone = true;
                action = Bzip2Engine.Bzip2Action.Flush;
            }

            result = RunEngine(action, startTotal, bufferSize);
            // Repeats while input remains but output space ran out, or while a flush still reports
            // FlushOk.
            while ((_bzipStream.AvailableBytesOut == 0 && _bzipStream.AvailableBytesIn != 0)
                || result == Bzip2Engine.Bzip2BlockState.FlushOk)
            {
                if (_bzipStream.AvailableBytesOut == 0)
                {
                    bufferSize += 65536;
                    EnsureBufferSize(bufferSize);
                }
                result = RunEngine(action, startTotal, bufferSize);
            }

            if (result != Bzip2Engine.Bzip2BlockState.RunOk)
                throw new CompressionException("BZIP2: Expected end of stream not found");

            outputBuffer = _buffer;
            // Only the first returned count of bytes in outputBuffer are valid; the rest may be
            // stale.
            return (int)(_bzipStream.TotalOut - startTotal);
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
    /// Copies existing contents so output already written by this call is preserved when growing.
    /// </summary>
    private void EnsureBufferSize(int bufferSize)
    {
        if (_buffer.Length < bufferSize)
        {
            var newBuffer = new byte[bufferSize];
            _buffer.CopyTo(newBuffer, 0);
            _buffer = newBuffer;
        }
    }

    private Bzip2Engine.Bzip2BlockState RunEngine(Bzip2Engine.Bzip2Action action, ulong startTotal, int bufferSize)
    {
        // Resumes writing after the bytes already produced in this call, giving the engine only
        // the remaining space.
        uint written = (uint)(_bzipStream.TotalOut - startTotal);
        _bzipStream.NextOut = _buffer;
        _bzipStream.NextOutIndex = written;
        _bzipStream.AvailableBytesOut = (uint)bufferSize - written;
        return Bzip2Engine.Compress(ref _bzipStream, action);
    }
}

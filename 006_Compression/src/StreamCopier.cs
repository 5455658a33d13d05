using System;
using System.IO;

class StreamCopier
{

    /// <summary>
    /// Copies the specified source stream to the specified destination stream.
    /// </summary>
    /// <param name="source">
    /// The stream to copy.
    /// </param>
    /// <param name="dest">
    /// The desintation stream.
    /// </param>
    /// <param name="count">
    /// The expected size of the source data, or -1 to copy to the end of the source.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// The stream is null. 
    /// </exception>
    /// <exception cref="IndexOutOfRangeException">
    /// The count is zero or less than -1.
    /// </exception>
    /// <exception cref="EndOfStreamException">
    /// The source stream contains fewer bytes than indicated.
    /// </exception>
    internal static long CopyStream(Stream source, Stream dest, long count)
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }
        if (dest == null)
        {
            throw new ArgumentNullException(nameof(dest));
        }
        // A count of zero is rejected. A count of -1 means copy until the source is exhausted.
        if (count < -1 || count == 0)
        {
            throw new IndexOutOfRangeException();
        }
        var length = 8192;
        var buffer = new byte[length];
        var copied = 0L;
        while (count == -1 || copied < count)
        {
            // The cast is within range because the value never exceeds 8192. For example, a count
            // of 10000 reads 8192 bytes, then 1808.
            var maxbytes = count == -1 ? buffer.Length : (int)Math.Min(length, count - copied);
            var bytes = source.Read(buffer, 0, maxbytes);
            // Read returning zero marks the end of the source.
            if (bytes == 0)
            {
                if (count != -1)
                {
                    throw new EndOfStreamException("Premature end of stream reached.");
                }
                // In copy-to-end mode the result is the number of bytes actually copied. Otherwise
                // the requested count is returned, which by then equals the bytes copied.
                count = copied;
                break;
            }
            dest.Write(buffer, 0, bytes);
            copied += bytes;
        }
        return count;
    }

}

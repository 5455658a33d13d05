/*
 * Stream helpers that copy a whole stream or a byte range while putting a seekable source back at
 * its original position. ToMemoryStream builds on CopyContentsTo, and ReadChunked fills a caller's
 * array in pieces of at most 4096 bytes.
 */
using System;
using System.IO;
using System.Text;

internal static class StreamExtensions
{
    /// <summary>
    /// A seekable source is copied from its start and left where it was; a non-seekable one is
    /// copied from its current position onward. The result is rewound to 0, ready for reading.
    /// </summary>
    public static MemoryStream ToMemoryStream(this Stream stream)
    {
        if (stream == null)
            return null;

        MemoryStream result = null;
        long pos = 0;
        if (stream.CanSeek)
        {
            pos = stream.Position;
            stream.Seek(0, SeekOrigin.Begin);
        }

        result = new MemoryStream();
        CopyContentsTo(stream, result);
        result.Seek(0, SeekOrigin.Begin);

        if (stream.CanSeek)
            stream.Seek(pos, SeekOrigin.Begin);

        return result;
    }

    /// <summary>
    /// Reads 4096-byte blocks until Read returns 0, then the finally block restores a seekable
    /// source's position even if a read or write throws.
    /// </summary>
    public static void CopyContentsTo(this Stream src, Stream dest)
    {
        long backupPosition = 0;
        try
        {
            if (src.CanSeek)
            {
                backupPosition = src.Position;
                src.Seek(0, SeekOrigin.Begin);
            }

            // The reader leaves src open, so the source stays usable after this call and the
            // restoring seek can run on it.
            using (BinaryReader r = new BinaryReader(src, Encoding.UTF8, true))
            {
                byte[] buffer;
                int read = 0;
                buffer = new byte[4096];
                do
                {
                    read = r.Read(buffer, 0, 4096);
                    if (read > 0)
                        dest.Write(buffer, 0, read);
                }
                while (read > 0);
            }
        }
        finally
        {
            if (src.CanSeek)
                src.Seek(backupPosition, SeekOrigin.Begin);
        }
    }

    /// <summary>
    /// srcOffset is an absolute position used only when src can seek; otherwise reading starts
    /// wherever src is. dest must have room from destOffset for count bytes.
    /// </summary>
    public static void ReadChunked(this Stream src, byte[] dest, int srcOffset, int destOffset, int count)
    {
        long backupPosition = 0;

        try
        {
            if (src.CanSeek)
            {
                backupPosition = src.Position;
                src.Seek(srcOffset, SeekOrigin.Begin);
            }
            using (BinaryReader r = new BinaryReader(src, Encoding.UTF8, true))
            {
                byte[] buffer;
                int read = 0;
                int newCount = 4096;
                // The buffer is never larger than the requested count, so a small request does not
                // allocate 4096 bytes.
                if (4096 > count)
                    newCount = count;
                buffer = new byte[newCount];
                int count_counter = destOffset;
                do
                {
                    // Example: count 10000 reads 4096, 4096, then 1808. A 0-byte read ends the
                    // loop early, leaving the rest of dest untouched.
                    read = r.Read(buffer, 0, Math.Min(newCount, count));
                    if (read > 0)
                    {
                        int buffer_counter = 0;
                        while (buffer_counter < read)
                        {
                            dest[count_counter] = buffer[buffer_counter];
                            buffer_counter++;
                            count_counter++;
                        }
                        count -= read;
                    }
                    else
                    {
                        break;
                    }
                }
                while (count > 0);
            }
        }
        finally
        {
            // Runs after the reader is disposed; src is left open, so this seek restores it.
            if (src.CanSeek)
                src.Seek(backupPosition, SeekOrigin.Begin);
        }
    }

    public static void WriteSegment(this Stream stream, byte[] buffer, int offset, int count)
    {
        stream.Write(buffer, offset, count);
    }
}

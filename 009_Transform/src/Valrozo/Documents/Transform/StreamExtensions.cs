using System;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// The static class for the extension methods.
    /// </summary>
    static class StreamExtensions
    {
        /// <summary>
        /// Copies the source stream into the new memory stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <returns>The new memory stream that stores the source data.</returns>
        public static MemoryStream ToMemoryStream(this Stream source)
        {
            // Null in gives null out instead of throwing, so callers must check the result.
            if (source == null)
                return null;

            long position = 0;
            if (source.CanSeek)
            {
                position = source.Position;
                // Copies the whole stream from the start, whatever the caller's current position
                // was.
                source.Seek(0, SeekOrigin.Begin);
            }

            MemoryStream result = new MemoryStream();
            CopyStream(source, result);
            // Rewound so the caller can read the copy from the first byte without seeking.
            result.Seek(0, SeekOrigin.Begin);

            // CopyStream already restores the position, so this second restore repeats it.
            if (source.CanSeek)
                source.Seek(position, SeekOrigin.Begin);

            return result;
        }

        /// <summary>
        /// Copies all bytes from one stream to another.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">The destination stream.</param>
        public static void CopyStream(this Stream source, Stream destination)
        {
            long position = 0;
            if (source.CanSeek)
            {
                position = source.Position;
                // On a non-seekable source only the bytes after the current position are copied.
                source.Seek(0, SeekOrigin.Begin);
            }

            try
            {
                // The true argument leaves the source open when the reader is disposed; the
                // encoding plays no part in raw byte reads.
                using (BinaryReader reader = new BinaryReader(source, Encoding.UTF8, true))
                {
                    byte[] buffer = new byte[4096];
                    int count = 0;
                    do
                    {
                        // A read of zero means end of stream; short reads are normal and just loop
                        // again.
                        count = reader.Read(buffer, 0, 4096);
                        if (count > 0)
                            destination.Write(buffer, 0, count);
                    }
                    while (count > 0);
                }
            }
            finally
            {
                // Runs even when a read or write throws, so the caller's position survives a
                // failure.
                if (source.CanSeek)
                    source.Seek(position, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Copies a range of bytes from the stream into a buffer.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="buffer">The buffer to saved data.</param>
        /// <param name="sourceOffset">The offset in the source stream at which to begin copying bytes.</param>
        /// <param name="bufferOffset">The offset in the buffer at which to begin copying bytes.</param>
        /// <param name="count">The maximum number of bytes to be copied.</param>
        public static void ReadRange(this Stream source, byte[] buffer, int sourceOffset, int bufferOffset, int count)
        {
            long position = 0;
            if (source.CanSeek)
            {
                position = source.Position;
                // Offset counts from the beginning of the stream; a non-seekable source is read
                // from wherever it stands.
                source.Seek(sourceOffset, SeekOrigin.Begin);
            }

            try
            {
                using (BinaryReader reader = new BinaryReader(source, Encoding.UTF8, true))
                {
                    // Scratch buffer is capped at 4096, e.g. count 10000 reads 4096, 4096, then
                    // 1808.
                    int bufferSize = 4096 > count ? count : 4096;
                    byte[] data = new byte[bufferSize];
                    int read = 0;
                    int index = bufferOffset;
                    do
                    {
                        read = reader.Read(data, 0, Math.Min(bufferSize, count));
                        // Stops early at end of stream, so fewer than count bytes may be filled
                        // with no sign to the caller.
                        if (read <= 0)
                            break;

                        for (int i = 0; i < read; i++)
                        {
                            // The buffer must have room for count bytes from bufferOffset, or
                            // indexing throws.
                            buffer[index] = data[i];
                            index++;
                        }
                        count -= read;
                    }
                    while (count > 0);
                }
            }
            finally
            {
                if (source.CanSeek)
                    source.Seek(position, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Writes a specified number of bytes from a buffer into the current stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="buffer">The buffer to write bytes from.</param>
        /// <param name="offset">The start of the array to write.</param>
        /// <param name="count">The number of bytes to write.</param>
        public static void WriteSegment(this Stream stream, byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }
    }
}

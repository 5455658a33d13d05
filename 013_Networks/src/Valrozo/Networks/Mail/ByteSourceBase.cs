/*
 * Copies byte ranges out of a random-access source that subclasses supply through ReadAt and
 * Length, either by streaming a range into a destination stream or by wrapping it as a sliced
 * stream.
 */
using System;
using System.IO;

namespace Valrozo.Networks.Mail
{
    internal abstract class ByteSourceBase : bm
    {
        internal abstract int ReadAt(long position, byte[] buffer, int offset, int count);
        internal abstract long Length();
        internal override long CopyRange(long position, long end, Stream destination, ref byte[] buffer)
        {
            // The caller's buffer is reused through ref, and is replaced only when it is null or
            // shorter than 4096 bytes.
            if (buffer == null || buffer.Length < 4096)
            {
                buffer = new byte[4096];
            }
            long copied = 0;
            // An end of long.MaxValue means copy until ReadAt returns 0; otherwise position 100
            // and end 5000 give 4900 bytes, copied as 4096 then 804.
            long remaining = end == long.MaxValue ? long.MaxValue : end - position;
            while (remaining != 0)
            {
                int chunk = (int)Math.Min(remaining, buffer.Length);
                int read = this.ReadAt(position, buffer, 0, chunk);
                // A source that ends early stops the loop, so the return value counts only the
                // bytes actually written.
                if (read == 0)
                {
                    break;
                }
                position += read;
                destination.Write(buffer, 0, read);
                copied += read;
                if (remaining != long.MaxValue)
                {
                    remaining -= read;
                }
            }
            return copied;
        }
        internal override Stream Slice(long position, long end)
        {
            return new h1(this, position, end);
        }
    }
}

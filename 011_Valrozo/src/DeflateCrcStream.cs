/*
 * Wraps a DeflateStream so that data written here is compressed into a private MemoryStream, while
 * two running totals track the uncompressed input: a checksum value from Crc32.a and a byte count.
 * Reading, seeking and setting the length are rejected, so the class is write-only. Callers write
 * all data, read Checksum and UncompressedLength as needed, and take Output last. Getting Output
 * closes the deflate stream, which pushes its remaining compressed bytes into the buffer.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.IO.Compression;

internal class DeflateCrcStream : Stream
{
   private DeflateStream deflate;

   private long uncompressedLength;

   private uint crc;

   private MemoryStream buffer = new MemoryStream();

   internal DeflateCrcStream()
   {
      // leaveOpen is true, so closing the deflate stream in Output leaves the buffer open for the
      // caller to read.
      this.deflate = new DeflateStream(this.buffer, CompressionMode.Compress, true);
   }

   public override void Flush()
   {
      this.deflate.Flush();
   }

   public override int Read(byte[] data, int offset, int count)
   {
      throw new NotSupportedException();
   }

   public override long Seek(long offset, SeekOrigin origin)
   {
      throw new NotSupportedException();
   }

   public override void SetLength(long length)
   {
      throw new NotSupportedException();
   }

   public override void Write(byte[] data, int offset, int count)
   {
      this.deflate.Write(data, offset, count);
      // The previous crc is passed back in, so the value builds up across calls. It covers the
      // uncompressed input bytes, not the compressed output.
      this.crc = Crc32.a(data, offset, count, this.crc);
      // Counts input bytes, not compressed bytes. For example, writes of 100 and then 50 bytes
      // give 150.
      this.uncompressedLength += (long)count;
   }

   public override bool CanRead
   {
      get
      {
         return this.deflate.CanRead;
      }
   }

   public override bool CanSeek
   {
      get
      {
         return this.deflate.CanSeek;
      }
   }

   public override bool CanWrite
   {
      get
      {
         return this.deflate.CanWrite;
      }
   }

   internal uint Checksum
   {
      get
      {
         return this.crc;
      }
   }

   public override long Length
   {
      get
      {
         return this.deflate.Length;
      }
   }

   public override long Position
   {
      get
      {
         return this.deflate.Position;
      }
      set
      {
         throw new NotSupportedException();
      }
   }

   internal long UncompressedLength
   {
      get
      {
         return this.uncompressedLength;
      }
   }

   internal Stream Output
   {
      get
      {
         // Closing the deflate stream here means Output must come after the last Write or Flush.
         // Any later write goes to a disposed stream.
         this.deflate.Close();
         return this.buffer;
      }
   }
}

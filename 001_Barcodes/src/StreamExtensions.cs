using System;
using System.IO;
using System.Text;

#region Extensions

/// <summary>Provides extensions to binary stream objects.</summary>
static class StreamExtensions {
  /////////////////////////////////////////////////////////////////////////////

  /// <summary>Provides reading stream to a memory buffer.</summary>
  /// <param name="source">Object that must be converted to a memory buffer.</param>
  /// <returns>Output data in a memory buffer, positioned at its beginning.</returns>
  public static MemoryStream ToMemoryStream (this Stream source) {
    // The caller's position is saved before the rewind so it can be put back once the copy is
    // done.
    long          binPos = source == null ? 0L : source.Position;
    MemoryStream  output = null;

    // A null source gives null rather than an empty stream.
    if      (source       == null) return output;
    else if (source.CanSeek      ) source.Seek(0L, SeekOrigin.Begin);

    output = new MemoryStream();
    source.CopyStreamTo(output);
    // The result is rewound so the caller can read it from the start.
    output.Seek(0L, SeekOrigin.Begin);
    if (source.CanSeek) source.Seek(binPos, SeekOrigin.Begin);

    return output;
  }

  /// <summary>Provides writing data from one stream to another.</summary>
  /// <param name="source">Binary stream object that must send the data.</param>
  /// <param name="destination">Binary stream object that must take the data.</param>
  public static void CopyStreamTo (this Stream source, Stream destination) {
    long binPos = 0L;

    if (source.CanSeek) {
      binPos = source.Position;
      // Seekable streams are always copied from the beginning, whatever their current position.
      // Non-seekable streams are copied from wherever they stand.
      source.Seek(0L, SeekOrigin.Begin);
    }

    try {
      using (BinaryReader reader = new BinaryReader(source, Encoding.UTF8, true)) {
        const int bufferSize = 4096;  // 4096 = 4 Kb
        byte[] buffer = new byte[bufferSize];
        int byteCount = 0;
        while ((byteCount = reader.Read(buffer, 0, bufferSize)) > 0) destination.Write(buffer, 0, byteCount);
      }
    } finally {
      // This runs in finally so the saved position is put back even when a read or write throws.
      if (source.CanSeek) source.Seek(binPos, SeekOrigin.Begin);
    }
  }

  /// <summary>Provides reading of specific data from a binary stream into a buffer.</summary>
  /// <param name="source">Stream that will be read.</param>
  /// <param name="buffer">An array of bytes that takes the values read from the stream.</param>
  /// <param name="offset">Start point of reading in the stream.</param>
  /// <param name="dataOffset">Start point of data in the destination buffer.</param>
  /// <param name="length">Length of the data that must be read.</param>
  public static void ReadBlock (this Stream source, byte[] buffer, int offset, int dataOffset, int length) {
    long binPos = 0L;

    if (source.CanSeek) {
      binPos = source.Position;
      // The offset counts from the start of the stream and is applied only when the stream can
      // seek. Otherwise reading starts at the current position.
      source.Seek((long)offset, SeekOrigin.Begin);
    }

    try {
      using (BinaryReader reader = new BinaryReader(source, Encoding.UTF8, true)) {
        const int maxByteCount = 4096;  // 4096 = 4 Kb
        int count, overlimit, position = dataOffset;
        // The temporary buffer holds min(4096, length) bytes. For example, a length of 10000 is
        // read in chunks of 4096, 4096 and 1808.
        byte[] btfr = new byte[count = maxByteCount <= length ? maxByteCount : length];

        while (length > 0) {
          overlimit = reader.Read(btfr, 0, count <= length ? count : length);
          // Reading stops early at the end of the stream, and the rest of the destination buffer
          // is left as it was.
          if (overlimit <= 0) break;
          for (int index = 0; index < overlimit; index++) buffer[position++] = btfr[index];
          length -= overlimit;
        }
      }
    } finally {
      if (source.CanSeek) source.Seek(binPos, SeekOrigin.Begin);
    }
  }

  /// <summary>Provides writing of a part of a data buffer to a binary stream.</summary>
  /// <param name="source">Stream that will be written.</param>
  /// <param name="buffer">An array of bytes. Values will be written to the stream.</param>
  /// <param name="offset">Start point of data in the buffer.</param>
  /// <param name="length">Length of the data that must be written.</param>
  public static void WriteRange (this Stream source, byte[] buffer, int offset, int length) {
    source.Write(buffer, offset, length);
  }
}

#endregion

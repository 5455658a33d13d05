/*
 * Exposes a StringBuilder's text as a readable, writable and seekable byte stream in a chosen
 * encoding, Unicode unless one is given. Besides the text, the only state is a byte position and a
 * decoder created on first write. Length, Read, Write and SetLength each re-encode the whole text,
 * and Write and SetLength rebuild it by decoding the changed bytes. Position counts encoded bytes,
 * not characters.
 */
using System;
using System.IO;
using System.Text;
internal sealed class EncodedTextStream : Stream
{
private StringBuilder builder;

private int position;

private Decoder decoder;
#pragma warning disable 1591
public EncodedTextStream() : this(16)
{
}

/// <summary>
/// Chains to the capacity-16 constructor, which sets Unicode, then replaces the encoding after the
/// null check.
/// </summary>
public EncodedTextStream(Encoding encoding) : this(16)
{
if (encoding == null)
{
throw new ArgumentNullException("encoding");
}
this.encoding = encoding;
}
/// <summary>
/// This initializer runs only in constructors that do not chain to another one, and it gives the
/// StringBuilder constructor its Unicode default.
/// </summary>
private Encoding encoding = Encoding.Unicode;
public EncodedTextStream(int capacity)
{
if (capacity < 0)
{
throw new ArgumentOutOfRangeException("capacity");
}
this.encoding = Encoding.Unicode;
this.builder = new StringBuilder(capacity);
}

public EncodedTextStream(int capacity, Encoding encoding)
{
if (capacity < 0)
{
throw new ArgumentOutOfRangeException("capacity");
}
if (encoding == null)
{
throw new ArgumentNullException("encoding");
}
this.encoding = encoding;
this.builder = new StringBuilder(capacity);
}

public EncodedTextStream(string value) : this(value, 16)
{
}

public EncodedTextStream(string value, Encoding encoding) : this(value, 16)
{
if (encoding == null)
{
throw new ArgumentNullException("encoding");
}
this.encoding = encoding;
}

public EncodedTextStream(string value, int capacity)
{
this.encoding = Encoding.Unicode;
this.builder = new StringBuilder(value, capacity);
}

public EncodedTextStream(string value, int capacity, Encoding encoding)
{
if (encoding == null)
{
throw new ArgumentNullException("encoding");
}
this.encoding = encoding;
this.builder = new StringBuilder(value, capacity);
}

public EncodedTextStream(string value, int startIndex, int length, int capacity)
{
this.encoding = Encoding.Unicode;
this.builder = new StringBuilder(value, startIndex, length, capacity);
}

/// <summary>
/// The caller's builder is kept by reference, so writes through the stream change it and outside
/// edits change what is read.
/// </summary>
public EncodedTextStream(StringBuilder builder)
{
this.builder = builder;
}

public Encoding GetEncoding()
{
return this.encoding;
}

public override string ToString()
{
return this.builder.ToString();
}

public override bool CanRead
{
get
{
// Reading is always supported; Read returns 0 once no unread bytes remain.
return true;
}
}

public override bool CanSeek
{
get
{
return true;
}
}

public override bool CanWrite
{
get
{
return true;
}
}

public override long Length
{
get
{
// Counts encoded bytes and is recomputed on each call; with Unicode, "AB" gives 4.
return (long)this.encoding.GetByteCount(this.builder.ToString());
}
}

public override long Position
{
get
{
return (long)this.position;
}
set
{
// The position is held as an int, so values above int.MaxValue are rejected; positions past Length
// are allowed and make Read return 0.
if (value < 0L || value > (long)int.MaxValue)
{
throw new ArgumentOutOfRangeException("Position");
}
this.position = (int)value;
}
}

public override int Read(byte[] buffer, int offset, int count)
{
if (buffer == null)
{
throw new ArgumentNullException();
}
if (offset < 0)
{
throw new ArgumentOutOfRangeException("offset");
}
if (count < 0)
{
throw new ArgumentOutOfRangeException("count");
}
if (buffer.Length - offset < count)
{
throw new ArgumentException("(buffer.Length - offset) < count");
}
if (this.position >= this.Length)
{
return 0;
}
int read = 0;
// Bytes are encoded once per call; for Unicode "AB" at position 1 with count 10, three bytes are
// copied and 3 is returned.
byte[] bytes = this.encoding.GetBytes(this.builder.ToString());
while (read < count)
{
if (this.position >= this.Length)
{
return read;
}
buffer[offset + read] = bytes[this.position];
this.position++;
read++;
}
return read;
}

public override long Seek(long offset, SeekOrigin origin)
{
switch (origin)
{
case SeekOrigin.Begin:
this.Position = offset;
break;
case SeekOrigin.Current:
this.position += (int)offset;
break;
case SeekOrigin.End:
// End is measured from the encoded length: Unicode "AB" with offset -2 sets the position to 2.
this.position = this.encoding.GetByteCount(this.builder.ToString()) + (int)offset;
break;
}
return this.Position;
}

public override void SetLength(long value)
{
if (value < 0L || value > (long)int.MaxValue)
{
throw new ArgumentOutOfRangeException("value");
}
// The value is applied as a byte count: the encoded text is cut or padded, then decoded back.
byte[] bytes = this.encoding.GetBytes(this.builder.ToString());
// Growing pads with zero bytes, which decode as extra characters; shrinking Unicode "AB" to 2
// leaves "A".
Array.Resize(ref bytes, (int)value);
this.builder.Length = 0;
this.builder.Append(this.encoding.GetString(bytes));
}

public override void Write(byte[] buffer, int offset, int count)
{
if (buffer == null)
{
throw new ArgumentNullException();
}
if (offset < 0)
{
throw new ArgumentOutOfRangeException("offset");
}
if (count < 0)
{
throw new ArgumentOutOfRangeException("count");
}
if (buffer.Length - offset < count)
{
throw new ArgumentException("(buffer.Length - offset) < count");
}
// The given slice is decoded, keeping incomplete trailing bytes for the next call, and written at the position.
if (this.decoder == null)
{
// Created on the first write from the current encoding and reused afterwards.
this.decoder = this.encoding.GetDecoder();
}
char[] chars = new char[this.decoder.GetCharCount(buffer, offset, count)];
int charCount = this.decoder.GetChars(buffer, offset, count, chars, 0);
// Decoded characters are re-encoded, so bytes the decoder still holds are not written: Unicode
// input 41 00 42 yields 'A', writes 2 bytes and keeps 42.
byte[] written = this.encoding.GetBytes(chars, 0, charCount);
byte[] bytes = this.encoding.GetBytes(this.builder.ToString());
if (this.position + written.Length > bytes.Length)
{
// Writing past the end grows the array, and any gap between the old end and the position is filled
// with zero bytes.
Array.Resize(ref bytes, this.position + written.Length);
}
Array.Copy(written, 0, bytes, this.position, written.Length);
this.builder.Length = 0;
this.builder.Append(this.encoding.GetString(bytes));
// Advances by the re-encoded byte count, which can differ from count.
this.position += written.Length;
}

public override void Flush()
{
}
#pragma warning restore 1591
}

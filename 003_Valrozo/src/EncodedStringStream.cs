using System;
using System.IO;
using System.Text;

/// <summary> 
/// This stream allows you to treat a stringbuilder like a stream. 
/// All the normal operations of a stream work but it is simply 
/// writing and reading from a StringBuilder Object, using the stream's encoding 
/// to turn the characters into bytes and back. 
/// </summary> 

internal sealed class EncodedStringStream : Stream
{
    private StringBuilder builder;
    private int position;

    #region "Constructors"

    /// <summary>
    /// With no arguments, the stream starts with a capacity of 16 characters and Unicode encoding.
    /// </summary>
    public EncodedStringStream() : this(16) { }
    
    public EncodedStringStream(Encoding encoding) : this(16) 
    {
        if (encoding == null)
            throw new ArgumentNullException("encoding");
        
        this.encoding = encoding;
    }

    /// <summary>
    /// The field initializer runs before every constructor body, so constructors that never set the
    /// encoding, such as the one taking a StringBuilder, still end up with Unicode.
    /// </summary>
    private Encoding encoding = Encoding.Unicode;

    /// <summary> 
    /// Creates a stream around an empty StringBuilder with the given capacity. If nothing is passed it creates a 
    /// StringBuilder with a capacity of 16. 
    /// </summary> 
    public EncodedStringStream(int capacity)
    {
        if (capacity < 0)
            throw new ArgumentOutOfRangeException("capacity");

        encoding = Encoding.Unicode;
        this.builder = new StringBuilder(capacity);
    }

    public EncodedStringStream(int capacity, Encoding encoding)
    {
        if (capacity < 0)
            throw new ArgumentOutOfRangeException("capacity");

        if (encoding == null)
            throw new ArgumentNullException("encoding");
        
        this.encoding = encoding;
        this.builder = new StringBuilder(capacity);
    }

    public EncodedStringStream(string value) : this(value, 16) { }

    public EncodedStringStream(string value, Encoding encoding) : this(value, 16) 
    {
        if (encoding == null)
            throw new ArgumentNullException("encoding");

        this.encoding = encoding;
    }

    public EncodedStringStream(string value, int capacity) 
    {
        encoding = Encoding.Unicode;
        this.builder = new StringBuilder(value, capacity); 
    }

    public EncodedStringStream(string value, int capacity, Encoding encoding)
    {
        if (encoding == null)
            throw new ArgumentNullException("encoding");

        this.encoding = encoding; 
        this.builder = new StringBuilder(value, capacity); 
    }

    public EncodedStringStream(string value, int startIndex, int length, int capacity) 
    {
        encoding = Encoding.Unicode;
        this.builder = new StringBuilder(value, startIndex, length, capacity); 
    }

    /// <summary> 
    /// Takes an existing initialized StringBuilder and allows the programer to use it with a stream interface 
    /// </summary> 
    /// <param name="builder">A string builder with characters in it</param> 
    public EncodedStringStream(StringBuilder builder) { this.builder = builder; }


    #endregion 

    public Encoding GetEncoding() { return encoding; }

    /// <summary> 
    /// Does not close the underlying StringBuilder, just returns the string. 
    /// This allows the method to be called multiple times in a row without problems. 
    /// </summary> 
    public override string ToString() 
    { 
        return this.builder.ToString(); 
    } 

    #region Stream implementation 

    /// <summary> 
    /// Returns true while the position is before the end of the data. 
    /// </summary> 

    public override bool CanRead
    {
        get
        {
            // An empty stream, or one read to the end, reports that it cannot be read.
            return this.Position < this.Length;
        }
    }

    /// <summary> 
    /// Will always return true. 
    /// </summary> 
    public override bool CanSeek
    {
        get
        {
            return true;
        }
    }
 

    /// <summary> 
    /// Will always return true. 
    /// </summary> 

    public override bool CanWrite
    {
        get
        {
            return true;
        }
    }


    /// <summary> 
    /// A Length of 0 indicates there is no data in the stringbuilder, otherwise Length returns the number of bytes 
    /// the contents of the string builder take in the stream's encoding. 
    /// </summary> 
    public override long Length
    {
        get
        {
            // Length is counted in encoded bytes and recomputed from the full text on each call.
            // Ten characters in Unicode give a Length of 20.
            return this.encoding.GetByteCount(this.builder.ToString());
        }
    }
    

    /// <summary> 
    /// A property that allows for getting and setting the position that reads and writes  
    /// start at, it is just a zero-based index. 
    /// </summary> 
    public override long Position
    {
        get { return this.position; }
        set
        {
            if (value < 0) { throw new ArgumentOutOfRangeException("Position"); }
            if (value > this.encoding.GetMaxByteCount(this.builder.Capacity)) { throw new ArgumentOutOfRangeException("Position"); }
            this.position = (int)value;
        }
    }

    /// <summary> 
    /// Reads count bytes around String builder, advances the position over the bytes read.  
    /// Exceptions thrown by illegal arguments will happen from read just like the regular stream object. 
    /// </summary> 
    /// <param name="buffer">byte array to read information into</param> 
    /// <param name="offset">position into the buffer to write information to</param> 
    /// <param name="count">maximum number of bytes to read</param> 
    /// <returns>returns the number of bytes read in the stream's encoding</returns> 
    public override int Read(byte[] buffer, int offset, int count)
    {
        if (buffer == null) { throw new ArgumentNullException(); } 
        if (offset < 0) { throw new ArgumentOutOfRangeException("offset"); } 
        if (count < 0) { throw new ArgumentOutOfRangeException("count"); } 
        // All argument checks run before any byte is copied, so a rejected call leaves the buffer
        // and position unchanged.
        if ((buffer.Length - offset) < count) { throw new ArgumentException("(buffer.Length - offset) < count"); } 


        // At or past the end, 0 is returned, which Stream callers take as end of data.
        if (this.position >= Length) return 0; 
        int readcount = 0; 

        // The whole text is re-encoded on every read, and position indexes the bytes of that
        // encoding, not characters. For example, "AB" in Unicode is 4 bytes, so position 2 is the
        // first byte of 'B'.
        byte[] stringoutbytes = encoding.GetBytes(this.builder.ToString()); 
        while (readcount < count) 
        { 
            if (this.position >= Length) { break; } 
            buffer[offset + readcount] = stringoutbytes[this.position]; 
            this.position += 1; 
            readcount++; 
        } 

        return readcount; 
    }

    /// <summary> 
    /// Sets the position for the reads and writes like the stream object. If the position is beyond the   
    /// write or read position than exceptions will be thrown and the answer might not make sense. 
    /// </summary> 
    /// <param name="offset">position in the stream to use as the beginning a write or read</param> 
    /// <param name="origin">Do you want to add from the Start of the processing, current position, or end of the string builder</param> 
    /// <returns>returns the new position</returns> 
    public override long Seek(long offset, SeekOrigin origin)
    {
        switch (origin)
        {
            case SeekOrigin.Begin:
                Position = offset; 
                break;
            case SeekOrigin.Current:
                this.position += (int)offset; 
                break;
            case SeekOrigin.End:
                // An End seek is measured in encoded bytes, so an offset of 0 lands exactly on
                // Length.
                this.position = this.encoding.GetByteCount(this.builder.ToString()) + (int)offset; 
                break;
        }
        return Position; 
    }

    /// <summary> 
    /// Sets the length of the StringBuilder, a length beyond its capacity is rejected 
    /// </summary> 
    /// <param name="value"></param> 
    public override void SetLength(long value)
    {
        if (value < 0){throw new ArgumentOutOfRangeException("value");} 
        if (value > this.builder.Capacity) 
        { 
            throw new ArgumentOutOfRangeException("value"); 
        } 
        // The length is set in characters, not bytes. Shrinking truncates the text, and growing
        // pads it with '\0' characters.
        this.builder.Length = (int)value; 
    }

    /// <summary> 
    /// Does Nothing the writes happen to the string and flush does nothing 
    /// </summary> 
    public override void Flush() 
    { 
          
    } 

    public override void Write(byte[] buffer, int offset, int count) 
    { 
        if (buffer == null) { throw new ArgumentNullException(); } 
        if (offset < 0) { throw new ArgumentOutOfRangeException("offset"); } 
        if (count < 0) { throw new ArgumentOutOfRangeException("count"); } 
        if ((buffer.Length - offset) < count) { throw new ArgumentException("(buffer.Length - offset) < count"); }

        // The bytes are decoded and always appended to the end of the text, whatever the position
        // is. The position then moves forward by the byte count given, not by the length of the
        // decoded text.
        this.builder.Append(encoding.GetString(buffer, offset, count));
        this.position += count;
    }
    #endregion 
}

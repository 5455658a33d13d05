/*
 * Models typed values that are read from and written to a record stream. StoredValue holds what
 * every value shares: the stream offset where it starts, the number of bytes it covers and whether
 * it was present; each subclass adds a nullable payload of one type. Constructors that take a
 * RecordReader record the reader's offset first and then read. A null result from the reader gives
 * an absent value of length zero, and a read value gets the type's fixed width. Other constructors
 * take the payload, and optionally an offset and length, but leave presence unset. Render passes
 * the value back to the writer, which does the encoding.
 */
namespace Valrozo.Documents.Spreadsheets.Formats {
#region Using Directives

using System;
using System.Diagnostics;
using System.Text;

#endregion

/// <summary>
///  Represents a value stored in a record stream, together with its offset, length and presence.
/// </summary>
internal abstract class StoredValue : IRenderer
{
  #region Data

  /// <summary>
  /// Byte count the value covers in the stream. Reader-built integers store their fixed width (1,
  /// 2, 4 or 8), GuidValue stores 16 and absent values store zero, but AsciiStringValue stores the
  /// text's character count.
  /// </summary>
  private UInt64 length;
  /// <summary>
  /// Stream position taken from the reader before the value is read, so it marks where the value
  /// begins; constructors without a reader leave it zero unless one is passed in.
  /// </summary>
  private UInt64 offset;
  /// <summary>
  /// False by default; only constructors that take a RecordReader set it, so values built from data
  /// stay marked absent unless SetPresent is called.
  /// </summary>
  private Boolean present;

  #endregion

  /// <summary>
  ///  Gets the underlying value of the element.
  /// </summary>
  public abstract Object GetValue();

  /// <summary>
  ///  Writes the data represented by the element to the specified <see cref="RecordStreamWriter"/>.
  /// </summary>
  /// <param name="writer"> The <see cref="RecordStreamWriter"/> to use in the write operation. </param>
  public abstract void Render(RecordStreamWriter writer);

  /// <summary>
  ///  Initializes a new instance of the <see cref="StoredValue"/> class.
  /// </summary>
  protected StoredValue()
  {
  }

  #region Accessors

  /// <summary>
  /// Virtual so a subclass can derive its length from the payload instead of this field, as
  /// ByteArrayValue does.
  /// </summary>
  public virtual UInt64 GetLength()
  {
    return this.length;
  }

  public virtual void SetLength(UInt64 value)
  {
    this.length=value;
  }

  public UInt64 GetOffset()
  {
    return this.offset;
  }

  public void SetOffset(UInt64 value)
  {
    this.offset=value;
  }

  /// <summary>
  ///  Gets a value indicating whether the element is present in the stream.
  /// </summary>
  public Boolean IsPresent()
  {
    return this.present;
  }

  public void SetPresent(Boolean value)
  {
    this.present=value;
  }

  #endregion
}

/// <summary>
///  Represents a stored value that can be accessed as raw bytes.
/// </summary>
internal abstract class BinaryValue : StoredValue
{
  /// <summary>
  /// Raw byte view of the payload: SByteArrayValue builds a fresh copy on each call, while
  /// AsciiStringValue and ByteArrayValue return their stored array.
  /// </summary>
  public abstract Byte[] GetBytes();

  public abstract void SetBytes(Byte[] value);

  protected BinaryValue()
  {
  }
}

/// <summary>
///  Represents a NULL-terminated ASCII text string.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class AsciiStringValue : BinaryValue
{
  #region Data

  /// <summary>
  /// The field initializer runs before every constructor, so the reader-only constructor also gets
  /// an encoder; the other constructors replace it with a new instance.
  /// </summary>
  private readonly ASCIIEncoding encoder=new ASCIIEncoding();
  /// <summary>
  /// Encoded text bytes; null means no text, and GetText then returns null.
  /// </summary>
  private Byte[] data;

  #endregion

  /// <summary>
  /// Throws ArgumentSizeException only when length is below minimumLength, so a minimum of 4
  /// accepts a length of 4 and rejects 3.
  /// </summary>
  public static void EnsureAtLeast(int minimumLength,UInt64 length)
  {
    if(length<(UInt64)minimumLength)
    {
      throw new ArgumentSizeException();
    }
  }

  /// <summary>
  /// Scans forward from the current position with PeekByte until it finds a zero byte or runs out
  /// of data, then reads the whole run in one call.
  /// </summary>
  public AsciiStringValue(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Byte? current;
    // Counts the peeked bytes including the terminator: for bytes 'A','B',0 the peeks at 0, 1 and
    // 2 leave count at 3, so ReadString(3) also consumes the zero byte.
    UInt64 count=0;
    do
    {
      current=reader.PeekByte(count);
      count++;
    }
    while(current.HasValue && current.Value!=0);

    // A null peek means the data ended before a zero byte was found, so nothing is read and the
    // text stays null.
    if(current.HasValue)
    {
      this.SetText(reader.ReadString(count));
    }
    // Presence follows whether text was read; the length is then zero when absent, or else the
    // character count of the decoded text.
    this.SetPresent(this.GetText() != null);

    this.SetLength((UInt64)(this.GetText() == null ? 0 : this.GetText().Length));
  }

  /// <summary>
  /// Offset and presence keep their defaults. ASCIIEncoding turns characters outside ASCII into
  /// '?', and a null value makes GetBytes throw ArgumentNullException.
  /// </summary>
  public AsciiStringValue(String value)
  {
    this.encoder=new ASCIIEncoding();
    this.SetBytes(encoder.GetBytes(value));

    this.SetLength(this.GetText() == null ? 0ul : (UInt64)this.GetText().Length);
  }

  /// <summary>
  /// Reads exactly length bytes with no terminator scan, and the stored length is recomputed from
  /// the decoded text rather than taken from the argument.
  /// </summary>
  public AsciiStringValue(RecordReader reader,UInt64 length)
  {
    this.encoder=new ASCIIEncoding();

    SetOffset(reader.GetOffset());
    SetText(reader.ReadString(length));
    SetPresent(GetText() != null);
    SetLength(GetText() == null ? 0ul : (UInt64)GetText().Length);
  }

  /// <summary>
  /// Unlike the other string constructors, this one stores the given length unchanged instead of
  /// deriving it from the text.
  /// </summary>
  public AsciiStringValue(String value,UInt64 offset,UInt64 length)
  {
    this.encoder=new ASCIIEncoding();
    this.SetBytes(encoder.GetBytes(value));

    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetText();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  /// <summary>
  /// Decodes the stored bytes on every call, so bytes assigned through SetBytes show up here as
  /// text.
  /// </summary>
  public String GetText()
  {
    return this.GetBytes()==null?null:encoder.GetString(this.GetBytes());
  }

  public void SetText(String value)
  {
    this.SetBytes(value==null?null:encoder.GetBytes(value));
  }

  public override Byte[] GetBytes()
  {
    return this.data;
  }

  public override void SetBytes(Byte[] value)
  {
    this.data=value;
  }

  #endregion

  /// <summary>
  /// Returns null when no text is stored.
  /// </summary>
  public override String ToString()
  {
    return this.GetText();
  }
}

/// <summary>
///  Represents an optionally-present unsigned 16-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class UInt16Value : StoredValue
{
  private UInt16? _data;

  /// <summary>
  /// Sets only the payload, so offset and length stay zero and the value stays marked absent.
  /// </summary>
  public UInt16Value(UInt16? data)
  {
    this.SetUInt16(data );
  }

  /// <summary>
  /// The offset is taken before ReadUInt16 so it points at the value's first byte. A null result
  /// gives an absent value of length 0; otherwise the length is 2.
  /// </summary>
  public UInt16Value(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<UInt16> result=reader.ReadUInt16();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(2);
      this.SetUInt16(new Nullable<UInt16>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetUInt16(null);
    }
  }

  public UInt16Value(UInt16? data,UInt64 offset,UInt64 length)
  {
    SetUInt16(data);
    SetOffset(offset);
    SetLength(length);
  }

  /// <summary>
  /// The cast keeps the low 16 bits in the default unchecked context, so 0x12345 becomes 0x2345.
  /// </summary>
  public UInt16Value(UInt64 data,UInt64 offset,UInt64 length)
  {
    SetUInt16(new Nullable<UInt16>((UInt16)data));
    SetOffset(offset);
    SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetUInt16();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  public UInt16? GetUInt16()
  {
    return this._data;
  }

  public void SetUInt16(UInt16? value)
  {
    this._data=value;
  }
}

/// <summary>
///  Represents an optionally-present 8-bit signed integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class SByteValue : StoredValue
{
  #region Data

  private SByte? _value;

  #endregion

  public SByteValue(SByte? data)
  {
    this.SetSByte(data);
  }

  /// <summary>
  /// Follows the same read pattern as UInt16Value, but with a width of 1 byte.
  /// </summary>
  public SByteValue(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<SByte> @int=reader.ReadSByte();
    if(@int.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(1);
      this.SetSByte(new Nullable<SByte>(@int.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetSByte(null);
    }
  }

  /// <summary>
  /// The cast keeps the low 8 bits as a signed value, so 0x1FF becomes -1.
  /// </summary>
  public SByteValue(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetSByte(new Nullable<SByte>((SByte)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public SByteValue(SByte? data,UInt64 offset,UInt64 length)
  {
    this.SetSByte(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetSByte();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public SByte? GetSByte()
  {
    return this._value;
  }

  public void SetSByte( SByte? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present signed 16-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class Int16Value : StoredValue
{
  #region Data

  private Int16? _value;

  #endregion

  public Int16Value(Int16? data)
  {
    this.SetInt16(data);
  }

  /// <summary>
  /// Follows the same read pattern with a width of 2 bytes.
  /// </summary>
  public Int16Value(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<Int16> result=reader.ReadInt16();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(2);
      this.SetInt16(new Nullable<Int16>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetInt16(null);
    }
  }

  /// <summary>
  /// Keeps the low 16 bits as a signed value, so 0xFFFF becomes -1.
  /// </summary>
  public Int16Value(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetInt16(new Nullable<Int16>((Int16)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public Int16Value(Int16? data,UInt64 offset,UInt64 length)
  {
    this.SetInt16(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetInt16();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public Int16? GetInt16()
  {
    return this._value;
  }

  public void SetInt16(Int16? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present unsigned 32-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class UInt32Value : StoredValue
{
  #region Data

  private UInt32? _value;

  #endregion

  public UInt32Value(UInt32? data)
  {
    this.SetUInt32(data);
  }

  /// <summary>
  /// Follows the same read pattern with a width of 4 bytes.
  /// </summary>
  public UInt32Value(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<UInt32> @uint=reader.ReadUInt32();
    if(@uint.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(4);
      this.SetUInt32(new Nullable<UInt32>(@uint.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetUInt32(null);
    }
  }

  public UInt32Value(UInt32? data,UInt64 offset,UInt64 length)
  {
    this.SetUInt32(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Keeps the low 32 bits, so 0x100000005 becomes 5.
  /// </summary>
  public UInt32Value(UInt64 data,UInt64 offset,UInt64 length)
  {
    SetUInt32(new Nullable<UInt32>((UInt32)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetUInt32();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public UInt32? GetUInt32()
  {
    return this._value;
  }

  public void SetUInt32(UInt32? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present unsigned 64-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class UInt64Value : StoredValue
{
  #region Data

  private UInt64? _value;

  #endregion

  public UInt64Value(UInt64? data)
  {
    this.SetUInt64(data);
  }

  /// <summary>
  /// Follows the same read pattern with a width of 8 bytes.
  /// </summary>
  public UInt64Value(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<UInt64> @ulong=reader.ReadUInt64();
    if(@ulong.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(8);
      this.SetUInt64(new Nullable<UInt64>(@ulong.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetUInt64(null);
    }
  }

  public UInt64Value(UInt64? data,UInt64 offset,UInt64 length)
  {
    this.SetUInt64(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public UInt64Value(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetUInt64(new Nullable<UInt64>(data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetUInt64();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public UInt64? GetUInt64()
  {
    return this._value;
  }

  public void SetUInt64(UInt64? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present 8-bit signed integer whose bits can be read as fields.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class SByteBitsValue : StoredValue
{
  private SByte? _value;

  public SByteBitsValue(SByte? data)
  {
    this.SetSByte(data);
  }

  /// <summary>
  /// Reads through ReadSByteBits with a width of 1 byte, and otherwise follows the same
  /// present/absent pattern.
  /// </summary>
  public SByteBitsValue(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    SByte? _data=reader.ReadSByteBits();
    if(_data.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(1);
      this.SetSByte(new Nullable<SByte>(_data.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetSByte(null);
    }
  }

  public SByteBitsValue(SByte? data,UInt64 offset,UInt64 length)
  {
    this.SetSByte(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Keeps the low 8 bits as a signed value.
  /// </summary>
  public SByteBitsValue(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetSByte(new Nullable<SByte>((SByte)data ));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetSByte();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  /// <summary>
  /// Copies bits shift through shift+bits-1 of the stored SByte into the low bits of the result.
  /// For 0x2C (binary 101100) with shift 2 and bits 3, the loop tests bits 2, 3 and 4 and gives
  /// binary 011, which is 3. A stored value is required, because Value throws
  /// InvalidOperationException when it is null.
  /// </summary>
  public void ExtractUInt32Bits(out UInt32 _out,int shift,int bits)
  {
    UInt32 _out_=0;
    for(Int32 position=0;position<bits;position++)
    {
      // The SByte is widened to Int32 with sign extension, so for a negative value every tested
      // position from bit 8 up to bit 30 reads as set.
      if((1<<(shift+position)&this.GetSByte().Value)>0)
      {
        _out_|=(UInt32) (1<<position);
      }
    }
    _out=_out_;
  }

  /// <summary>
  /// Does the same extraction into an Int32; the extracted field is not sign-extended, so three set
  /// bits give 7 rather than -1.
  /// </summary>
  public void ExtractInt32Bits(out Int32 _out,int shift,int bits)
  {
    Int32 _out_=0;
    for(Int32 position=0;position<bits;position++)
    {
      if((1<<(shift+position)&this.GetSByte().Value)>0)
      {
        _out_|=1<<position;
      }
    }
    _out=_out_;
  }

  /// <summary>
  /// Does the same extraction into a UInt16.
  /// </summary>
  public void ExtractUInt16Bits(out UInt16 _out,int shift,int bits)
  {
    UInt16 _out_=0;
    for(Int32 position=0;position<bits;position++)
    {
      if((1<<(shift+position)&this.GetSByte().Value)>0)
      {
        _out_|=(UInt16) (1<<position);
      }
    }
    _out=_out_;
  }

  /// <summary>
  /// Does the same extraction into a Byte; each mask is cast to Byte, which keeps its low 8 bits.
  /// </summary>
  public void ExtractByteBits(out Byte _out,int shift,int bits)
  {
    Byte _out_=0;
    for(Int32 position=0;position<bits;position++)
    {
      if((1<<(shift+position)&this.GetSByte().Value)>0)
      {
        _out_|=(Byte) (1<<position);
      }
    }
    _out=_out_;
  }

  public SByte? GetSByte()
  {
    return this._value;
  }

  public void SetSByte(SByte? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents a variable-length array of <see cref="SByte"/>s.
/// </summary>
internal class SByteArrayValue : BinaryValue
{
  private SByte[] data;

  public SByteArrayValue(SByte[ ] data)
  {
    this.SetSByteArray(data);
  }

  public SByteArrayValue(RecordReader reader)
  {
  }

  /// <summary>
  /// Uses the identifier's numeric value as the number of SBytes to read.
  /// </summary>
  public SByteArrayValue(RecordReader reader,FunctionId2 identifier)
    : this(reader,(UInt64)identifier)
  {
  }

  /// <summary>
  /// The offset is taken first. A null array from ReadSBytes gives an absent value of length 0;
  /// otherwise the requested length is stored.
  /// </summary>
  public SByteArrayValue(RecordReader reader,UInt64 length)
  {
    this.SetOffset(reader.GetOffset());

    SByte[ ] @signed=reader.ReadSBytes(length);
    if(@signed!=null)
    {
      this.SetPresent(true);
      this.SetLength(length);
      this.SetSByteArray(@signed);
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetSByteArray(null);
    }
  }

  public SByteArrayValue(SByte[] data,UInt64 offset,UInt64 length)
  {
    this.SetSByteArray(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetSByteArray();
  }

  public SByte[] GetSByteArray()
  {
    return data;
  }

  public void SetSByteArray(SByte[] value)
  {
    this.data=value;
  }

  /// <summary>
  /// Allocates a new Byte array on every call and copies the raw bits, so -1 becomes 255, and edits
  /// to the result never reach the stored array. A non-null array is required.
  /// </summary>
  public override Byte[] GetBytes()
  {
    Byte[] _out=new Byte[this.GetSByteArray().Length];
    Buffer.BlockCopy(this.GetSByteArray(),0,_out,0,_out.Length);
    return _out;
  }

  /// <summary>
  /// Byte input cannot be assigned to this type; SetSByteArray is the only setter.
  /// </summary>
  public override void SetBytes(Byte[] value)
  {
    throw new NotSupportedException();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }
}

/// <summary>
///  Represents an optionally-present signed integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class IntegerValue : StoredValue
{
  #region Data

  private Int32? _value;

  #endregion

  /// <summary>
  /// Sets only the payload, leaving offset, length and presence at their defaults.
  /// </summary>
  public IntegerValue(Int32? data)
  {
    this.SetInteger(data);
  }

  /// <summary>
  /// Follows the same read pattern through ReadInteger with a width of 4 bytes.
  /// </summary>
  public IntegerValue(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<Int32> result=reader.ReadInteger();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(4);
      this.SetInteger(new Nullable<Int32>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetInteger(null);
    }
  }

  /// <summary>
  /// Widens the Int16 to Int32 and keeps null as null.
  /// </summary>
  public IntegerValue(Int16? data,UInt64 offset,UInt64 length)
  {
    this.SetInteger(data.HasValue ? new Nullable<Int32>(data.Value) : null);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Keeps the low 32 bits as a signed value, so 0xFFFFFFFF becomes -1.
  /// </summary>
  public IntegerValue(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetInteger(new Nullable<Int32>((Int32)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetInteger();
  }

  #region Accessors

  public Int32? GetInteger()
  {
    return this._value;
  }

  public void SetInteger(Int32? value)
  {
    this._value=value;
  }

  #endregion

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }
}

/// <summary>
///  Represents an optionally-present signed 64-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class LongValue : StoredValue
{
  #region Data

  private Int64? _value;

  #endregion

  public LongValue(Int64? data)
  {
    this.SetLong(data);
  }

  /// <summary>
  /// Follows the same read pattern through ReadLong with a width of 8 bytes.
  /// </summary>
  public LongValue(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<Int64> result=reader.ReadLong();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(8);
      this.SetLong(new Nullable<Int64>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetLong(null);
    }
  }

  public LongValue(Int64? data,UInt64 offset,UInt64 length)
  {
    this.SetLong(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Reinterprets the bits as signed, so UInt64.MaxValue becomes -1.
  /// </summary>
  public LongValue(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetLong(new Nullable<Int64>((Int64)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetLong();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public Int64? GetLong()
  {
    return this._value;
  }

  public void SetLong(Int64? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present unsigned 8-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class ByteValue2 : StoredValue
{
  #region Data

  private Byte? _value;

  #endregion

  public ByteValue2(Byte? data)
  {
    this.SetByte(data);
  }

  /// <summary>
  /// Follows the same read pattern through ReadByte with a width of 1 byte.
  /// </summary>
  public ByteValue2(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<Byte> result=reader.ReadByte();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(1);
      this.SetByte(new Nullable<Byte>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetByte(null);
    }
  }

  public ByteValue2(Byte? data,UInt64 offset,UInt64 length)
  {
    this.SetByte(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Keeps the low 8 bits, so 0x1FF becomes 255.
  /// </summary>
  public ByteValue2(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetByte(new Nullable<Byte>((Byte)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetByte();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public Byte? GetByte()
  {
    return this._value;
  }

  public void SetByte(Byte? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present <see cref="Guid"/>.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class GuidValue : StoredValue
{
  #region Data

  private Guid? _value;

  #endregion

  /// <summary>
  /// Reads 16 bytes, and Guid(Byte[]) takes its first three fields from them in little-endian order
  /// and the last eight bytes as they are. A null read gives an absent value of length 0.
  /// </summary>
  public GuidValue(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Byte[] bytes=reader.ReadBytes(16);
    if(bytes!=null)
    {
      this.SetPresent(true);
      this.SetLength(16);
      this.SetGuid(new Nullable<Guid>(new Guid(bytes)));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetGuid(null);
    }
  }

  /// <summary>
  /// Sets the length to 16 but leaves offset and presence unset.
  /// </summary>
  public GuidValue(Guid data)
  {
    this.SetGuid(new Nullable<Guid>(data));
    this.SetLength(16);
  }

  /// <summary>
  /// Sets the length to 16 even when data is null.
  /// </summary>
  public GuidValue(Guid? data)
  {
    this.SetGuid(data);
    this.SetLength(16);
  }

  public GuidValue(Guid data,UInt64 offset,UInt64 length)
  {
    this.SetGuid(new Nullable<Guid>(data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetGuid();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  /// <summary>
  /// Returns an empty string rather than null when no Guid is stored, unlike
  /// AsciiStringValue.ToString.
  /// </summary>
  public override String ToString()
  {
    Guid? value=this.GetGuid();
    if(value.HasValue)
    {
      return this.GetGuid().ToString();
    }
    return String.Empty;
  }

  #region Accessors

  public Guid? a()
  {
    return this.GetGuid();
  }

  public Guid? GetGuid()
  {
    return this._value;
  }

  public void SetGuid(Guid? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present signed 32-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class Int32Value : StoredValue
{
  #region Data

  private Int32? _value;

  #endregion

  /// <summary>
  /// Throws only when size is below 4, the width of an Int32; a size of 4 passes.
  /// </summary>
  public static void EnsureMinimumSize(UInt64 size)
  {
    if(size<4)
    {
      throw new ArgumentSizeException();
    }
  }

  /// <summary>
  /// When size is below 4, argumentError chooses the exception: true throws ArgumentSizeException
  /// and false throws InvalidSizeException.
  /// </summary>
  public static void EnsureMinimumSizeOrThrow(UInt64 size,Boolean argumentError)
  {
    if(size<4)
    {
      if(argumentError)
      {
        throw new ArgumentSizeException();
      }
      throw new InvalidSizeException();
    }
  }

  public Int32Value(Int32? data)
  {
    this.SetInt32(data);
  }

  /// <summary>
  /// Follows the same read pattern through ReadInt32 with a width of 4 bytes.
  /// </summary>
  public Int32Value(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<Int32> result=reader.ReadInt32();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(4);
      this.SetInt32(new Nullable<Int32>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetInt32(null);
    }
  }

  public Int32Value(Int16? data,UInt64 offset,UInt64 length)
  {
    this.SetInt32(data.HasValue ? new Nullable<Int32>(data.Value) : null);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Keeps the low 32 bits as a signed value.
  /// </summary>
  public Int32Value(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetInt32(new Nullable<Int32>((Int32)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetInt32();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public Int32? a()
  {
    return this.GetInt32();
  }

  public Int32? GetInt32()
  {
    return this._value;
  }

  public void SetInt32(Int32? value)
  {
    this._value=value;
  }

  #endregion
}

/// <summary>
///  Represents an optionally-present signed 64-bit integer.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class Int64Value : StoredValue
{
  #region Data

  private Int64? _value;

  #endregion

  public Int64Value(Int64? data)
  {
    this.SetInt64(data);
  }

  /// <summary>
  /// Follows the same read pattern through ReadInt64 with a width of 8 bytes.
  /// </summary>
  public Int64Value(RecordReader reader)
  {
    this.SetOffset(reader.GetOffset());

    Nullable<Int64> result=reader.ReadInt64();
    if(result.HasValue)
    {
      this.SetPresent(true);
      this.SetLength(8);
      this.SetInt64(new Nullable<Int64>(result.Value));
    }
    else
    {
      this.SetPresent(false);
      this.SetLength(0);
      this.SetInt64(null);
    }
  }

  public Int64Value(Int64? data,UInt64 offset,UInt64 length)
  {
    this.SetInt64(data);
    this.SetOffset(offset);
    this.SetLength(length);
  }

  /// <summary>
  /// Reinterprets the bits as signed, so UInt64.MaxValue becomes -1.
  /// </summary>
  public Int64Value(UInt64 data,UInt64 offset,UInt64 length)
  {
    this.SetInt64(new Nullable<Int64>((Int64)data));
    this.SetOffset(offset);
    this.SetLength(length);
  }

  public override Object GetValue()
  {
    return this.GetInt64();
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this);
  }

  #region Accessors

  public Int64? GetInt64()
  {
    return this._value;
  }

  public void SetInt64(Int64? value)
  {
    this._value=value;
  }

  #endregion
}
}

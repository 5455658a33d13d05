/*
 * Holds a variable-length byte array read from or written to a record stream, with the offset and
 * presence fields shared by the other stored values, and compares instances by content.
 */
namespace Valrozo.Documents.Spreadsheets.Formats {
#region Using Directives

using System;

#endregion

/// <summary>
///  Represents a variable-length array of <see cref="Byte"/>s.
/// </summary>
internal class ByteArrayValue:BinaryValue
{
  private Byte[] data;

  public ByteArrayValue(Byte[] data)
  {
    this.SetByteArray(data);
  }

  /// <summary>
  /// Allocates a zero-filled array of the given length.
  /// </summary>
  public ByteArrayValue(UInt64 length)
  {
    this.SetByteArray(new Byte[length]);
  }

  /// <summary>
  /// A null read gives an absent value of length 0; otherwise the requested length is stored.
  /// </summary>
  public ByteArrayValue(RecordReader reader,UInt64 length)
  {
    this.SetOffset(reader.GetOffset());

    Byte[] data=reader.ReadBytes(length);
    if(data!=null)
    {
      this.SetPresent(true);
      base.SetLength(length);
      this.SetByteArray(data);
    }
    else
    {
      this.SetPresent(false);
      base.SetLength(0);
      this.SetByteArray(null);
    }
  }

  public override Object GetValue()
  {
    return this.GetByteArray();
  }

  #region Accessors

  public Byte[] GetByteArray()
  {
    return data;
  }

  public void SetByteArray(Byte[] value)
  {
    data=value;
  }

  public Byte[] a()
  {
    return data;
  }

  public override Byte[] GetBytes()
  {
    return this.GetByteArray();
  }

  public override void SetBytes(Byte[] value)
  {
    this.SetByteArray(value);
  }

  /// <summary>
  /// Reports the array's current length rather than the stored field, so a value passed to
  /// SetLength is not what callers read back. A non-null array is required.
  /// </summary>
  public override UInt64 GetLength()
  {
    return (UInt64) this.GetByteArray().Length;
  }

  public override void SetLength(UInt64 value)
  {
    base.SetLength(value);
  }

  #endregion

  /// <summary>
  /// Calls WriteRecord, not Write as the other values do.
  /// </summary>
  public override void Render(RecordStreamWriter writer)
  {
    writer.WriteRecord(this);
  }

  public override Boolean Equals(Object obj)
  {
    ByteArrayValue other=obj as ByteArrayValue;
    if(other==null)
    {
      return false;
    }
    // Two null arrays compare equal, while one null array and one non-null array compare unequal.
    if(this.GetByteArray()==null || other.GetByteArray()==null)
    {
      return this.GetByteArray()==other.GetByteArray();
    }
    if(this.GetByteArray().Length!=other.GetByteArray().Length)
    {
      return false;
    }
    for(Int32 index=0;index<this.GetByteArray().Length;index++)
    {
      if(this.GetByteArray()[index]!=other.GetByteArray()[index])
      {
        return false;
      }
    }
    return true;
  }
}
}

/*
 * Base of the encryption info records, holding the header range and flags that every layout reads.
 * Create peeks the version pair at the start of the buffer and picks the matching reader.
 */
using System.IO;

internal abstract class EncryptionInfo : SizedRecord
{
  [FieldId(0)]
  public PairRange Header;
  [FieldId(1)]
  public EncryptionFlags Flags;

  public EncryptionInfo(RecordReader seg)
    : base(seg)
  {
  }

  public EncryptionInfo()
  {
  }

  internal static EncryptionInfo Create(MemoryStream stream)
  {
    RecordReader seg = new RecordReader(stream.GetBuffer(), 0L, stream.Length);
    ushort? major = seg.PeekUInt16();
    ushort? minor = seg.t(2UL);
    if (!minor.HasValue || !major.HasValue)
      throw new ParseException2();
    // Version 3.2 or 4.2 gives layout A and 3.3 or 4.3 gives layout B. Version 4.4 gives the XML
    // form. Anything else, such as 3.4, throws.
    if (major.Value == 3 || major.Value == 4)
    {
      if (minor.Value == 2)
        return new BinaryEncryptionInfoA(seg);
      if (minor.Value == 3)
        return new BinaryEncryptionInfoB(seg);
    }
    if (major.Value == 4 && minor.Value == 4)
      return new XmlEncryptionInfo(stream);
    throw new ParseException2();
  }
}

/*
 * Reads the XML form of the encryption info: header range and flags through a record reader over
 * the buffer, then the descriptor parsed from the same stream.
 */
using System.IO;

internal partial class XmlEncryptionInfo : EncryptionInfo
{
  [FieldId(2)]
  public XmlEncryptionDescriptor Descriptor;

  public XmlEncryptionInfo(MemoryStream stream)
  {
    RecordReader seg = new RecordReader(stream.GetBuffer(), 0L, stream.Length);
    this.Header = new PairRange(seg);
    this.Flags = new EncryptionFlags(seg);
    // seg reads the buffer directly, so the stream position is set here. The XML parser starts
    // reading at byte 8.
    stream.Seek(8L, SeekOrigin.Begin);
    this.Descriptor = new XmlEncryptionDescriptor(stream);
  }
}

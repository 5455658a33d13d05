using System;

// Structures inside BIFF records (MS-XLS 2.5) that the record classes read and write and that no
// existing class covers.

/// <summary>
/// A range of cells (Ref8): first and last row, first and last column, 16 bits each.
/// </summary>
internal abstract class Ref8 : SizedRecord
{
  [FieldId(0)]
  public BitField FirstRow;
  [FieldId(1)]
  public BitField LastRow;
  [FieldId(2)]
  public BitField FirstColumn;
  [FieldId(3)]
  public BitField LastColumn;

  protected Ref8(RecordReader reader) : base(reader)
  {
  }

  protected Ref8(ushort firstRow, ushort lastRow, ushort firstColumn, ushort lastColumn)
  {
    this.FirstRow = new BitField(firstRow);
    this.LastRow = new BitField(lastRow);
    this.FirstColumn = new BitField(firstColumn);
    this.LastColumn = new BitField(lastColumn);
  }

  public override void ReadBody(RecordReader reader)
  {
    this.FirstRow = new BitField(reader);
    this.LastRow = new BitField(reader);
    this.FirstColumn = new BitField(reader);
    this.LastColumn = new BitField(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.FirstRow);
    writer.Write(this.LastRow);
    writer.Write(this.FirstColumn);
    writer.Write(this.LastColumn);
  }
}

/// <summary>The range of a hyperlink or of a pivot table (Ref8U).</summary>
internal class FeatureEntry : Ref8
{
  public FeatureEntry(RecordReader reader) : base(reader)
  {
  }

  public FeatureEntry(ushort firstRow, ushort lastRow, ushort firstColumn, ushort lastColumn) : base(firstRow, lastRow, firstColumn, lastColumn)
  {
  }
}

/// <summary>One merged range (Ref8).</summary>
internal class MergeRange : Ref8
{
  public MergeRange(RecordReader reader) : base(reader)
  {
  }

  public MergeRange(ushort firstRow, ushort lastRow, ushort firstColumn, ushort lastColumn) : base(firstRow, lastRow, firstColumn, lastColumn)
  {
  }
}

/// <summary>
/// A range of a selection or of a shared formula (RefU): first and last row, 16 bits each, then
/// first and last column, 8 bits each.
/// </summary>
internal class Ref8U : SizedRecord
{
  [FieldId(0)]
  public BitField FirstRow;
  [FieldId(1)]
  public BitField LastRow;
  [FieldId(2)]
  public BitFlag FirstColumn;
  [FieldId(3)]
  public BitFlag LastColumn;

  public Ref8U(RecordReader reader) : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.FirstRow = new BitField(reader);
    this.LastRow = new BitField(reader);
    this.FirstColumn = new BitFlag(reader);
    this.LastColumn = new BitFlag(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.FirstRow);
    writer.Write(this.LastRow);
    writer.Write(this.FirstColumn);
    writer.Write(this.LastColumn);
  }
}

/// <summary>
/// A colour as red, green and blue bytes and a reserved byte (LongRGB).
/// </summary>
internal class ColorValue : SizedRecord
{
  [FieldId(0)]
  public BitFlag Red;
  [FieldId(1)]
  public BitFlag Green;
  [FieldId(2)]
  public BitFlag Blue;
  [FieldId(3)]
  public BitFlag Reserved;

  public ColorValue(RecordReader reader) : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.Red = new BitFlag(reader);
    this.Green = new BitFlag(reader);
    this.Blue = new BitFlag(reader);
    this.Reserved = new BitFlag(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.Red);
    writer.Write(this.Green);
    writer.Write(this.Blue);
    writer.Write(this.Reserved);
  }
}

/// <summary>A 16-bit index into the colour palette (Icv).</summary>
internal class ColorIndex : BitField
{
  public ColorIndex(RecordReader reader) : base(reader)
  {
  }
}

/// <summary>
/// A formatting run of a rich string (FormatRun): the character position a (Position) from
/// which the font b (FontIndex) applies.
/// </summary>
internal class ChildNode : SizedRecord
{
  [FieldId(0)]
  public BitField a;
  [FieldId(1)]
  public BitField b;

  public ChildNode()
  {
    this.a = new BitField(0);
    this.b = new BitField(0);
  }

  public ChildNode(RecordReader reader) : base(reader)
  {
  }

  public BitField Position
  {
    get { return this.a; }
    set { this.a = value; }
  }

  public BitField FontIndex
  {
    get { return this.b; }
    set { this.b = value; }
  }

  public override void ReadBody(RecordReader reader)
  {
    this.a = new BitField(reader);
    this.b = new BitField(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.a);
    writer.Write(this.b);
  }
}

/// <summary>
/// The phonetic data of a rich string (ExtRst), kept as its bytes.
/// </summary>
internal class PayloadBlock : SizedRecord
{
  [FieldId(0)]
  public ByteArrayValue Data;

  public PayloadBlock(byte[] data)
  {
    this.Data = new ByteArrayValue(data);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.WriteRecord(this.Data);
  }

  public bool Equals(PayloadBlock other)
  {
    return other != null && this.Data.Equals(other.Data);
  }
}

/// <summary>
/// The key and verifier of the XOR obfuscation of a FILEPASS record (XORObfuscation).
/// </summary>
internal class ReferencePairRecord : SizedRecord
{
  [FieldId(0)]
  public BitField Key;
  [FieldId(1)]
  public BitField Verifier;

  public ReferencePairRecord(RecordReader reader) : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.Key = new BitField(reader);
    this.Verifier = new BitField(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.Key);
    writer.Write(this.Verifier);
  }
}

/// <summary>
/// The XML token chain of an XMLTKCHAIN record (XmlTkChain), kept as its cb bytes.
/// </summary>
internal class TokenChainField : SizedRecord
{
  [FieldId(0)]
  public ByteArrayValue Data;

  public TokenChainField(RecordReader reader, uint count)
  {
    this.SetOffset(reader.GetPosition());
    this.Data = new ByteArrayValue(reader, count);
    this.SetSize(reader.GetPosition() - this.GetOffset());
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.WriteRecord(this.Data);
  }
}

/// <summary>
/// The header of an OfficeArt record: version (4 bits), instance (12 bits), type and the length
/// of the data that follows.
/// </summary>
internal class OfficeArtRecordHeader : SizedRecord
{
  [FieldId(0)]
  public BitField VersionAndInstance;
  [FieldId(1)]
  public BitField RecordType;
  [FieldId(2)]
  public UInt32Field Length;

  public OfficeArtRecordHeader(RecordReader reader) : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.VersionAndInstance = new BitField(reader);
    this.RecordType = new BitField(reader);
    this.Length = new UInt32Field(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.VersionAndInstance);
    writer.Write(this.RecordType);
    writer.Write(this.Length);
  }
}

/// <summary>
/// An OfficeArt record kept as its bytes: the header and the data its length gives, or the bytes
/// up to a given end.
/// </summary>
internal abstract class OfficeArtBlock : SizedRecord
{
  [FieldId(0)]
  public ByteArrayValue Data;

  /// <summary>Reads one whole OfficeArt record: its 8-byte header and its data.</summary>
  protected OfficeArtBlock(RecordReader reader)
  {
    this.SetOffset(reader.GetPosition());
    uint? length = null;
    byte[] header = null;
    if (reader.HasBytes(8UL))
    {
      header = reader.ReadBytes(8UL);
      length = BitConverter.ToUInt32(header, 4);
    }
    byte[] data = length.HasValue ? reader.ReadBytes((ulong)length.Value) : null;
    if (header != null && data != null)
    {
      byte[] all = new byte[header.Length + data.Length];
      Buffer.BlockCopy(header, 0, all, 0, header.Length);
      Buffer.BlockCopy(data, 0, all, header.Length, data.Length);
      this.Data = new ByteArrayValue(all);
    }
    this.SetSize(reader.GetPosition() - this.GetOffset());
  }

  /// <summary>Reads the bytes from the reader's position up to end (exclusive).</summary>
  protected OfficeArtBlock(RecordReader reader, ulong end)
  {
    this.SetOffset(reader.GetPosition());
    this.Data = new ByteArrayValue(reader, end > reader.GetPosition() ? end - reader.GetPosition() : 0UL);
    this.SetSize(reader.GetPosition() - this.GetOffset());
  }

  public override void Render(RecordStreamWriter writer)
  {
    if (this.Data != null && this.Data.GetByteArray() != null)
    {
      writer.WriteRecord(this.Data);
    }
  }
}

/// <summary>The property table of a GELFRAME record (OfficeArtFOPT).</summary>
internal class Opt1Block : OfficeArtBlock
{
  public Opt1Block(RecordReader reader) : base(reader)
  {
  }
}

/// <summary>The tertiary property table of a GELFRAME record (OfficeArtTertiaryFOPT).</summary>
internal class Opt2Block : OfficeArtBlock
{
  public Opt2Block(RecordReader reader) : base(reader)
  {
  }
}

/// <summary>
/// The drawing group container of MSODRAWINGGROUP (OfficeArtDggContainer): the size bytes of the
/// record and the continuations joined to it.
/// </summary>
internal class DrawingChildList : OfficeArtBlock
{
  public DrawingChildList(RecordReader reader, long size, long declaredSize) : base(reader, reader.GetPosition() + (ulong)size)
  {
  }
}

/// <summary>The text box record of MSODRAWING (OfficeArtClientTextbox).</summary>
internal class ClientTextBox : OfficeArtBlock
{
  public ClientTextBox(RecordReader reader) : base(reader)
  {
  }
}

/// <summary>The child records of MSODRAWING up to the inclusive end.</summary>
internal class ChildRecordList : OfficeArtBlock
{
  public ChildRecordList(RecordReader reader, ushort size, ulong end) : base(reader, end + 1)
  {
  }
}

/// <summary>A shape container of MSODRAWING up to the inclusive end (OfficeArtSpContainer).</summary>
internal class StandAloneSpContainer : OfficeArtBlock
{
  public StandAloneSpContainer(RecordReader reader, ulong end) : base(reader, end + 1)
  {
  }
}

/// <summary>The selection of MSODRAWING up to the exclusive end (OfficeArtFDGSL).</summary>
internal class FdgSlRecord : OfficeArtBlock
{
  public FdgSlRecord(RecordReader reader, ulong end) : base(reader, end)
  {
  }
}

/// <summary>A 16-bit column number of a range.</summary>
internal class ColumnIndex3 : BitField
{
  public ColumnIndex3(RecordReader reader) : base(reader)
  {
  }
}

/// <summary>
/// A colour of an extended format property (FullColorExt): the colour type, the tint, the value
/// and 8 unused bytes.
/// </summary>
internal class ExtraDataRecord : SizedRecord
{
  [FieldId(0)]
  public BitField ColorType;
  [FieldId(1)]
  public ShortValue Tint;
  [FieldId(2)]
  public UInt32Field ColorValue;
  [FieldId(3)]
  public ByteArrayValue Unused;

  public ExtraDataRecord(RecordReader reader) : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.ColorType = new BitField(reader);
    this.Tint = new ShortValue(reader);
    this.ColorValue = new UInt32Field(reader);
    this.Unused = new ByteArrayValue(reader, 8UL);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.ColorType);
    writer.Write(this.Tint);
    writer.Write(this.ColorValue);
    writer.WriteRecord(this.Unused);
  }
}

/// <summary>A row index field (RwU: 16 bits) of a record.</summary>
internal class RowIndex : BitField
{
  public RowIndex(RecordReader reader) : base(reader)
  {
  }
}

/// <summary>A column index field (ColU: 16 bits) of a record.</summary>
internal class ColumnIndex : BitField
{
  public ColumnIndex(RecordReader reader) : base(reader)
  {
  }
}

namespace Valrozo.Documents.Spreadsheets.Formats
{
  /// <summary>
  /// The drawing selection (OfficeArtFDGSL) of an MSODRAWINGSELECTION record: its header, the
  /// number of shapes selected, the selection kind, the shape with the focus and the selected
  /// shapes, kept as bytes.
  /// </summary>
  internal class SelectionRecord : OfficeArtBlock
  {
    /// <summary>Reads the record that the size of the BIFF record around it holds.</summary>
    public SelectionRecord(RecordReader reader, ushort size) : base(reader, reader.GetPosition() + size)
    {
    }
  }
}

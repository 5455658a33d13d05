/// <summary>
/// A fixed-size token holding one unsigned 16-bit number. It serializes as one leading byte from
/// the base followed by the number, and formats as a decoded prefix followed by the number in
/// decimal.
/// </summary>
internal class UShortField : FormulaToken
{
  /// <summary>
  /// This constant equals the value GetSize returns: one leading byte plus two bytes for the
  /// number.
  /// </summary>
  private const int TokenSize = 3;
  private byte[] buffer;
  private ushort number;

  internal static CellDescriptor[] GetWordKinds()
  {
    return new CellDescriptor[3]{ new CellDescriptor(TokenKind3.UShortFieldArray), new CellDescriptor(TokenKind3.UShortFieldValue), new CellDescriptor(TokenKind3.UShortFieldReference) };
  }

  public UShortField()
  {
    this.buffer = new byte[2];
  }

  /// <summary>
  /// Indexes outside 0 to 65535 throw. A valid index sets the reference kind and stores the number.
  /// </summary>
  public UShortField(int index)
  {
    this.buffer = new byte[2];
    if (index < 0 || index > (int) ushort.MaxValue)
      throw new System.ArgumentOutOfRangeException(Module.Decode("cga141", 12), (object) index, Module.Decode("cga141", 12));
    this.b(TokenKind3.UShortFieldReference);
    this.number = (ushort) index;
  }

  public UShortField(BinaryAccessor accessor, int offset, SerializationContext context)
    : base(accessor, offset, context)
  {
    this.buffer = new byte[2];
  }

  public override int GetSize(SerializationContext context)
  {
    return 3;
  }

  /// <summary>
  /// Only the number is read here, and the offset moves past its 2 bytes.
  /// </summary>
  public override void Read(BinaryAccessor accessor, ref int offset, SerializationContext context)
  {
    this.number = accessor.ReadUInt16(offset);
    offset += 2;
  }

  /// <summary>
  /// Bytes 1 and 2 of the base output are overwritten in machine byte order; on little-endian
  /// platforms 0x1234 becomes 0x34, 0x12.
  /// </summary>
  public override byte[] Serialize(SerializationContext context)
  {
    byte[] bytes = base.Serialize(context);
    System.BitConverter.GetBytes(this.number).CopyTo((System.Array) bytes, 1);
    return bytes;
  }

  public override string FormatText(ExcelReferenceParser parser, int row, int column, bool flag)
  {
    // The number is appended with its default decimal text, so 42 gives the prefix followed by 42.
    return Module.Decode("cga142", 11) + (object) this.number;
  }

  public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool flag, System.Globalization.NumberFormatInfo numberFormat, bool alternate)
  {
    return Module.Decode("cga143", 4) + (object) this.number;
  }

  [System.Runtime.CompilerServices.SpecialName]
  public ushort Value()
  {
    return this.number;
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void SetValue(ushort value)
  {
    this.number = value;
  }
}

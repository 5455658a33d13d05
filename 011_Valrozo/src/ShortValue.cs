/// <summary>
/// Extends a GridSpan range reference with a 16-bit sheet index. An instance comes from text, where
/// the sheet name is looked up in the document; from binary data, where Read takes the index before
/// the base fields; or from explicit bounds. Serialize inserts the index two bytes into the base
/// output, and GetSize counts those 2 bytes. The text methods put a sheet name in front of the base
/// reference, and Resolve turns the stored bounds into a worksheet range. Copies and orientations
/// are reported as ShortValueVariant.
/// </summary>
internal class ShortValue : GridSpan, FixupEntry, IRowFormatter
{
  /// <summary>
  /// Constructors cast int sheet numbers to ushort, so values above 65535 keep only their low 16
  /// bits.
  /// </summary>
  private ushort sheetIndex;

  internal static CellDescriptor[] CreateDefaultOrientations()
  {
    return new CellDescriptor[3]{ new CellDescriptor(TokenKind3.ShortValueValue), new CellDescriptor(TokenKind3.ShortValueArray), new CellDescriptor(TokenKind3.ShortValueReference) };
  }

  public ShortValue()
  {
  }

  public ShortValue(ShortValue other)
    : base((GridSpan) other)
  {
    this.sheetIndex = other.sheetIndex;
  }

  /// <summary>
  /// Text must match ColumnRefPattern in full. Otherwise it must match AlternatePattern in full,
  /// and any failure throws ArgumentException.
  /// </summary>
  public ShortValue(string text, Document2 document)
  {
    System.Text.RegularExpressions.Match match = ExcelReferenceParser.ColumnRefPattern.Match(text);
    if (!match.Success || match.Value != text)
    {
      match = ExcelReferenceParser.AlternatePattern.Match(text);
      if (!match.Success)
        throw new System.ArgumentException(Module.Decode("Ref065", 5));
      if (match.Value != text)
        throw new System.ArgumentException(Module.Decode("Ref065", 5));
      // The alternate form is accepted only when these two named groups hold identical text.
      if (match.Groups[Module.Decode("Ref066", 5)].Value != match.Groups[Module.Decode("Ref067", 5)].Value)
        throw new System.ArgumentException(Module.Decode("Ref065", 5));
    }
    this.ParseMatch(match, document);
  }

  public ShortValue(BinaryAccessor accessor, int offset, SerializationContext context)
    : base(accessor, offset, context)
  {
  }

  public ShortValue(int sheet, int bound1, int bound2, int bound3, int bound4, byte flags1, byte flags2)
    : base(bound1, bound2, bound3, bound4, flags1, flags2)
  {
    this.sheetIndex = (ushort) sheet;
  }

  public ShortValue(int position1, int position2, int sheet, string text1, string text2, string text3, string text4, bool flag, Document2 document)
    : base(position1, position2, text1, text2, text3, text4, flag, document)
  {
    this.sheetIndex = (ushort) sheet;
  }

  public string Format(ExcelReferenceParser parser, int row, int column, bool flag)
  {
    return base.FormatText(parser, row, column, flag);
  }

  string FixupEntry.ToText(ExcelReferenceParser parser, int row, int column, bool flag)
  {
    return this.Format(parser, row, column, flag);
  }

  /// <summary>
  /// The code is 1 to 3 for this class's own kinds. GetOrientation turns that code into the
  /// ShortValueVariant kind with the same code.
  /// </summary>
  public override int ComputeCode()
  {
    return ShortValue.OrientationToCode(this.w());
  }

  public static int OrientationToCode(TokenKind3 kind)
  {
    switch (kind)
    {
      case TokenKind3.ShortValueReference:
        return 1;
      case TokenKind3.ShortValueValue:
        return 2;
      case TokenKind3.ShortValueArray:
        return 3;
      default:
        throw new System.ArgumentOutOfRangeException(Module.Decode("swv113", 8));
    }
  }

  /// <summary>
  /// A copy is always a ShortValueVariant built from this instance, never a plain ShortValue.
  /// </summary>
  public override GridSpan CreateCopy()
  {
    return (GridSpan) new ShortValueVariant(this);
  }

  public override TokenKind3 GetOrientation()
  {
    return ShortValueVariant.IntToKind(this.ComputeCode());
  }

  /// <summary>
  /// A null worksheet is looked up by the stored sheet index. The stored bounds are zero-based, so
  /// Top 0 becomes row 1.
  /// </summary>
  public CellRange Resolve(Document2 document, Worksheet worksheet)
  {
    if (document == null)
      throw new System.ArgumentNullException(Module.Decode("cga114", 17));
    if (worksheet == null)
      worksheet = document.a((int) this.sheetIndex, false);
    return worksheet.GetRangeByBounds(this.Top() + 1, this.Left() + 1, this.Bottom() + 1, this.Right() + 1);
  }

  /// <summary>
  /// The extra 2 bytes hold the sheet index.
  /// </summary>
  public override int GetSize(SerializationContext context)
  {
    return base.GetSize(context) + 2;
  }

  public static TokenKind3 IntToKind(int code)
  {
    switch (code)
    {
      case 1:
        return TokenKind3.ShortValueReference;
      case 2:
        return TokenKind3.ShortValueValue;
      case 3:
        return TokenKind3.ShortValueArray;
      default:
        throw new System.ArgumentException(Module.Decode("vyz115", 4));
    }
  }

  /// <summary>
  /// The sheet index is read before the base fields, matching where Serialize places it.
  /// </summary>
  public override void Read(BinaryAccessor accessor, ref int offset, SerializationContext context)
  {
    this.sheetIndex = accessor.ReadUInt16(offset);
    offset += 2;
    base.Read(accessor, ref offset, context);
  }

  /// <summary>
  /// A token on another sheet is cloned unchanged with changed set to false. Otherwise the base
  /// does the move, and the sheet index is switched to targetSheet only when the base reports a
  /// change.
  /// </summary>
  public override FormulaToken CloneWithValue(int index, int offset1, int offset2, int sourceSheet, System.Drawing.Rectangle sourceArea, int targetSheet, System.Drawing.Rectangle targetArea, out bool changed, Document2 document)
  {
    changed = false;
    if ((int) this.sheetIndex != sourceSheet)
      return (FormulaToken) this.Clone();
    ShortValue copy = (ShortValue) base.CloneWithValue(targetSheet, offset1, offset2, targetSheet, sourceArea, targetSheet, targetArea, out changed, document);
    if (changed)
      copy.sheetIndex = (ushort) targetSheet;
    return (FormulaToken) copy;
  }

  /// <summary>
  /// Enclosing single quotes are stripped, so 'My Sheet' becomes My Sheet. An ArgumentException
  /// from the name lookup becomes an InvalidStateException.
  /// </summary>
  protected void ParseValue(string name, Document2 document)
  {
    if (name[0] == '\'' && name[name.Length - 1] == '\'')
      name = name.Substring(1, name.Length - 2);
    try
    {
      this.sheetIndex = (ushort) document.d(name);
    }
    catch (System.ArgumentException)
    {
      throw new InvalidStateException();
    }
  }

  /// <summary>
  /// The bounds are assigned before the sheet name is resolved. Each pair of captured parts is
  /// passed in swapped order, second before first, with both positions at 0 and the flag false.
  /// </summary>
  protected void ParseMatch(System.Text.RegularExpressions.Match match, Document2 document)
  {
    string sheetName = match.Groups[Module.Decode("cga118", 13)].Value;
    string part1 = match.Groups[Module.Decode("cga119", 13)].Value;
    string part2 = match.Groups[Module.Decode("cga120", 13)].Value;
    string part3 = match.Groups[Module.Decode("cga121", 13)].Value;
    string part4 = match.Groups[Module.Decode("cga122", 13)].Value;
    this.AssignParsed(0, 0, part2, part1, part4, part3, false, document);
    this.ParseValue(sheetName, document);
  }

  public override byte[] Serialize(SerializationContext context)
  {
    // For a base result [b0, b1, b2, ..., bn], the copy moves b1 onward up by two places and drops
    // the last two bytes. The index is then written at bytes 1 and 2 in machine byte order, so the
    // array length does not change.
    byte[] bytes = base.Serialize(context);
    System.Buffer.BlockCopy((System.Array) bytes, 1, (System.Array) bytes, 3, bytes.Length - 3);
    System.BitConverter.GetBytes(this.sheetIndex).CopyTo((System.Array) bytes, 1);
    return bytes;
  }

  public override string FormatText(ExcelReferenceParser parser, int row, int column, bool flag)
  {
    // With a null parser the sheet part stays empty, but the surrounding delimiter strings are
    // still emitted.
    string empty = string.Empty;
    string reference = base.FormatText(parser, row, column, flag);
    if (parser != null)
      empty = parser.GetDocument().e((int) this.sheetIndex).Replace(Module.Decode("cga123", 3), Module.Decode("cga124", 3));
    return Module.Decode("cga123", 3) + empty + Module.Decode("cga123", 3) + reference;
  }

  public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool flag, System.Globalization.NumberFormatInfo numberFormat, bool alternate)
  {
    string sheetName;
    string reference = base.FormatTextCulture(parser, row, column, flag, numberFormat, alternate);
    // A null sheet name from the document gives no prefix at all. With no parser, the raw numeric
    // index is wrapped in the delimiter instead of a name.
    if (parser != null)
    {
      sheetName = parser.GetDocument().b((int) this.sheetIndex, false);
      if (sheetName == null)
        sheetName = string.Empty;
      else
        sheetName = Module.Decode("cga123", 13) + sheetName.Replace(Module.Decode("cga123", 13), Module.Decode("cga124", 13)) + Module.Decode("cga123", 13);
    }
    else
      sheetName = Module.Decode("cga123", 13) + (object) this.sheetIndex + Module.Decode("cga123", 13);
    return sheetName + reference;
  }

  /// <summary>
  /// Value and SetValue read and replace the stored sheet index, and Value(ushort) forwards to
  /// SetValue.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public ushort Value()
  {
    return this.sheetIndex;
  }

  public void Value(ushort value)
  {
    this.SetValue(value);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void SetValue(ushort value)
  {
    this.sheetIndex = value;
  }
}

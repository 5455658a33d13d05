/// <summary>
/// A ShortValue subtype with its own three token kinds. ShortValue.CreateCopy builds one from an
/// existing ShortValue by shifting that token's kind, and parsing from text sets the reference
/// kind. Overriding ComputeCode means the inherited GetOrientation maps codes back to this class's
/// own kinds. Its text methods ignore the row, column and bounds arguments and output only a sheet
/// name from ExtendedRef.a together with a fixed decoded string. Without a document they output
/// only that fixed string.
/// </summary>
internal class ShortValueVariant : ShortValue, IRowFormatter
{
  internal static CellDescriptor[] CreateDefaultOrientations()
  {
    return new CellDescriptor[3]{ new CellDescriptor(TokenKind3.ShortValueVariantValue), new CellDescriptor(TokenKind3.ShortValueVariantArray), new CellDescriptor(TokenKind3.ShortValueVariantReference) };
  }

  public ShortValueVariant()
  {
  }

  public ShortValueVariant(ShortValue source)
    : base(source)
  {
    // The numeric kind is raised by two, so a source kind of 59 becomes 61.
    this.b((TokenKind3) ((int) source.w() - 59 + 61));
  }

  public ShortValueVariant(string text, Document2 document)
    : base(text, document)
  {
    this.b(TokenKind3.ShortValueVariantReference);
  }

  public ShortValueVariant(BinaryAccessor accessor, int offset, SerializationContext context)
    : base(accessor, offset, context)
  {
  }

  public override int ComputeCode()
  {
    return ShortValueVariant.OrientationToCode(this.w());
  }

  public static int OrientationToCode(TokenKind3 kind)
  {
    switch (kind)
    {
      case TokenKind3.ShortValueVariantReference:
        return 1;
      case TokenKind3.ShortValueVariantValue:
        return 2;
      case TokenKind3.ShortValueVariantArray:
        return 3;
      default:
        throw new System.ArgumentOutOfRangeException(Module.Decode("swv132", 8));
    }
  }

  /// <summary>
  /// This method has the same signature but is not an override, so it hides ShortValue.Resolve.
  /// Calls made through a ShortValue-typed reference still run the base lookup.
  /// </summary>
  public CellRange Resolve(Document2 document, Worksheet worksheet)
  {
    return (CellRange) null;
  }

  public static TokenKind3 IntToKind(int code)
  {
    switch (code)
    {
      case 1:
        return TokenKind3.ShortValueVariantReference;
      case 2:
        return TokenKind3.ShortValueVariantValue;
      case 3:
        return TokenKind3.ShortValueVariantArray;
      default:
        throw new System.ArgumentOutOfRangeException(Module.Decode("wvu133", 13), (object) code, Module.Decode("wvu133", 13));
    }
  }

  public override string FormatText(ExcelReferenceParser parser, int row, int column, bool flag)
  {
    // A null parser gives a null document, and ExtendedRef.a is still called with it before the
    // null check.
    Document2 document = !(parser != null) ? (Document2) null : parser.GetDocument();
    string sheetName = ExtendedRef.a(document, (int) this.Value());
    if (document == null)
      return Module.Decode("qrs134", 6);
    return string.Format(Module.Decode("etu135", 6), (object) sheetName, (object) Module.Decode("qrs134", 6));
  }

  /// <summary>
  /// The same logic as FormatText, but the strings come from Module.Decode with 1 instead of 6 as
  /// the second argument.
  /// </summary>
  public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool flag, System.Globalization.NumberFormatInfo numberFormat, bool alternate)
  {
    Document2 document = !(parser != null) ? (Document2) null : parser.GetDocument();
    string sheetName = ExtendedRef.a(document, (int) this.Value());
    if (document == null)
      return Module.Decode("qrs134", 1);
    return string.Format(Module.Decode("etu135", 1), (object) sheetName, (object) Module.Decode("qrs134", 1));
  }
}

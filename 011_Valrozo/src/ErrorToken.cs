/*
 * Models error-valued references: a CellRef whose kind is one of three error kinds (b4, b5, b6).
 * Instances come from another CellRef, whose kind index is mapped through IntToKind, from text,
 * which always gives b4, or from binary data. Resolving yields no range and resizing leaves the
 * token untouched. Text output comes from fixed decoded strings rather than from any cell address.
 */
using System.Drawing;
using System;
using System.Data;
partial class ErrorToken : CellRef, IRowFormatter, IValueProvider
{
    internal const string RefErrorText = "#REF!";
    internal static CellDescriptor[] CreateKinds()
    {
        CellDescriptor[] kinds = new CellDescriptor[3];
        kinds[0] = new CellDescriptor(TokenKind3.b4);
        kinds[1] = new CellDescriptor(TokenKind3.b5);
        kinds[2] = new CellDescriptor(TokenKind3.b6);
        return kinds;
    }

    public ErrorToken() : base()
    {
    }

    /// <summary>
    /// Whatever index CellRef.KindToIndex returns for the source kind must be 1, 2 or 3; IntToKind
    /// maps it to the error kind at that position and throws for anything else.
    /// </summary>
    public ErrorToken(CellRef source) : base(source)
    {
        int index = CellRef.KindToIndex(source.w());
        this.b(IntToKind(index));
    }

    /// <summary>
    /// The format argument is ignored, and construction goes through the text-only constructor.
    /// </summary>
    public ErrorToken(string text, Document2 format) : this(text)
    {
    }

    /// <summary>A reference error written as its text (#REF!); the text holds no cell.</summary>
    public ErrorToken(string text) : base()
    {
        this.b(TokenKind3.b4);
    }

    public ErrorToken(BinaryAccessor data, int offset, SerializationContext context) : base(data, offset, context)
    {
    }

    /// <summary>
    /// An error reference names no cells, so callers receive null instead of a range.
    /// </summary>
    public CellRange Resolve(Document2 document, Worksheet sheet)
    {
        return null;
    }

    /// <summary>
    /// Maps 1, 2 and 3 to b4, b5 and b6, the same order CreateKinds uses. Any other index,
    /// including 0, throws ArgumentOutOfRangeException.
    /// </summary>
    public static TokenKind3 IntToKind(int index)
    {
        int key = 6;
        switch (index)
        {
            case 1:
                return TokenKind3.b4;
            case 2:
                return TokenKind3.b5;
            case 3:
                return TokenKind3.b6;
        }

        throw new ArgumentOutOfRangeException(Module.Decode("", key));
    }

    /// <summary>
    /// Resizing never moves an error reference: changed is reported as false and the same instance
    /// is returned.
    /// </summary>
    public override FormulaToken ResizeWithin(int value1, int value2, int value3, int value4, System.Drawing.Rectangle area, int value5, System.Drawing.Rectangle bounds, out bool changed, Document2 format)
    {
        changed = false;
        return this;
    }

    /// <summary>
    /// The base text is wrapped between two copies of the same decoded string.
    /// </summary>
    public override string ToString2()
    {
        int key = 8;
        return Module.Decode("", key) + base.ToString2() + Module.Decode("", key);
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool relative)
    {
        int key = 14;
        return Module.Decode("", key);
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool relative, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        int key = 1;
        return Module.Decode("", key);
    }

    /// <summary>
    /// Any name yields a fresh error token of kind b4, because the text constructor ignores its
    /// argument.
    /// </summary>
    object IValueProvider.GetValue(string name)
    {
        return new ErrorToken(name);
    }
}

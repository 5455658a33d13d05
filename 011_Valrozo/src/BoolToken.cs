/*
 * Represents a boolean constant in a formula token stream. It is registered under a single kind
 * (TokenKind3.ae), reads one flag byte after the base header, and writes it back into a two-byte
 * buffer. It renders as text through bool.ToString, ignoring the position, parser and culture
 * arguments.
 */
using System;
using System.Data;
using System.Collections.Generic;
class BoolToken : FormulaToken
{
    bool state;
    internal static CellDescriptor[] GetSupportedKinds()
    {
        CellDescriptor[] kinds = new CellDescriptor[1];
        kinds[0] = new CellDescriptor(TokenKind3.ae);
        return kinds;
    }

    public BoolToken() : base()
    {
    }

    public BoolToken(bool value) : base()
    {
        this.b(TokenKind3.ae);
        this.Value = value;
    }

    /// <summary>
    /// bool.Parse accepts only "True" or "False" in any letter case, with optional surrounding
    /// whitespace; any other text throws FormatException before the kind is set.
    /// </summary>
    public BoolToken(string text) : this(bool.Parse(text))
    {
    }

    public BoolToken(BinaryAccessor data, int offset, SerializationContext context) : base(data, offset, context)
    {
    }

    public override int GetSize(SerializationContext context)
    {
        return 2;
    }

    public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
    {
        // The base header byte has already been consumed, so this reads the next byte and advances
        // offset by one, matching the total of 2 from GetSize.
        state = data.HasValue(offset++);
    }

    public override byte[] Serialize(SerializationContext context)
    {
        byte[] bytes = base.Serialize(context);
        // BitConverter.GetBytes(bool) yields a single byte, 1 or 0, which is copied to index 1
        // right after the header byte from the base serializer.
        BitConverter.GetBytes(state).CopyTo(bytes, 1);
        return bytes;
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool relative)
    {
        return state.ToString();
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool relative, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        return state.ToString();
    }

    public bool Value
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }
}

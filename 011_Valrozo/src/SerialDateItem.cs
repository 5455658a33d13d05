/*
 * Represents a formula token carrying one unsigned 16-bit value, serialized as the kind byte
 * followed by the value's two bytes and printed as its decimal text.
 */
using System;

internal class SerialDateItem : FormulaToken
{
    public ushort Value;

    internal static CellDescriptor[] CreateEntries()
    {
        return new CellDescriptor[1]
        {
            new CellDescriptor(TokenKind3.SerialDate)
        };
    }

    public SerialDateItem()
    {
    }

    /// <summary>
    /// ushort.Parse throws on text that is not a whole number from 0 to 65535.
    /// </summary>
    public SerialDateItem(string strVal)
        : this(ushort.Parse(strVal))
    {
    }

    public SerialDateItem(ushort sheetIndex)
    {
        SetTokenKind(TokenKind3.SerialDate);
        SetValue(sheetIndex);
    }

    public SerialDateItem(BinaryAccessor data, int index, SerializationContext version)
        : base(data, index, version)
    {
    }

    public override int GetSize(SerializationContext version)
    {
        return 3;
    }

    /// <summary>
    /// Reads only the two value bytes and advances index by two.
    /// </summary>
    public override void Read(BinaryAccessor data, ref int index, SerializationContext version)
    {
        Value = data.ReadUInt16(index);
        index += 2;
    }

    public override byte[] Serialize(SerializationContext version)
    {
        byte[] array = base.Serialize(version);
        // The value goes into bytes 1–2, after the kind byte.
        System.BitConverter.GetBytes(Value).CopyTo(array, 1);
        return array;
    }

    public override string FormatText(ExcelReferenceParser parser, int index, int column, bool useFullPath)
    {
        return Value.ToString();
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int index, int column, bool useFullPath, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        return Value.ToString();
    }

    public ushort GetValue()
    {
        return Value;
    }

    public void SetValue(ushort value)
    {
        Value = value;
    }
}

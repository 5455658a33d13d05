/*
 * Holds a two-dimensional array constant of doubles, strings, booleans and byte codes as a formula
 * token. The grid is built in one of two ways: by parsing formula text, where rows and items are
 * split with the parser's separators and every row must have the same item count, or by reading a
 * binary layout of a column byte, a row word and then one tagged cell after another. Serialize and
 * ComputeSize write and measure that same layout, and FormatText turns the grid back into text.
 * lastColumn and lastRow hold the highest indexes, not counts, so every read, loop and size adds
 * one to them.
 */
using System;
using System.Globalization;
using System.Text;

internal class ArrayLiteral : FormulaToken, IValueReader, System.ICloneable
{
    /// <summary>
    /// Tag byte written before a boolean cell; like the double and byte tags, it is followed by a
    /// fixed 8-byte slot.
    /// </summary>
    internal const byte BoolTag = 4;

    internal const byte DoubleTag = 1;

    internal const byte ByteTag = 16;

    /// <summary>
    /// Item separator FormatText falls back to when no parser is given; set by the static
    /// constructor.
    /// </summary>
    public static readonly string ItemSeparator;

    /// <summary>
    /// Cell grid indexed [row, column]; Serialize and ComputeSize accept only a double, string,
    /// bool or byte in each cell.
    /// </summary>
    private object[,] values;

    /// <summary>
    /// Highest column index, so the grid has lastColumn + 1 columns; written as the first byte of
    /// the binary header.
    /// </summary>
    private byte lastColumn;

    /// <summary>
    /// Highest row index, written as the 2-byte word after lastColumn.
    /// </summary>
    private ushort lastRow;

    /// <summary>
    /// Row separator FormatText falls back to when no parser is given.
    /// </summary>
    public static readonly string RowSeparator;

    /// <summary>
    /// Tag byte for a string cell, followed by a 2-byte character count, a 1-byte flag and the
    /// UTF-16 text.
    /// </summary>
    internal const byte StringTag = 2;


    /// <summary>
    /// Returns descriptors for the three token kinds, aa, ac and ab, that this class can take.
    /// </summary>
    internal static CellDescriptor[] GetSupportedTypes()
    {
        return new CellDescriptor[]
        {
             new CellDescriptor(TokenKind3.aa),
             new CellDescriptor(TokenKind3.ac),
             new CellDescriptor(TokenKind3.ab)
        };
    }


    /// <summary>Initializes a new instance of the <see cref="ArrayLiteral" /> class.</summary>
    public ArrayLiteral()
    {
    }


    /// <summary>
    /// Parses array formula text. It drops the first and last character, splits the rest into rows
    /// with parser.ab(), then splits each row into items with the list separator. For example, a
    /// body holding two rows of three items yields lastRow 1 and lastColumn 2. Rows of unequal
    /// length throw before any value is parsed, and the token kind is then set through code 2.
    /// </summary>
    public ArrayLiteral(string formula, ExcelReferenceParser parser) : this()
    {
        string text = formula.Substring(1, formula.Length - 2);
        System.Collections.ArrayList arrayList = parser.a(text, parser.ab());
        System.Collections.ArrayList[] array = new System.Collections.ArrayList[arrayList.Count];
        for (int i = 0; i < arrayList.Count; i++)
        {
            string row = (string)arrayList[i];
            array[i] = parser.a(row, parser.GetListSeparator());
            if (i > 0 && array[i].Count != array[i - 1].Count)
            {
                throw new System.ArgumentException(Module.Decode("", 9));
            }
        }
        this.BuildValues(array, parser);
        this.SetTokenKind(2);
    }


    public ArrayLiteral(BinaryAccessor accessor, int offset, SerializationContext context) : base(accessor, offset, context)
    {
    }


    public object Clone()
    {
        object obj = ((FormulaToken)this).Clone();
        object[,] array = this.values;
        if (array != null)
        {
            int upperBound = array.GetLength(0);
            int upperBound2 = array.GetLength(1);
            for (int i = 0; i < upperBound; i++)
            {
                for (int j = 0; j < upperBound2; j++)
                {
                    this.values[i, j] = array[i, j];
                }
            }
        }
        return obj;
    }


    /// <summary>
    /// Sizes the grid from the row count and the first row's item count, then converts each item
    /// with ParseValue. A row of a different length clears values before throwing, so no
    /// half-filled grid is left behind.
    /// </summary>
    private void BuildValues(System.Collections.ArrayList[] rows, ExcelReferenceParser parser)
    {
        int num = rows.Length;
        int num2 = rows[0].Count;
        this.lastColumn = (byte)(num2 - 1);
        this.lastRow = (ushort)(num - 1);
        this.values = new object[num, num2];
        for (int i = 0; i < num; i++)
        {
            if (rows[i].Count != num2)
            {
                this.values = null;
                throw new System.ArgumentException(Module.Decode("", 17));
            }
            for (int j = 0; j < num2; j++)
            {
                this.values[i, j] = this.ParseValue((string)rows[i][j], parser);
            }
        }
    }


    /// <summary>
    /// Reads rows × columns tagged cells starting at offset and returns the offset just past the
    /// last one. Each cell is a tag byte followed by its payload: an 8-byte double for tag 1, a
    /// length-prefixed string for tag 2, and an 8-byte slot for tags 4 and 16. An unknown tag
    /// throws, since the bytes after it can no longer be aligned.
    /// </summary>
    private int ReadValues(BinaryAccessor accessor, int offset, int columns, int rows)
    {
        this.values = new object[rows, columns];
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                byte tag = accessor.ReadByte(offset++);
                switch (tag)
                {
                    case 1:
                        this.values[i, j] = accessor.ReadDouble(offset);
                        offset += 8;
                        break;
                    case 2:
                        {
                            int length;
                            // length reports how many bytes the prefixed string took, so the next
                            // tag is found right after it.
                            string text = accessor.ReadPrefixedString(offset, out length);
                            this.values[i, j] = text;
                            offset += length;
                            break;
                        }
                    case 4:
                        this.values[i, j] = accessor.HasValue(offset);
                        offset += 8;
                        break;
                    case 16:
                        this.values[i, j] = accessor.ReadByte(offset);
                        offset += 8;
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException(Module.Decode("", 14) + tag);
                }
            }
        }
        return offset;
    }


    /// <summary>
    /// Byte-array counterpart of ReadValues with the same cell layout. Before each fixed 8-byte
    /// payload it checks that offset + 8 lies within data, so a truncated array throws
    /// ArgumentOutOfRangeException. For example, with data.Length 10 and a double tag at index 0,
    /// offset becomes 1, and 1 + 8 = 9 ≤ 10 passes.
    /// </summary>
    private int ReadValuesFromBytes(byte[] data, int offset, int columns, int rows)
    {
        this.values = new object[rows, columns];
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                byte tag = data[offset++];
                switch (tag)
                {
                    case 1:
                        if (offset + 8 > data.Length)
                        {
                            throw new System.ArgumentOutOfRangeException(Module.Decode("", 7));
                        }
                        this.values[i, j] = BitConverter.ToDouble(data, offset);
                        offset += 8;
                        break;
                    case 2:
                        {
                            int length;
                            string text = FormulaToken.a(data, offset, out length);
                            this.values[i, j] = text;
                            offset += length;
                            break;
                        }
                    case 4:
                        if (offset + 8 > data.Length)
                        {
                            throw new System.ArgumentOutOfRangeException(Module.Decode("", 7));
                        }
                        // BitConverter.ToBoolean reads only the first byte of the slot; the other
                        // seven are skipped by the offset step.
                        this.values[i, j] = BitConverter.ToBoolean(data, offset);
                        offset += 8;
                        break;
                    case 16:
                        if (offset + 8 > data.Length)
                        {
                            throw new System.ArgumentOutOfRangeException(Module.Decode("", 7));
                        }
                        this.values[i, j] = data[offset];
                        offset += 8;
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException(Module.Decode("", 7) + tag);
                }
            }
        }
        return offset;
    }


    /// <summary>
    /// Packs a boolean into the 8-byte cell slot: the first byte is 1 for true, and the rest stay
    /// zero.
    /// </summary>
    private byte[] ToBytes(bool value)
    {
        byte[] array = new byte[8];
        if (value)
        {
            array[0] = 1;
        }
        return array;
    }


    private byte[] ToBytes(double value)
    {
        return BitConverter.GetBytes(value);
    }


    /// <summary>
    /// Packs a byte code into the 8-byte cell slot, with the value in the first byte.
    /// </summary>
    private byte[] ToBytes(byte value)
    {
        byte[] array = new byte[8];
        array[0] = value;
        return array;
    }


    /// <summary>
    /// Writes the binary layout that Deserialize reads: lastColumn as one byte, lastRow as two
    /// bytes, then each cell row by row as a tag byte and its payload. Any cell that is not a
    /// double, string, bool or byte, including a null left by ParseValue, throws
    /// ArrayTypeMismatchException.
    /// </summary>
    public ByteWriter Serialize()
    {
        ByteWriter writer = new ByteWriter(false);
        writer.a(this.lastColumn);
        writer.a(BitConverter.GetBytes(this.lastRow));
        object[,] array = this.values;
        int upperBound = array.GetUpperBound(0);
        int upperBound2 = array.GetUpperBound(1);
        for (int i = array.GetLowerBound(0); i <= upperBound; i++)
        {
            for (int j = array.GetLowerBound(1); j <= upperBound2; j++)
            {
                object obj = array[i, j];
                if (obj is double)
                {
                    writer.a((byte)1);
                    writer.a(this.ToBytes((double)obj));
                }
                else if (obj is string)
                {
                    writer.a((byte)2);
                    writer.a(this.ToBytes((string)obj));
                }
                else if (obj is bool)
                {
                    writer.a((byte)4);
                    writer.a(this.ToBytes((bool)obj));
                }
                else if (obj is byte)
                {
                    writer.a((byte)16);
                    writer.a(this.ToBytes((byte)obj));
                }
                else
                {
                    throw new System.ArrayTypeMismatchException(Module.Decode("", 13));
                }
            }
        }
        return writer;
    }


    public override int GetSize(SerializationContext context)
    {
        return 8;
    }


    /// <summary>
    /// Encodes a string cell as a 2-byte character count, a flag byte set to 1, then the UTF-16
    /// bytes. For example, a two-character string gives count 2, flag 1 and four text bytes, 7
    /// bytes in all.
    /// </summary>
    private byte[] ToBytes(string value)
    {
        byte[] bytes = Encoding.Unicode.GetBytes(value);
        byte[] array = new byte[bytes.Length + 3];
        bytes.CopyTo(array, 3);
        BitConverter.GetBytes((ushort)value.Length).CopyTo(array, 0);
        array[2] = 1;
        return array;
    }


    /// <summary>
    /// Maps a numeric code to a token kind: 1 to aa, 2 to ab and 3 to ac; any other code throws.
    /// SetTokenKind applies the same mapping to the base token.
    /// </summary>
    public static TokenKind3 GetTypeFromCode(int code)
    {
        switch (code)
        {
            case 1:
                return TokenKind3.aa;
            case 2:
                return TokenKind3.ab;
            case 3:
                return TokenKind3.ac;
            default:
                throw new System.ArgumentOutOfRangeException(Module.Decode("", 8));
        }
    }


    public override void Read(BinaryAccessor accessor, ref int offset, SerializationContext context)
    {
        offset += this.GetSize(context) - 1;
    }


    /// <summary>
    /// Converts one item of array text to a cell value. It tries, in order, a number using the
    /// parser's format settings, a boolean compared case-insensitively through lowercasing, and a
    /// double-quoted string with its quotes removed. Anything else is parsed as a formula and
    /// accepted only if it yields exactly one SmallIntToken, whose Value is returned; otherwise the
    /// result is null. Because numbers are tried first, an item such as 1 always becomes a double.
    /// </summary>
    private object ParseValue(string text, ExcelReferenceParser parser)
    {
        // An empty item, such as one between two adjacent separators, is rejected.
        if (text.Length == 0)
        {
            throw new System.ArgumentException(Module.Decode("", 9));
        }
        double num;
        if (double.TryParse(text, NumberStyles.Any, parser.ae(), out num))
        {
            return num;
        }
        bool flag;
        if (bool.TryParse(text.ToLower(), out flag))
        {
            return flag;
        }
        if (text[0] == '"' && text[text.Length - 1] == '"')
        {
            return text.Substring(1, text.Length - 2);
        }
        FormulaToken[] array = parser.d(text);
        if (array == null || array.Length != 1)
        {
            return null;
        }
        SmallIntToken token = array[0] as SmallIntToken;
        if (token == null)
        {
            return null;
        }
        return token.Value;
    }


    /// <summary>
    /// Reads the header at offset and offset + 1, then the cells from offset + 3. Adding one turns
    /// the stored indexes into counts, so lastColumn 2 and lastRow 1 read 3 columns and 2 rows.
    /// Returns the offset just past the last cell.
    /// </summary>
    public int Deserialize(BinaryAccessor accessor, int offset)
    {
        this.lastColumn = accessor.ReadByte(offset);
        this.lastRow = (ushort)accessor.ReadInt16(offset + 1);
        return this.ReadValues(accessor, offset + 3, (int)(this.lastColumn + 1), (int)(this.lastRow + 1));
    }


    private void SetTokenKind(int code)
    {
        switch (code)
        {
            case 1:
                base.b(TokenKind3.aa);
                return;
            case 2:
                base.b(TokenKind3.ab);
                return;
            case 3:
                base.b(TokenKind3.ac);
                return;
            default:
                throw new System.ArgumentOutOfRangeException(Module.Decode("", 1));
        }
    }


    /// <summary>
    /// Uses the base token bytes but forces the second byte to zero.
    /// </summary>
    public override byte[] Serialize(SerializationContext context)
    {
        byte[] array = base.Serialize(context);
        array[1] = 0;
        return array;
    }


    /// <summary>
    /// Renders the grid as text between two copies of the same delimiter, using the parser's
    /// separators when a parser is given. Strings are wrapped back in double quotes, and other
    /// values use their default string form. Each row writes its first lastColumn items followed by
    /// the item separator, then the last item without one. For example, a row of 1, "a" and true
    /// becomes 1, separator, "a", separator, True.
    /// </summary>
    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool relative)
    {
        string text = string.Empty + Module.Decode("", 16);
        string text2 = ArrayLiteral.ItemSeparator;
        string text3 = ArrayLiteral.RowSeparator;
        if (parser != null)
        {
            text2 = parser.GetListSeparator();
            text3 = parser.ab();
        }
        for (int i = 0; i <= this.lastRow; i++)
        {
            for (int j = 0; j < (int)this.lastColumn; j++)
            {
                text = text + ((this.values[i, j] is string) ? '"'.ToString() + this.values[i, j].ToString() + '"' : this.values[i, j]) + text2;
            }
            text = text + ((this.values[i, (int)this.lastColumn] is string) ? '"'.ToString() + this.values[i, (int)this.lastColumn].ToString() + '"' : this.values[i, (int)this.lastColumn]);
            // The row separator goes only between rows, never after the last one.
            if (i != (int)this.lastRow)
            {
                text += text3;
            }
        }
        return text + Module.Decode("", 16);
    }


    /// <summary>
    /// Builds the text the same way as FormatText, but the surrounding delimiter comes from code 8
    /// rather than 16.
    /// </summary>
    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool relative, System.Globalization.NumberFormatInfo numberFormat, bool localized)
    {
        string text = string.Empty + Module.Decode("", 8);
        string text2 = ArrayLiteral.ItemSeparator;
        string text3 = ArrayLiteral.RowSeparator;
        if (parser != null)
        {
            text2 = parser.GetListSeparator();
            text3 = parser.ab();
        }
        for (int i = 0; i <= this.lastRow; i++)
        {
            for (int j = 0; j < (int)this.lastColumn; j++)
            {
                text = text + ((this.values[i, j] is string) ? '"'.ToString() + this.values[i, j].ToString() + '"' : this.values[i, j]) + text2;
            }
            text = text + ((this.values[i, (int)this.lastColumn] is string) ? '"'.ToString() + this.values[i, (int)this.lastColumn].ToString() + '"' : this.values[i, (int)this.lastColumn]);
            if (i != (int)this.lastRow)
            {
                text += text3;
            }
        }
        return text + Module.Decode("", 8);
    }


    /// <summary>
    /// Counts the bytes Serialize writes: 3 for the header, then per cell 9 for a double, bool or
    /// byte (tag plus slot), or 4 plus the UTF-16 byte count for a string. For example, a 1×2 grid
    /// of 1.0 and a two-character string gives 3 + 9 + (4 + 4) = 20. A null grid gives 0.
    /// </summary>
    public int ComputeSize()
    {
        int num = 0;
        object[,] array = this.values;
        if (array != null)
        {
            num += 3;
            int upperBound = array.GetUpperBound(0);
            int upperBound2 = array.GetUpperBound(1);
            for (int i = array.GetLowerBound(0); i <= upperBound; i++)
            {
                for (int j = array.GetLowerBound(1); j <= upperBound2; j++)
                {
                    object obj = array[i, j];
                    if (obj is string)
                    {
                        num += System.Text.Encoding.Unicode.GetByteCount((string)obj) + 4;
                    }
                    else
                    {
                        if (obj is double)
                        {
                            num += 9;
                        }
                        else
                        {
                            // Bool and byte cells share the 9-byte size with doubles; any other
                            // type throws.
                            if (!(obj is bool))
                            {
                                if (!(obj is byte))
                                {
                                    throw new System.ArrayTypeMismatchException(Module.Decode("", 19));
                                }
                            }
                            num += 9;
                        }
                    }
                }
            }
        }
        return num;
    }


    /// <summary>
    /// Explicit interface member that returns the serialized byte size from ComputeSize.
    /// </summary>
    int IValueReader.GetSupportedTypes()
    {
        return this.ComputeSize();
    }


    /// <summary>
    /// Sets the fallback separators that FormatText and FormatTextCulture use when called without a
    /// parser.
    /// </summary>
    static ArrayLiteral()
    {
        ArrayLiteral.ItemSeparator = Module.Decode("", 14);
        ArrayLiteral.RowSeparator = Module.Decode("", 14);
    }
}

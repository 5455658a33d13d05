/*
 * Holds a one-byte code that stands for one of the named values in TokenRegistry2. On construction
 * from text, the name is turned into a code through codeByName. On formatting, the code is turned
 * back into a name through nameByCode, and a code missing from that table formats as a fixed
 * decoded string. The binary form is the base header byte followed by the code byte.
 */
using System.Data;
class SmallIntToken : FormulaToken, IValueProvider
{
    byte code;
    internal static CellDescriptor[] GetSupportedKinds()
    {
        CellDescriptor[] kinds = new CellDescriptor[1];
        kinds[0] = new CellDescriptor(TokenKind3.am);
        return kinds;
    }

    object IValueProvider.GetValue(string name)
    {
        return new SmallIntToken(name);
    }

    public SmallIntToken() : base()
    {
    }

    public SmallIntToken(int value) : base()
    {
        this.b(TokenKind3.am);
        // The cast keeps only the low 8 bits, so 256 would be stored as 0.
        code = (byte)value;
    }

    /// <summary>
    /// The name must be a key in codeByName; otherwise the Hashtable returns null and unboxing it
    /// to int throws NullReferenceException.
    /// </summary>
    public SmallIntToken(string name) : this((int)TokenRegistry2.Instance.codeByName[name])
    {
    }

    public SmallIntToken(BinaryAccessor data, int offset, SerializationContext context) : base(data, offset, context)
    {
    }

    public override int GetSize(SerializationContext context)
    {
        return 2;
    }

    /// <summary>
    /// Reads the single code byte after the header and advances offset, giving the two bytes
    /// reported by GetSize.
    /// </summary>
    public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
    {
        code = data.ReadByte(offset++);
    }

    public override byte[] Serialize(SerializationContext context)
    {
        byte[] bytes = base.Serialize(context);
        // Index 1 follows the header byte written by the base serializer.
        bytes[1] = code;
        return bytes;
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool relative)
    {
        int key = 3;
        // nameByCode is keyed by boxed int codes, so the byte is widened to int before lookup; a
        // boxed byte key would not match.
        string text = (string)TokenRegistry2.Instance.nameByCode[(int)code];
        if (text == null)
        {
            return Module.Decode("", key);
        }

        return text;
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool relative, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        int key = 13;
        string text = (string)TokenRegistry2.Instance.nameByCode[(int)code];
        if (text == null)
        {
            return Module.Decode("", key);
        }

        return text;
    }

    public byte Value
    {
        get
        {
            return code;
        }
        set
        {
            code = value;
        }
    }
}

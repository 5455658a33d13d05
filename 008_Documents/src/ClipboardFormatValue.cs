/*
 * Represents the "cf" element, which carries Base64 text plus two unprefixed attributes, "format"
 * and "size". CreateByKeyName picks each attribute's value type, fieldNames gives each attribute
 * its slot index, and the Format and Size properties read and write those slots, so the three
 * orders go together.
 */
using System.Drawing;
using Valrozo.Documents.Spreadsheets.Office.O12;
using Valrozo.Documents.Spreadsheets.Office.Powerpoint.O12;
using Valrozo.Documents.Spreadsheets.Office.Vml;
using Valrozo.Documents.Spreadsheets.Office.Vml.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.JWord;
using Valrozo.Documents.Spreadsheets.Office.Word.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.Wx;
using Valrozo.Documents.Spreadsheets.Office.Word.X2006;
using Valrozo.Features.Documents;

internal class ClipboardFormatValue : TextElement
{
    public ClipboardFormatValue()
    {
    }

    public ClipboardFormatValue(string text) : base(text)
    {
    }

    /// <summary>
    /// Only namespace id 0 is matched here, so "format" or "size" under any other namespace falls
    /// through to the base class.
    /// </summary>
    internal override ChildElement CreateByKeyName(byte namespaceId, string localName)
    {
        if (namespaceId == 0 && "format" == localName)
        {
            return new IntConverter();
        }

        if (namespaceId == 0 && "size" == localName)
        {
            return new UIntValue();
        }

        return base.CreateByKeyName(namespaceId, localName);
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<ClipboardFormatValue>(deep);
    }

    internal override ChildElement CreateValue(string text)
    {
        Base64Value value = new Base64Value();
        value.SetXmlText(text);
        return value;
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override byte[] FieldTypes
    {
        get { return fieldTypes; }
    }

    internal override string[] FieldNames
    {
        get { return fieldNames; }
    }

    internal override int TypeId
    {
        get { return 10997; }
    }

    /// <summary>
    /// Slot 0 lines up with "format" at index 0 of fieldNames; a null slot casts to null.
    /// </summary>
    public IntConverter Format
    {
        get { return (IntConverter)this.AttributeSlots()[0]; }
        set { this.AttributeSlots()[0] = value; }
    }

    public override string TypeName
    {
        get { return "cf"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }

    /// <summary>
    /// Slot 1 lines up with "size" at index 1 of fieldNames.
    /// </summary>
    public UIntValue Size
    {
        get { return (UIntValue)this.AttributeSlots()[1]; }
        set { this.AttributeSlots()[1] = value; }
    }

    /// <summary>
    /// Holds two entries, both zero, one per field name; zero is the namespace id CreateByKeyName
    /// accepts.
    /// </summary>
    private static byte[] fieldTypes = new byte[2];

    private static string[] fieldNames = new string[] { "format", "size" };
}

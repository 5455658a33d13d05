/*
 * Represents the "int" element that VariantValue creates for that name under namespace id 5. It
 * shares IntConverter as its value type with I4Value and differs from it here only in TypeId and
 * TypeName.
 */
using Valrozo.Documents.Spreadsheets.Office.O12;
using Valrozo.Documents.Spreadsheets.Office.Powerpoint.O12;
using Valrozo.Documents.Spreadsheets.Office.Vml;
using Valrozo.Documents.Spreadsheets.Office.Vml.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.JWord;
using Valrozo.Documents.Spreadsheets.Office.Word.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.Wx;
using Valrozo.Documents.Spreadsheets.Office.Word.X2006;
using Valrozo.Features.Documents;

internal class IntValue : TextElement
{
    public IntValue()
    {
    }

    public IntValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<IntValue>(deep);
    }

    /// <summary>
    /// Each call makes a new IntConverter from the text via SetXmlText.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        IntConverter value = new IntConverter();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// The two low bits of options decide access: 1 passes, while 4 fails since 3 &amp; 4 = 0.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10974; }
    }

    public override string TypeName
    {
        get { return "int"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

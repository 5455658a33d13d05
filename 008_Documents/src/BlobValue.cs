/*
 * Represents the "blob" element that VariantValue creates for that name under namespace id 5.
 * Unlike the string-backed types, its text goes into a Base64Value.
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

internal class BlobValue : TextElement
{
    public BlobValue()
    {
    }

    public BlobValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<BlobValue>(deep);
    }

    /// <summary>
    /// Each call makes a new Base64Value and passes the text to SetXmlText unchanged.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        Base64Value value = new Base64Value();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// The two low bits of options decide access: options 1 gives 3 &amp; 1 = 1, so true; options 8
    /// gives 0, so false.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10966; }
    }

    public override string TypeName
    {
        get { return "blob"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

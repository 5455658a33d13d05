/*
 * Represents the "clsid" element that VariantValue creates for that name under namespace id 5. Its
 * text is held in a StringValue built by CreateValue.
 */
using Valrozo.Documents.Spreadsheets.Office.O12;
using Valrozo.Documents.Spreadsheets.Office.Powerpoint.O12;
using Valrozo.Documents.Spreadsheets.Office.Visio.JV;
using Valrozo.Documents.Spreadsheets.Office.Vml;
using Valrozo.Documents.Spreadsheets.Office.Vml.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.JWord;
using Valrozo.Documents.Spreadsheets.Office.Word.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.Wx;
using Valrozo.Documents.Spreadsheets.Office.Word.WX;
using Valrozo.Features.Documents;

internal class ClsIdValue : TextElement
{
    public ClsIdValue()
    {
    }

    public ClsIdValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<ClsIdValue>(deep);
    }

    /// <summary>
    /// Each call makes a new StringValue and passes the text to SetXmlText unchanged.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        StringValue value = new StringValue();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Uses the same test as the other value elements: 3 &amp; options is nonzero for options 1, 2
    /// or 3, and zero for 4.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10996; }
    }

    public override string TypeName
    {
        get { return "clsid"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

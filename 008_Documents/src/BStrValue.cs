/*
 * Represents the "bstr" element that VariantValue creates for that name under namespace id 5. Its
 * text is held in a StringValue that CreateValue builds.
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

internal class BStrValue : TextElement
{
    public BStrValue()
    {
    }

    public BStrValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<BStrValue>(deep);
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
    /// Either low bit of options grants access: options 2 gives 3 &amp; 2 = 2, so true; options 4
    /// gives 0, so false.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10985; }
    }

    public override string TypeName
    {
        get { return "bstr"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

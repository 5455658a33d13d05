/*
 * Represents the "decimal" element that VariantValue creates for that name under namespace id 5.
 * CreateValue stores its text in a DecimalConverter rather than a StringValue.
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

internal class DecimalValue : TextElement
{
    public DecimalValue()
    {
    }

    public DecimalValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<DecimalValue>(deep);
    }

    /// <summary>
    /// A new DecimalConverter gets the text through SetXmlText each time this runs.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        DecimalConverter value = new DecimalConverter();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Access is tested on the two low bits: options 1 gives 3 &amp; 1 = 1, so true; options 16
    /// gives 0, so false.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10982; }
    }

    public override string TypeName
    {
        get { return "decimal"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

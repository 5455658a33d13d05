/*
 * Represents the "r4" element that VariantValue creates for that name under namespace id 5. Its
 * text is stored in a FloatConverter built by CreateValue.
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

internal class R4Value : TextElement
{
    public R4Value()
    {
    }

    public R4Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<R4Value>(deep);
    }

    /// <summary>
    /// Each call makes a new FloatConverter and passes the text to SetXmlText unchanged.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        FloatConverter value = new FloatConverter();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Options 1 or 2 pass; options 4 gives 3 &amp; 4 = 0 and fails.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10980; }
    }

    public override string TypeName
    {
        get { return "r4"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

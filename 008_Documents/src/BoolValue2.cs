/*
 * Represents the "bool" element. VariantValue builds this class, not BoolValue, for that name
 * under namespace id 5, and BoolValue is instead the child type CreateValue uses for the text.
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

internal class BoolValue2 : TextElement
{
    public BoolValue2()
    {
    }

    public BoolValue2(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<BoolValue2>(deep);
    }

    /// <summary>
    /// The text goes unchanged to SetXmlText of a fresh BoolValue.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        BoolValue value = new BoolValue();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Access needs the 1 or 2 bit of options: 3 gives true; 12 gives 3 &amp; 12 = 0, so false.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10988; }
    }

    public override string TypeName
    {
        get { return "bool"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

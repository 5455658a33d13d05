/*
 * Represents the "i1" element that VariantValue creates for that name under namespace id 5. Its
 * text is stored in an SByteConverter built by CreateValue.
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

internal class I1Value : TextElement
{
    public I1Value()
    {
    }

    public I1Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<I1Value>(deep);
    }

    /// <summary>
    /// Each call makes a new SByteConverter and passes the text to SetXmlText unchanged.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        SByteConverter value = new SByteConverter();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// True when options has the 1 or 2 bit set: 1 passes, while 4 gives 3 &amp; 4 = 0 and fails.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10970; }
    }

    public override string TypeName
    {
        get { return "i1"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

/*
 * Represents the "i8" element that VariantValue creates for that name under namespace id 5. Its
 * text is stored in a LongConverter2 built by CreateValue.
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

internal class I8Value : TextElement
{
    public I8Value()
    {
    }

    public I8Value(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<I8Value>(deep);
    }

    /// <summary>
    /// Each call makes a new LongConverter2 and passes the text to SetXmlText unchanged.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        LongConverter2 value = new LongConverter2();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Options 2 gives 3 &amp; 2 = 2 and passes; options 4 gives 0 and fails.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10973; }
    }

    public override string TypeName
    {
        get { return "i8"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

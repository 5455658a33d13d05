/*
 * Represents the "date" element that VariantValue creates for that name under namespace id 5. Its
 * text goes into a DateTimeValue, the same child type FileTimeValue uses.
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

internal class DateValue : TextElement
{
    public DateValue()
    {
    }

    public DateValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<DateValue>(deep);
    }

    /// <summary>
    /// Each call makes a new DateTimeValue and passes the text to SetXmlText unchanged.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        DateTimeValue value = new DateTimeValue();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// True for options with the 1 or 2 bit set, such as 3; false for 4, since 3 &amp; 4 = 0.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10986; }
    }

    public override string TypeName
    {
        get { return "date"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

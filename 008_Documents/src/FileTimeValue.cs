/*
 * Represents the "filetime" element that VariantValue creates for that name under namespace id 5.
 * Like DateValue it stores its text in a DateTimeValue, and the two differ here only in TypeId and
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

internal class FileTimeValue : TextElement
{
    public FileTimeValue()
    {
    }

    public FileTimeValue(string text) : base(text)
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<FileTimeValue>(deep);
    }

    /// <summary>
    /// Each call builds a new DateTimeValue from the text via SetXmlText.
    /// </summary>
    internal override ChildElement CreateValue(string text)
    {
        DateTimeValue value = new DateTimeValue();
        value.SetXmlText(text);
        return value;
    }

    /// <summary>
    /// Options 2 passes (3 &amp; 2 = 2); options 4 does not (3 &amp; 4 = 0).
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10987; }
    }

    public override string TypeName
    {
        get { return "filetime"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

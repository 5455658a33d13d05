/*
 * Turns an entry into text through an ExcelReferenceParser, given a row, a column and an absolute
 * flag.
 */
namespace Valrozo.Documents.Xls
{
    internal interface FixupEntry : IWidthSetting
    {
        string ToText(ExcelReferenceParser parser, int row, int column, bool absolute);
    }
}

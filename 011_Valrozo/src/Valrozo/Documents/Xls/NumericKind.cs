/*
 * Three number kinds: Integer 0, Decimal 1 and Scientific 2.
 */
namespace Valrozo.Documents.Xls
{
    internal enum NumericKind
    {
        Integer,
        Decimal,
        Scientific
    }
}

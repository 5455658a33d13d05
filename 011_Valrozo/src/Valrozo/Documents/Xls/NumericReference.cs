/*
 * Declares one argument-free int reader, GetValue.
 */
namespace Valrozo.Documents.Xls
{
    internal interface NumericReference
    {
        int GetValue();
    }
}

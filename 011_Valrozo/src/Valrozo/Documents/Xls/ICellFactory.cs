/*
 * Maps an int to a FormulaToken through IntToKind.
 */
namespace Valrozo.Documents.Xls
{
    internal interface ICellFactory
    {
        FormulaToken IntToKind(int value);
    }
}

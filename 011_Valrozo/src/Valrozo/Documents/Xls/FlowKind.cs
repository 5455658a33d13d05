/*
 * None 0, Horizontal 1 and Vertical 2, so default(FlowKind) is None.
 */
namespace Valrozo.Documents.Xls
{
    internal enum FlowKind
    {
        None,
        Horizontal,
        Vertical
    }
}

/*
 * Delegate that answers true or false for a SheetItem within a MatchContext.
 */
namespace Valrozo.Documents.Xls
{
    internal delegate bool ItemPredicate(SheetItem item, MatchContext context);
}

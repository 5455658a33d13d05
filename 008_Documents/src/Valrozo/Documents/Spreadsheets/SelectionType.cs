/*
 * Lists selection modes; members are declared in reverse, but Single is still zero.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SelectionType {
        Extended = 2,
        Multiple = 1,
        Single = 0,
    }
}

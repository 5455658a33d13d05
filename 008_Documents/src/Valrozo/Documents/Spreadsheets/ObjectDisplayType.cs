/*
 * Lists object display modes; All is zero, so it is the default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum ObjectDisplayType {
        All = 0,
        Placeholders = 1,
        None = 2,
    }
}

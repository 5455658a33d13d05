/*
 * Lists scopes; Selection is zero and so is the enum's default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum ScopeType {
        Selection = 0,
        Data = 1,
        Field = 2,
    }
}

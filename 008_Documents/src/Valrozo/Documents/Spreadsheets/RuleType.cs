/*
 * Lists rule kinds; None is zero, so it is the enum's default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum RuleType {
        None = 0,
        All = 1,
        Row = 2,
        Column = 3,
    }
}

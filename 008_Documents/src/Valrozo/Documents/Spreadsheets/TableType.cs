/*
 * Lists table sources; Worksheet is zero and so is the enum's default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum TableType {
        Worksheet = 0,
        Xml = 1,
        QueryTable = 2,
    }
}

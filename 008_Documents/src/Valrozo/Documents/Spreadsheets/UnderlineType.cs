/*
 * Lists underline styles; Single, not None, is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum UnderlineType {
        Single = 0,
        Double = 1,
        SingleAccounting = 2,
        DoubleAccounting = 3,
        None = 4,
    }
}

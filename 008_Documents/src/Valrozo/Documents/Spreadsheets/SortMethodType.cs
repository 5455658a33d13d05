/*
 * Lists sort methods; Stroke, not None, is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SortMethodType {
        Stroke = 0,
        PinYin = 1,
        None = 2,
    }
}

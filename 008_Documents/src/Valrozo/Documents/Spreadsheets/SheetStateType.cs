/*
 * Lists sheet states; Visible is zero, so it is the default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SheetStateType {
        Visible = 0,
        Hidden = 1,
        VeryHidden = 2,
    }
}

/*
 * Lists page orientations; Default is zero, so an unset value reads as Default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum OrientationType {
        Default = 0,
        Portrait = 1,
        Landscape = 2,
    }
}

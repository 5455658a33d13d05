/*
 * Declares a parameterless delegate that returns an untyped object.
 */
namespace Valrozo.Documents.Spreadsheets.Formats {
internal delegate object ComputeDelegate();
}

/*
 * Declares a handler delegate that takes only the sender, with no event arguments.
 */
namespace Valrozo.Documents.Spreadsheets.Formats {
internal delegate void NotifyEventHandler(object sender);
}

/*
 * Delegate for item events that takes the sender and an ItemEventArgs and returns nothing.
 */
namespace Valrozo.Documents.Xls
{
    internal delegate void ItemEventHandler(object sender, ItemEventArgs e);
}

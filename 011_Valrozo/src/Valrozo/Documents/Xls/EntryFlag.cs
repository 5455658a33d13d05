/*
 * None 0, Primary 1 and Secondary 2; Circle and Dot are second names for Primary and Secondary.
 */
namespace Valrozo.Documents.Xls
{
    internal enum EntryFlag
    {
        None,
        Primary,
        Secondary,
        Circle = Primary,
        Dot = Secondary
    }
}

/*
 * Two access levels, ReadOnly 0 and ReadWrite 1; a and b are second names with the same values.
 */
namespace Valrozo.Documents.Xls
{
    internal enum AccessMode
    {
        ReadOnly,
        ReadWrite,
        a = ReadOnly,
        b = ReadWrite,
    }
}

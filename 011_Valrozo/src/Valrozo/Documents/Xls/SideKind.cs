/*
 * Front starts at 1 and Back follows as 2, so default(SideKind), 0, has no name.
 */
namespace Valrozo.Documents.Xls
{
    internal enum SideKind
    {
        Front = 1,
        Back
    }
}

/*
 * Declares a single argument-free string reader, gh.
 */
namespace Valrozo.Documents.Xls
{
    internal interface INameProvider
    {
        [System.Runtime.CompilerServices.SpecialName]
        string gh();
    }
}

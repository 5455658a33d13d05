/*
 * Declares an enabled flag, read by GetEnabled and written by SetEnabled.
 */
namespace Valrozo.Documents.Xls
{
    internal interface IInvertible
    {
        [System.Runtime.CompilerServices.SpecialName]
        bool GetEnabled();

        [System.Runtime.CompilerServices.SpecialName]
        void SetEnabled(bool value);
    }
}

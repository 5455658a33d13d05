/*
 * Declares two bool readers, Threshold and Delta, and two bool setters, IsActive and IsLocked;
 * none of the four has a partner of the same name.
 */
namespace Valrozo.Documents.Xls
{
    internal interface IToggleable
    {
        [System.Runtime.CompilerServices.SpecialName]
        bool Threshold();

        [System.Runtime.CompilerServices.SpecialName]
        void IsActive(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        bool Delta();

        [System.Runtime.CompilerServices.SpecialName]
        void IsLocked(bool value);
    }
}

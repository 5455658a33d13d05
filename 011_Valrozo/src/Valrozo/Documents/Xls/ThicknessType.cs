/*
 * Thickness from Thin 1 to ExtraThick 5; no member is 0, and a is a second name for Thin.
 */
namespace Valrozo.Documents.Xls
{
    internal enum ThicknessType
    {
        Thin = 1,
        ExtraThick = 5,
        Thick = 4,
        Medium = 3,
        Light = 2,
        a = Thin,
    }
}

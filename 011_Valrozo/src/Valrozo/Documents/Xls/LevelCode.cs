/*
 * Levels from None 0 to Level5 5; Default shares the value 3 with Level3, so the two compare
 * equal.
 */
namespace Valrozo.Documents.Xls
{
    internal enum LevelCode
    {
        Default = 3,
        None = 0,
        Level4 = 4,
        Level3 = 3,
        Level2 = 2,
        Level1 = 1,
        Level5 = 5
    }
}

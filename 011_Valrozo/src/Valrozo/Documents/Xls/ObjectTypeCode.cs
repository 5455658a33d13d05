/*
 * Explicit object type codes in two bands, every value from 2 to 19 and from 1000 to 1014, each
 * named TypeN after its own value. Declaration order does not follow the values. No member is 0 or
 * 1, so a cast from either prints as a plain number.
 */
namespace Valrozo.Documents.Xls
{
    internal enum ObjectTypeCode
    {
        Type18 = 18,
        Type4 = 4,
        Type1002 = 1002,
        Type1000 = 1000,
        Type16 = 16,
        Type6 = 6,
        Type1013 = 1013,
        Type12 = 12,
        Type1011 = 1011,
        Type10 = 10,
        Type1010 = 1010,
        Type1007 = 1007,
        Type5 = 5,
        Type8 = 8,
        Type11 = 11,
        Type13 = 13,
        Type1003 = 1003,
        Type1014 = 1014,
        Type1012 = 1012,
        Type1008 = 1008,
        Type1006 = 1006,
        Type14 = 14,
        Type1004 = 1004,
        Type1001 = 1001,
        Type9 = 9,
        Type1009 = 1009,
        Type19 = 19,
        Type1005 = 1005,
        Type3 = 3,
        Type7 = 7,
        Type17 = 17,
        Type2 = 2,
        Type15 = 15
    }
}

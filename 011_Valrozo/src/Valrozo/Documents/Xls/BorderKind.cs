namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// The codes 1 to 48 match those in PropertyCodes. Unspecified = -2 is extra, and nothing is
    /// named 0.
    /// </summary>
    internal enum BorderKind
    {
        Code2 = 2,
        Code3 = 3,
        Code4 = 4,
        Code5 = 5,
        Code6 = 6,
        Code1 = 1,
        Code7 = 7,
        Code8 = 8,
        Code9 = 9,
        Code10 = 10,
        Code11 = 11,
        Code12 = 12,
        Code15 = 15,
        Code13 = 13,
        Code16 = 16,
        Code14 = 14,
        Code28 = 28,
        Code32 = 32,
        Code27 = 27,
        Code31 = 31,
        Code40 = 40,
        Code46 = 46,
        Code24 = 24,
        Code45 = 45,
        Code35 = 35,
        Code36 = 36,
        Code33 = 33,
        Code34 = 34,
        Code21 = 21,
        Code19 = 19,
        Code22 = 22,
        Code20 = 20,
        Unspecified = -2,
        Code30 = 30,
        Code29 = 29,
        Code41 = 41,
        Code42 = 42,
        Code47 = 47,
        Code17 = 17,
        Code37 = 37,
        Code23 = 23,
        Code39 = 39,
        Code43 = 43,
        Code18 = 18,
        Code48 = 48,
        Code44 = 44,
        Code25 = 25,
        Code26 = 26,
        Code38 = 38
    }
}

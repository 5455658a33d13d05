/*
 * Thirty-one values, Type0 to Type30, numbered 0 to 30 in declaration order. The later names are
 * aliases: Chart is 5, Picture and i are 8, CheckBox is 11, u is 20, and Comment and z are 25,
 * while TextBox and g both equal Type6.
 */
namespace Valrozo.Documents.Xls
{
    internal enum ItemType
    {
        Type0,
        Type1,
        Type2,
        Type3,
        Type4,
        Type5,
        Type6,
        Type7,
        Type8,
        Type9,
        Type10,
        Type11,
        Type12,
        Type13,
        Type14,
        Type15,
        Type16,
        Type17,
        Type18,
        Type19,
        Type20,
        Type21,
        Type22,
        Type23,
        Type24,
        Type25,
        Type26,
        Type27,
        Type28,
        Type29,
        Type30,
        g = Type6,
        i = Type8,
        u = Type20,
        z = Type25,
        Chart = Type5,
        TextBox = Type6,
        Picture = Type8,
        CheckBox = Type11,
        Comment = Type25,
    }
}

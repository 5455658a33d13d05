/*
 * Lists fill patterns numbered 0 to 18 with no gaps. None is zero, so an unset or default
 * PatternType value means no pattern.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum PatternType {
        None = 0,
        Solid = 1,
        MediumGray = 2,
        DarkGray = 3,
        LightGray = 4,
        DarkHorizontal = 5,
        DarkVertical = 6,
        DarkDown = 7,
        DarkUp = 8,
        DarkGrid = 9,
        DarkTrellis = 10,
        LightHorizontal = 11,
        LightVertical = 12,
        LightDown = 13,
        LightUp = 14,
        LightGrid = 15,
        LightTrellis = 16,
        Gray125 = 17,
        Gray0625 = 18,
    }
}

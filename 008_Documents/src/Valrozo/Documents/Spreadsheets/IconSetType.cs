/*
 * Lists icon set styles numbered 0 to 16 with no gaps. The three-icon names take 0–7, the
 * four-icon names 8–12 and the five-icon names 13–16.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum IconSetType {
        ThreeArrows = 0,
        ThreeArrowsGray = 1,
        ThreeFlags = 2,
        ThreeTrafficLights1 = 3,
        ThreeTrafficLights2 = 4,
        ThreeSigns = 5,
        ThreeSymbols = 6,
        ThreeSymbols2 = 7,
        FourArrows = 8,
        FourArrowsGray = 9,
        FourRedToBlack = 10,
        FourRating = 11,
        FourTrafficLights = 12,
        FiveArrows = 13,
        FiveArrowsGray = 14,
        FiveRating = 15,
        FiveQuarters = 16,
    }
}

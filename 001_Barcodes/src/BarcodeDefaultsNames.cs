using System.Drawing;
using Valrozo.Barcodes;

/// <summary>
/// The names under which the style, label, control and web classes read the shared barcode
/// defaults; each forwards to the getter of the same default.
/// </summary>
internal partial class BarcodeDefaults
{
    internal float v() { return GetImageWidth(); }
    internal float ar() { return GetImageHeight(); }
    internal float k() { return GetBarHeight(); }
    internal ImageFitMode bft() { return GetImageFitMode(); }
    internal Font am() { return GetTextFont(); }
    internal Font GetFont() { return GetTextFont(); }
    internal bool t() { return GetTextVisible(); }
    internal Color ax() { return GetTextColor(); }
    internal StringAlignment y() { return GetTextAlignment(); }
    internal Color q() { return GetBackgroundColor(); }
    internal Color aj() { return GetForeColor(); }
    internal RotationAngle a1() { return GetRotationAngle(); }
    internal GraphicsUnit a4() { return GetGraphicsUnit(); }
    internal float g() { return GetWideNarrowRatio(); }
    internal float n() { return GetTextSpace(); }
    internal float s() { return GetSupplementSpace(); }
    internal float h() { return GetSecondaryBarHeight(); }
    internal float r() { return GetMinimumBarWidth(); }
    internal float a3() { return GetAspectRatio(); }
    internal Dimension ao() { return GetDimension(); }
    internal Margins a0() { return GetMargins(); }
    internal Resolution z() { return GetResolution(); }
    internal Label ac() { return GetTopLabel(); }
    internal Label ak() { return GetBottomLabel(); }
    internal Border af() { return GetBorder(); }
    internal void AssignDefaultValues(BarcodeObject barcode) { ApplyTo(barcode); }
    internal CodabarStartStopCharacter DefaultCodabarStartCharacter() { return GetStartCharacter(); }
    internal CodabarStartStopCharacter DefaultCodabarStopCharacter() { return GetStopCharacter(); }
    internal Code128CharacterSet DefaultCode128CharacterSet() { return GetCharacterSet(); }
    internal CodabarStartStopCharacter GetCodabarStartCharacter() { return GetStartCharacter(); }
    internal CodabarStartStopCharacter GetCodabarStopCharacter() { return GetStopCharacter(); }
    internal Code128CharacterSet GetCode128CharacterSet() { return GetCharacterSet(); }
    internal int GetPDF417Columns() { return GetColumnCount(); }
    internal int GetPDF417Rows() { return GetRowCount(); }
    internal int GetAztecErrorLevel() { return GetEncodingOption(); }
}

/// <summary>
/// Hands out the shared barcode defaults.
/// </summary>
internal static class ComponentHost
{
    internal static BarcodeDefaults a() { return BarcodeDefaults.GetInstance(); }
    internal static BarcodeDefaults Instance() { return BarcodeDefaults.GetInstance(); }
    internal static BarcodeDefaults GetStyle() { return BarcodeDefaults.GetInstance(); }
}

/// <summary>
/// Hands out the shared barcode defaults.
/// </summary>
internal static class DefaultValues
{
    internal static BarcodeDefaults Instance() { return BarcodeDefaults.GetInstance(); }
}

using System.Drawing;
using Valrozo.Barcodes;

/// <summary>
/// The names under which the style, label, control and web classes read the shared barcode
/// defaults; each forwards to the getter of the same default.
/// </summary>
internal partial class BarcodeDefaults
{
    internal Font GetFont() { return GetTextFont(); }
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

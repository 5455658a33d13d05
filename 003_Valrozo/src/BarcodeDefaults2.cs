/*
 * Supplies fixed default settings for barcode report items through read-only static properties,
 * plus two factories that build a BarcodeObject. Both factories take the code and type from
 * DefaultBarcodeCode and DefaultBarcodeType, so editing those getters changes every barcode they
 * create. Properties that return reference types, such as DefaultFont and DefaultLabel, construct
 * a new object on each read instead of sharing one. No state is kept, so the members may be read
 * in any order.
 */
using System.Drawing;
using Valrozo.Barcodes;

/// <summary>
/// Default settings of barcode report items.
/// </summary>
internal static class BarcodeDefaults2
{
	/// <summary>
	/// Only Code and BarcodeType are assigned; every other BarcodeObject setting stays at what its
	/// constructor gives.
	/// </summary>
	internal static BarcodeObject CreateBarcode(bool value)
	{
		var barcode = new BarcodeObject();
		barcode.Code = DefaultBarcodeCode;
		barcode.BarcodeType = DefaultBarcodeType;
		return barcode;
	}
	
	/// <summary>
	/// Builds the same object as CreateBarcode, with code "12345678" and type Code128, and makes a
	/// new instance on each call.
	/// </summary>
	internal static BarcodeObject CreateDefaultBarcode(bool value)
	{
		var barcode = new BarcodeObject();
		barcode.Code = DefaultBarcodeCode;
		barcode.BarcodeType = DefaultBarcodeType;
		return barcode;
	}
	
	public static GraphicsUnit DefaultUnit
	{
		get { return GraphicsUnit.Inch; }
	}
	
	/// <summary>
	/// Gives -1, while DefaultIndex and DefaultStartIndex give 0.
	/// </summary>
	public static int DefaultNoIndex
	{
		get { return -1; }
	}
	
	public static bool DefaultDisabled
	{
		get { return false; }
	}
	
	public static int DefaultOffset
	{
		get { return 0; }
	}
	
	public static float DefaultSmallMargin
	{
		get { return 0.01f; }
	}
	
	public static float DefaultMediumMargin
	{
		get { return 0.04f; }
	}
	
	public static float DefaultNoSpacing
	{
		get { return 0f; }
	}
	
	public static float DefaultNoOffset
	{
		get { return 0f; }
	}
	
	public static bool DefaultChecksumOff
	{
		get { return false; }
	}
	
	public static bool DefaultInverted
	{
		get { return false; }
	}
	
	public static float DefaultThinSpacing
	{
		get { return 0.02f; }
	}
	
	/// <summary>
	/// Start and stop both default to A.
	/// </summary>
	public static CodabarStartStopCharacter DefaultCodabarStart
	{
		get { return CodabarStartStopCharacter.A; }
	}
	
	public static CodabarStartStopCharacter DefaultCodabarStop
	{
		get { return CodabarStartStopCharacter.A; }
	}
	
	public static Code128CharacterSet DefaultCharacterSet
	{
		get { return Code128CharacterSet.Default; }
	}
	
	public static string DefaultBarcodeCode
	{
		get { return "12345678"; }
	}
	
	/// <summary>
	/// Each read builds a new Label with empty text, not visible, centred, zero space and black
	/// text, using a fresh font from DefaultFont.
	/// </summary>
	public static Label DefaultLabel
	{
		get { return new Label("", false, StringAlignment.Center, 0f, DefaultForeColor, DefaultFont); }
	}
	
	public static StringAlignment DefaultTextAlignment
	{
		get { return StringAlignment.Center; }
	}
	
	public static Color DefaultForeColor
	{
		get { return Color.Black; }
	}
	
	/// <summary>
	/// A new 8-point Arial Font is made on every read, so each caller holds its own instance.
	/// </summary>
	public static Font DefaultFont
	{
		get { return new Font("Arial", 8f); }
	}
	
	public static int DefaultIndex
	{
		get { return 0; }
	}
	
	public static int DefaultStartIndex
	{
		get { return 0; }
	}
	
	public static string DefaultEmptyText
	{
		get { return ""; }
	}
	
	public static float DefaultLineWidth
	{
		get { return 0.1f; }
	}
	
	public static BarcodeType DefaultBarcodeType
	{
		get { return BarcodeType.Code128; }
	}
	
	public static float DefaultBarWidthRatio
	{
		get { return 3f; }
	}
	
	public static float DefaultBarHeightRatio
	{
		get { return 0.3f; }
	}
	
	public static DataMatrixEncodingMode DefaultDataMatrixMode
	{
		get { return DataMatrixEncodingMode.Default; }
	}
	
	public static PDF417CompactionMode DefaultPdf417Compaction
	{
		get { return PDF417CompactionMode.Default; }
	}
	
	public static PDF417ErrorLevel DefaultPdf417ErrorLevel
	{
		get { return PDF417ErrorLevel.Level2; }
	}
	
	public static QRCodeErrorLevel DefaultQrErrorLevel
	{
		get { return QRCodeErrorLevel.LevelL; }
	}
	
	public static bool DefaultShowBorder
	{
		get { return true; }
	}
	
	public static bool DefaultShowCaption
	{
		get { return true; }
	}
	
	/// <summary>
	/// At 96 dpi, UnitConverter.ToPixels turns 0.01 inch into 0.96 pixels.
	/// </summary>
	public static float DefaultHorizontalDpi
	{
		get { return 96f; }
	}
	
	public static float DefaultVerticalDpi
	{
		get { return 96f; }
	}
	
	public static float DefaultHorizontalScale
	{
		get { return 1f; }
	}
	
	public static float DefaultVerticalScale
	{
		get { return 1f; }
	}
	
	/// <summary>
	/// Small and large gaps both return 0.05.
	/// </summary>
	public static float DefaultSmallGap
	{
		get { return 0.05f; }
	}
	
	public static float DefaultLargeGap
	{
		get { return 0.05f; }
	}
	
	public static float DefaultNoPadding
	{
		get { return 0f; }
	}
	
	public static Color DefaultBarColor
	{
		get { return Color.Black; }
	}
	
	public static Color DefaultBackColor
	{
		get { return Color.White; }
	}
	
	public static ValueKind DefaultValueKind
	{
		get { return ValueKind.Text; }
	}
	
	public static string DefaultTitle
	{
		get { return string.Empty; }
	}
}

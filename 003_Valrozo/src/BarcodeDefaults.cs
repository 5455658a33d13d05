/*
 * Supplies one shared set of default barcode settings. Each getter returns a field set by an
 * inline initializer, or a constant. GetInstance creates the single instance lazily and keeps
 * returning it. ApplyTo pushes the defaults onto a BarcodeObject by calling the getters one after
 * another. GetBarcodeStyle builds a BarcodeStyle from the same getters once and caches it.
 * Reference-type defaults such as the text font, the labels and the border are created once with
 * the instance, so every caller that reads them receives the same objects.
 */
using System;
using System.Drawing;
using Valrozo.Barcodes;

internal partial class BarcodeDefaults
{
    public const double Epsilon = 0.0001;

    /// <summary>
    /// Holds the one instance once GetInstance has run; it stays null until then.
    /// </summary>
    private static BarcodeDefaults _Instance;
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call, so
    /// all callers read one set of defaults.
    /// </summary>
    public static BarcodeDefaults GetInstance()
    {
        if (_Instance == null)
            _Instance = new BarcodeDefaults();
        return _Instance;
    }

    /// <summary>
    /// Private, so code outside this class can only obtain defaults through GetInstance.
    /// </summary>
    private BarcodeDefaults()
    { }

    /// <summary>
    /// Overwrites the checksum flag, every style property assigned below, the barcode type and the
    /// code on bc. bc must not be null and must already hold a BarcodeStyle object, because each
    /// style value is written through bc.BarcodeStyle.
    /// </summary>
    public void ApplyTo(BarcodeObject bc)
    {
        // The checksum flag belongs to the barcode itself, not to its style, so it is set directly
        // on bc.
        bc.AutoCheckSum = this.GetAutoCheckSum();
        // Each value is read fresh from its getter, not from the cached GetBarcodeStyle object, so
        // assignments made to that cached style are not carried over to bc.
        bc.BarcodeStyle.AspectRatio = this.GetAspectRatio();
        bc.BarcodeStyle.BackgroundColor = this.GetBackgroundColor();
        bc.BarcodeStyle.BarHeight = this.GetBarHeight();
        bc.BarcodeStyle.Border = this.GetBorder();
        bc.BarcodeStyle.Dimension = this.GetDimension();
        bc.BarcodeStyle.ForeColor = this.GetForeColor();
        bc.BarcodeStyle.GraphicsUnit = this.GetGraphicsUnit();
        bc.BarcodeStyle.ImageFitMode = this.GetImageFitMode();
        bc.BarcodeStyle.ImageHeight = this.GetImageHeight();
        bc.BarcodeStyle.ImageWidth = this.GetImageWidth();
        bc.BarcodeStyle.Margins = this.GetMargins();
        bc.BarcodeStyle.Resolution = this.GetResolution();
        bc.BarcodeStyle.RotationAngle = this.GetRotationAngle();
        bc.BarcodeStyle.SecondaryBarHeight = this.GetSecondaryBarHeight();
        bc.BarcodeStyle.SupplementSpace = this.GetSupplementSpace();
        bc.BarcodeStyle.TextAlignment = this.GetTextAlignment();
        bc.BarcodeStyle.TextColor = this.GetTextColor();
        bc.BarcodeStyle.TextFont = this.GetTextFont();
        bc.BarcodeStyle.TextSpace = this.GetTextSpace();
        bc.BarcodeStyle.TextVisible = this.GetTextVisible();
        bc.BarcodeStyle.TopLabel = this.GetTopLabel();
        bc.BarcodeStyle.BottomLabel = this.GetBottomLabel();
        bc.BarcodeStyle.WideNarrowRatio = this.GetWideNarrowRatio();

        bc.BarcodeType = this.GetBarcodeType();
        bc.Code = this.GetCode();
    }

    /// <summary>
    /// Cache for GetBarcodeStyle; it is null until the first call.
    /// </summary>
    private BarcodeStyle _barcodeStyle;
    internal BarcodeStyle GetBarcodeStyle()
    {
        // Built only on the first call. Later calls return the same object, so edits one caller
        // makes to it are seen by every later caller.
        if (this._barcodeStyle == null)
        {
            // The field is assigned before it is filled in. The nested GetBarcodeStyle calls below
            // therefore find it non-null and return this new object instead of recursing.
            this._barcodeStyle = new BarcodeStyle();

            this.GetBarcodeStyle().AspectRatio = this.GetAspectRatio();
            this.GetBarcodeStyle().BackgroundColor = this.GetBackgroundColor();
            this.GetBarcodeStyle().BarHeight = this.GetBarHeight();
            this.GetBarcodeStyle().Border = this.GetBorder();
            this.GetBarcodeStyle().Dimension = this.GetDimension();
            this.GetBarcodeStyle().ForeColor = this.GetForeColor();
            this.GetBarcodeStyle().GraphicsUnit = this.GetGraphicsUnit();
            this.GetBarcodeStyle().ImageFitMode = this.GetImageFitMode();
            this.GetBarcodeStyle().ImageHeight = this.GetImageHeight();
            this.GetBarcodeStyle().ImageWidth = this.GetImageWidth();
            this.GetBarcodeStyle().Margins = this.GetMargins();
            this.GetBarcodeStyle().Resolution = this.GetResolution();
            this.GetBarcodeStyle().RotationAngle = this.GetRotationAngle();
            this.GetBarcodeStyle().SecondaryBarHeight = this.GetSecondaryBarHeight();
            this.GetBarcodeStyle().SupplementSpace = this.GetSupplementSpace();
            this.GetBarcodeStyle().TextAlignment = this.GetTextAlignment();
            this.GetBarcodeStyle().TextColor = this.GetTextColor();
            this.GetBarcodeStyle().TextFont = this.GetTextFont();
            this.GetBarcodeStyle().TextSpace = this.GetTextSpace();
            this.GetBarcodeStyle().TextVisible = this.GetTextVisible();
            this.GetBarcodeStyle().TopLabel = this.GetTopLabel();
            this.GetBarcodeStyle().BottomLabel = this.GetBottomLabel();
            this.GetBarcodeStyle().WideNarrowRatio = this.GetWideNarrowRatio();
        }
        return this._barcodeStyle;
    }

    private BarcodeType _barcodeType = BarcodeType.Code39Extended;
    public BarcodeType GetBarcodeType()
    {
        return this._barcodeType;
    }

    private string _code = "1234567890";
    public string GetCode()
    {
        return this._code;
    }

    private string _codeSuffix = String.Empty;
    public string GetCodeSuffix()
    {
        return this._codeSuffix;
    }

    /// <summary>
    /// A single Font created with the instance; GetTextFont returns this same object on each call.
    /// </summary>
    private Font _textFont = new Font("Arial", 8f);
    public System.Drawing.Font GetTextFont()
    {
        return this._textFont;
    }

    private Color _textColor = ColorPalette.BlackColor;
    public Color GetTextColor()
    {
        return this._textColor;
    }

    /// <summary>
    /// Backs GetImageFitMode, and the field at 122 backs GetTextAlignment; through ApplyTo they
    /// become the barcode's ImageFitMode and TextAlignment.
    /// </summary>
    private ImageFitMode _dataFitMode = ImageFitMode.Flow;
    public ImageFitMode GetImageFitMode()
    {
        return this._dataFitMode;
    }

    private StringAlignment _dataAlign = StringAlignment.Center;
    public StringAlignment GetTextAlignment()
    {
        return this._dataAlign;
    }

    /// <summary>
    /// Not backed by a field, so the rotation default is always Degree0.
    /// </summary>
    public RotationAngle GetRotationAngle()
    {
        return RotationAngle.Degree0;
    }

    /// <summary>
    /// Each label gets its own Font object, separate from _textFont and from the other label's
    /// font, but with the same face and size.
    /// </summary>
    private Label _topLabel = new Label("Label1", false, StringAlignment.Center, 0f, ColorPalette.BlackColor, new System.Drawing.Font("Arial", 8f));
    public Label GetTopLabel()
    {
        return this._topLabel;
    }

    private Label _bottomLabel = new Label("Label1", false, StringAlignment.Center, 0f, ColorPalette.BlackColor, new System.Drawing.Font("Arial", 8f));
    public Label GetBottomLabel()
    {
        return this._bottomLabel;
    }

    private GraphicsUnit _graphicsUnit = GraphicsUnit.Millimeter;
    public GraphicsUnit GetGraphicsUnit()
    {
        return this._graphicsUnit;
    }

    private bool _autoCheckSum = true;
    public bool GetAutoCheckSum()
    {
        return this._autoCheckSum;
    }

    /// <summary>
    /// 96 dots per inch both horizontally and vertically.
    /// </summary>
    private Resolution _resolution = new Resolution(96f, 96f);
    public Resolution GetResolution()
    {
        return this._resolution;
    }

    private bool _textVisible = true;
    public bool GetTextVisible()
    {
        return this._textVisible;
    }

    private Dimension _dimension = new Dimension(0.3f, 0.3f);
    public Dimension GetDimension()
    {
        return this._dimension;
    }

    private Border _border = new Border();
    public Border GetBorder()
    {
        return this._border;
    }

    private float _barHeight = 16f;
    public float GetBarHeight()
    {
        return this._barHeight;
    }

    private float _secondaryBarHeight = 6f;
    public float GetSecondaryBarHeight()
    {
        return this._secondaryBarHeight;
    }

    private float _ImageWidth = 240f, _ImageHeight = 120f;
    public float GetImageWidth()
    {
        return this._ImageWidth;
    }
    public float GetImageHeight()
    {
        return this._ImageHeight;
    }

    private float _minimumBarWidth = 0.6f;
    public float GetMinimumBarWidth()
    {
        return this._minimumBarWidth;
    }

    private float _minimumLineWidth = 0.3f;
    public float GetMinimumLineWidth()
    {
        return this._minimumLineWidth;
    }

    private float _zoom = 1f;
    public float GetZoom()
    {
        return this._zoom;
    }

    /// <summary>
    /// Has no initializer, so the default aspect ratio is 0f; _textSpace behaves the same way.
    /// </summary>
    private float _aspectRatio;
    public float GetAspectRatio()
    {
        return this._aspectRatio;
    }

    private Margins _barcodeMargin = new Margins(4f, 4f, 1f, 1f);
    public Margins GetMargins()
    {
        return this._barcodeMargin;
    }

    private float _supplementSpace = 4f;
    public float GetSupplementSpace()
    {
        return this._supplementSpace;
    }

    private float _textSpace;
    public float GetTextSpace()
    {
        return this._textSpace;
    }

    private float _labelSpace = 5f;
    public float GetLabelSpace()
    {
        return this._labelSpace;
    }

    private float _barcodeSpace = 5f;
    public float GetBarcodeSpace()
    {
        return this._barcodeSpace;
    }

    private float _nwRatio = 4f;
    public float GetWideNarrowRatio()
    {
        return this._nwRatio;
    }

    private bool _extended;
    public bool GetExtended()
    {
        return this._extended;
    }

    private Color _secondaryColor = ColorPalette.BlackColor;
    public Color GetSecondaryColor()
    {
        return this._secondaryColor;
    }

    private Color _foreColor = ColorPalette.BlackColor;
    public Color GetForeColor()
    {
        return this._foreColor;
    }

    private Color _backgroundColor = ColorPalette.WhiteColor;
    public Color GetBackgroundColor()
    {
        return this._backgroundColor;
    }

    /// <summary>
    /// Has no initializer, so it starts at its enum's zero value, whichever member that is. The
    /// other enum fields below without initializers behave the same way.
    /// </summary>
    private CodabarStartStopCharacter _codabarStart;
    public CodabarStartStopCharacter GetStartCharacter()
    {
        return this._codabarStart;
    }

    private CodabarStartStopCharacter _codabarEnd;
    public CodabarStartStopCharacter GetStopCharacter()
    {
        return this._codabarEnd;
    }

    private Code128CharacterSet _Code128Char;
    public Code128CharacterSet GetCharacterSet()
    {
        return this._Code128Char;
    }

    private EAN128EncodeMode _EAN128Encode = EAN128EncodeMode.ApplicationIdentifiders;
    public EAN128EncodeMode GetEncodeMode()
    {
        return this._EAN128Encode;
    }

    private TextPlacement _textPlacement = TextPlacement.Bottom;
    public TextPlacement GetTextPlacement()
    {
        return this._textPlacement;
    }

    private bool _enabled = true;
    public bool GetEnabled()
    {
        return this._enabled;
    }

    private int _defaultLength = 12;
    public int GetDefaultLength()
    {
        return this._defaultLength;
    }

    private int _rowCount;
    public int GetRowCount()
    {
        return this._rowCount;
    }

    private int _columnCount;
    public int GetColumnCount()
    {
        return this._columnCount;
    }

    private DataMatrixEncodingMode _dataMatrixMode;
    public DataMatrixEncodingMode GetDataMatrixEncodingMode()
    {
        return this._dataMatrixMode;
    }

    private QRCodeEncodingMode _qrCodeMode;
    public QRCodeEncodingMode GetQRCodeEncodingMode()
    {
        return this._qrCodeMode;
    }

    private QRCodeErrorLevel _qrCodeLevel;
    public QRCodeErrorLevel GetQRCodeErrorLevel()
    {
        return this._qrCodeLevel;
    }

    private PDF417CompactionMode _pdf417Mode;
    public PDF417CompactionMode GetPDF417CompactionMode()
    {
        return this._pdf417Mode;
    }

    private bool _pdf417Trunc = false;
    public bool GetTruncated()
    {
        return this._pdf417Trunc;
    }

    private PDF417ErrorLevel _pdf417Level;
    public PDF417ErrorLevel GetPDF417ErrorLevel()
    {
        return this._pdf417Level;
    }

    private bool _inverted = false;
    public bool GetInverted()
    {
        return this._inverted;
    }

    private int _encodingOption = 0;
    public int GetEncodingOption()
    {
        return this._encodingOption;
    }

    private int _maxLength = -1;
    public int GetMaxLength()
    {
        return this._maxLength;
    }

    public string GetEmptyText()
    {
        return "";
    }

    /// <summary>
    /// Kept apart from _qrCodeLevel and _qrCodeMode. Both pairs start at their enum's zero value,
    /// so the primary and secondary getters start out returning equal values.
    /// </summary>
    private QRCodeErrorLevel _QRCodeLevel;
    public QRCodeErrorLevel GetSecondaryErrorLevel()
    {
        return this._QRCodeLevel;
    }

    private QRCodeEncodingMode _QRCodeEncoding;
    public QRCodeEncodingMode GetSecondaryEncodingMode()
    {
        return this._QRCodeEncoding;
    }
}

/*
 * Holds one process-wide set of default barcode styling values and pushes them onto barcodes.
 * Instance creates the single object lazily. ApplyTo copies the values onto a barcode and its
 * renderer, while BuildModel copies the renderer-related subset into a BarcodeStyleSettings object
 * that is built once and cached. The field initializers supply every value, and no member here
 * changes them afterwards, so all callers see the same defaults. ItemField, MessageItem and
 * SensitivityField read getters such as Grid, FirstIndex, Shape and Series as fallbacks when their
 * property bag lacks an entry.
 */
using System.Drawing;

internal class ChartSettings
{
	/// <summary>
	/// Creates the object on the first call and returns that same object on every later call.
	/// </summary>
	public static ChartSettings Instance()
	{
		if (ChartSettings.instance == null)
		{
			ChartSettings.instance = new ChartSettings();
		}
		return ChartSettings.instance;
	}

	/// <summary>
	/// Private, so Instance is the only way to obtain an object.
	/// </summary>
	private ChartSettings()
	{
	}

	/// <summary>
	/// Each getter feeds the setter beside it, and the names do not always match. UseAntialias
	/// (true) sets text visibility, Margin (16) becomes the bar height, MinValue (120) the image
	/// height, MaxValue (240) the image width, and ShowGridLines (true) sets checksum display.
	/// Symbology and text are set last, so by default the barcode ends as Code39Extended showing
	/// "1234567890".
	/// </summary>
	public void ApplyTo(Barcode barcode)
	{
		barcode.SetTextVisible(this.UseAntialias());
		barcode.GetRenderer().SetRotationAngle(this.Offset());
		barcode.GetRenderer().SetBackgroundColor(this.BackColor());
		barcode.GetRenderer().SetBarHeight(this.Margin());
		barcode.GetRenderer().SetBorder(this.Transform());
		barcode.GetRenderer().SetDimension(this.DefaultPoint());
		barcode.GetRenderer().SetForeColor(this.BorderColor());
		barcode.GetRenderer().SetGraphicsUnit(this.Unit());
		barcode.GetRenderer().SetImageFitMode(this.LabelStyle());
		barcode.GetRenderer().SetImageHeight(this.MinValue());
		barcode.GetRenderer().SetImageWidth(this.MaxValue());
		barcode.GetRenderer().SetMargins(this.Insets());
		barcode.GetRenderer().SetResolution(this.Size());
		barcode.GetRenderer().SetOrientation(this.TickStyle());
		barcode.GetRenderer().SetSupplementSpace(this.BarWidth());
		barcode.GetRenderer().SetTextSpace(this.Radius());
		barcode.GetRenderer().SetTextAlignment(this.LabelAlignment());
		barcode.GetRenderer().SetTextColor(this.LabelColor());
		barcode.GetRenderer().SetTextFont(this.LabelFont());
		barcode.GetRenderer().SetTextOffset(this.Angle());
		barcode.GetRenderer().SetDisplayChecksum(this.ShowGridLines());
		barcode.GetRenderer().SetTopLabel(this.FirstLabel());
		barcode.GetRenderer().SetBottomLabel(this.SecondLabel());
		barcode.GetRenderer().SetQuietZone(this.Thickness());
		barcode.SetSymbology(this.Format());
		barcode.SetText(this.Labels());
	}

	/// <summary>
	/// Returns the cached style model. The first call fills it with the same renderer values that
	/// ApplyTo sends, without text visibility, symbology or text.
	/// </summary>
	internal BarcodeStyleSettings BuildModel()
	{
		if (this.model == null)
		{
			// The model is assigned before the setters run, so each nested BuildModel call below
			// finds it non-null and returns it at once. Moving this assignment after the setters
			// would make the method call itself without end.
			this.model = new BarcodeStyleSettings();
			this.BuildModel().SetRotationAngle(this.Offset());
			this.BuildModel().SetBackgroundColor(this.BackColor());
			this.BuildModel().SetBarHeight(this.Margin());
			this.BuildModel().SetBorder(this.Transform());
			this.BuildModel().SetDimension(this.DefaultPoint());
			this.BuildModel().SetForeColor(this.BorderColor());
			this.BuildModel().SetGraphicsUnit(this.Unit());
			this.BuildModel().SetImageFitMode(this.LabelStyle());
			this.BuildModel().SetImageHeight(this.MinValue());
			this.BuildModel().SetImageWidth(this.MaxValue());
			this.BuildModel().SetMargins(this.Insets());
			this.BuildModel().SetResolution(this.Size());
			this.BuildModel().SetOrientation(this.TickStyle());
			this.BuildModel().SetSupplementSpace(this.BarWidth());
			this.BuildModel().SetTextSpace(this.Radius());
			this.BuildModel().SetTextAlignment(this.LabelAlignment());
			this.BuildModel().SetTextColor(this.LabelColor());
			this.BuildModel().SetTextFont(this.LabelFont());
			this.BuildModel().SetTextOffset(this.Angle());
			this.BuildModel().SetDisplayChecksum(this.ShowGridLines());
			this.BuildModel().SetTopLabel(this.FirstLabel());
			this.BuildModel().SetBottomLabel(this.SecondLabel());
			this.BuildModel().SetQuietZone(this.Thickness());
		}
		return this.model;
	}

	public Symbology Format()
	{
		return this.format;
	}

	public string Labels()
	{
		return this.labels;
	}

	public string LabelPrefix()
	{
		return this.labelPrefix;
	}

	public Font LabelFont()
	{
		return this.labelFont;
	}

	public Color LabelColor()
	{
		return this.labelColor;
	}

	public ImageFitMode LabelStyle()
	{
		return this.labelStyle;
	}

	public StringAlignment LabelAlignment()
	{
		return this.labelAlignment;
	}

	/// <summary>
	/// Returns the fixed Orientation.Normal; no field backs this getter.
	/// </summary>
	public Orientation TickStyle()
	{
		return Orientation.Normal;
	}

	public LabelStyle FirstLabel()
	{
		return this.firstLabel;
	}

	public LabelStyle SecondLabel()
	{
		return this.secondLabel;
	}

	public GraphicsUnit Unit()
	{
		return this.unit;
	}

	public Resolution Size()
	{
		return this.size;
	}

	public bool ShowAxis()
	{
		return this.showAxis;
	}

	public float MaxValue()
	{
		return this.maxValue;
	}

	public float MinValue()
	{
		return this.minValue;
	}

	public float ScaleFactor()
	{
		return this.scaleFactor;
	}

	public float Padding()
	{
		return this.padding;
	}

	public float Spacing()
	{
		return this.spacing;
	}

	public float Margin()
	{
		return this.margin;
	}

	public float Offset()
	{
		return this.offset;
	}

	public Margins Insets()
	{
		return this.insets;
	}

	public float Radius()
	{
		return this.radius;
	}

	public float WidthRatio()
	{
		return this.widthRatio;
	}

	public float HeightRatio()
	{
		return this.heightRatio;
	}

	public float Angle()
	{
		return this.angle;
	}

	public bool IsVisible()
	{
		return this.isVisible;
	}

	public Color AxisColor()
	{
		return this.axisColor;
	}

	public CodabarCharacter LeftAxis()
	{
		return this.leftAxis;
	}

	public CodabarCharacter RightAxis()
	{
		return this.rightAxis;
	}

	public Code128CodeSet Grid()
	{
		return this.grid;
	}

	public CaptionLocation Legend()
	{
		return this.legend;
	}

	public RenderingMode Palette()
	{
		return this.palette;
	}

	public Color BorderColor()
	{
		return this.borderColor;
	}

	public Color BackColor()
	{
		return this.backColor;
	}

	public bool UseAntialias()
	{
		return this.useAntialias;
	}

	public int FirstIndex()
	{
		return this.firstIndex;
	}

	public int LastIndex()
	{
		return this.lastIndex;
	}

	public DataMatrixEncodingMode Series()
	{
		return this.series;
	}

	public QRCodeEncodingMode Markers()
	{
		return this.markers;
	}

	public QRCodeErrorLevel Callouts()
	{
		return this.callouts;
	}

	public PDF417CompactionMode DefaultStyle()
	{
		return this.defaultStyle;
	}

	public bool IsSmooth()
	{
		return this.isSmooth;
	}

	public PDF417ErrorLevel Shape()
	{
		return this.shape;
	}

	public bool IsHighlighted()
	{
		return this.isHighlighted;
	}

	public int HighlightIndex()
	{
		return this.highlightIndex;
	}

	public int SelectedIndex()
	{
		return this.selectedIndex;
	}

	public float Thickness()
	{
		return this.thickness;
	}

	public string EmptyText()
	{
		return "";
	}

	public bool ShowGridLines()
	{
		return this.showGridLines;
	}

	public PointCoordinate DefaultPoint()
	{
		return this.defaultPoint;
	}

	public BorderStyle2 Transform()
	{
		return this.transform;
	}

	public QRCodeErrorLevel Tooltip()
	{
		return this.tooltip;
	}

	public QRCodeEncodingMode Annotation()
	{
		return this.annotation;
	}

	public int MaxPoints()
	{
		return this.maxPoints;
	}

	public float BarWidth()
	{
		return this.barWidth;
	}

	/// <summary>
	/// Holds the same 0.0001 bound that FloatMath and PointCoordinate.Equals write as a literal.
	/// </summary>
	public const double ApproximateTolerance = 0.0001;

	/// <summary>
	/// Null until the first call to Instance.
	/// </summary>
	private static ChartSettings instance;

	/// <summary>
	/// Null until the first call to BuildModel, then kept for every later call.
	/// </summary>
	private BarcodeStyleSettings model;

	private ImageFitMode labelStyle = ImageFitMode.Fit;

	/// <summary>
	/// ApplyTo sets this symbology on the barcode and then sets labels as the barcode's text.
	/// </summary>
	private Symbology format = Symbology.Code39Extended();

	private string labels = "1234567890";

	private string labelPrefix = string.Empty;

	private float barWidth = 6f;

	private bool showGridLines = true;

	private Color labelColor = ThemeColors.Black;

	/// <summary>
	/// Passed to SetDimension. Both coordinates are 0.3, unlike the parameterless PointCoordinate
	/// constructor, which gives (0.3, 1).
	/// </summary>
	private PointCoordinate defaultPoint = new PointCoordinate(0.3f, 0.3f);

	private StringAlignment labelAlignment = StringAlignment.Center;

	private bool showAxis = true;

	private Color axisColor = ThemeColors.Black;

	private bool isVisible;

	private CaptionLocation legend = CaptionLocation.Below;

	private Color borderColor = ThemeColors.Black;

	private Color backColor = ThemeColors.White;

	private bool useAntialias = true;

	/// <summary>
	/// This field and the other uninitialized fields that follow hold their type's default: false,
	/// 0, or the enum's zero member. Other classes use several of them as fallbacks. For example,
	/// FirstIndex and LastIndex give 0 PDF417 columns and rows.
	/// </summary>
	private CodabarCharacter leftAxis;

	private CodabarCharacter rightAxis;

	private Code128CodeSet grid;

	private int firstIndex;

	private int lastIndex;

	private DataMatrixEncodingMode series;

	private QRCodeEncodingMode markers;

	private QRCodeErrorLevel callouts;

	private PDF417CompactionMode defaultStyle;

	private bool isSmooth;

	private PDF417ErrorLevel shape;

	private RenderingMode palette = RenderingMode.Standard;

	private float thickness = 4f;

	private QRCodeErrorLevel tooltip;

	private QRCodeEncodingMode annotation;

	private float maxValue = 240f;

	private float minValue = 120f;

	private float scaleFactor = 0.6f;

	private float padding = 0.3f;

	private float spacing = 1f;

	private float margin = 16f;

	private float offset;

	private float widthRatio = 5f;

	private float heightRatio = 5f;

	/// <summary>
	/// ApplyTo and BuildModel pass these insets to SetMargins.
	/// </summary>
	private Margins insets = new Margins(4f, 4f, 1f, 1f);

	private float radius = 4f;

	private float angle;

	private Font labelFont = new Font("Arial", 8f);

	/// <summary>
	/// The top and bottom labels are two separate objects built from identical arguments, so
	/// changing one does not affect the other.
	/// </summary>
	private LabelStyle firstLabel = new LabelStyle("Label1", false, StringAlignment.Center, 0f, ThemeColors.Black, new Font("Arial", 8f));

	private LabelStyle secondLabel = new LabelStyle("Label1", false, StringAlignment.Center, 0f, ThemeColors.Black, new Font("Arial", 8f));

	private GraphicsUnit unit = GraphicsUnit.Millimeter;

	/// <summary>
	/// Passed to SetResolution, 96 in both directions.
	/// </summary>
	private Resolution size = new Resolution(96f, 96f);

	private BorderStyle2 transform = new BorderStyle2();

	private bool isHighlighted;

	private int highlightIndex;

	private int selectedIndex = -1;

	private int maxPoints = 12;
}

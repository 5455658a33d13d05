/// <summary>
/// Kinds of lexical token in a PDF file; TokenTypeConverter spells every member.
/// </summary>
internal enum TokenType
{
	Unknown,
	DictionaryStart,
	DictionaryEnd,
	StreamStart,
	StreamEnd,
	HexStringStart,
	HexStringEnd,
	String,
	UnicodeString,
	Number,
	Real,
	Name,
	ArrayStart,
	ArrayEnd,
	Reference,
	ObjectStart,
	ObjectEnd,
	Boolean,
	HexDigit,
	Eof,
	Trailer,
	StartXRef,
	XRef,
	Null,
	ObjectType,
	HexStringWeird,
	HexStringWeirdEscape,
	WhiteSpace,
	Comment
}

internal enum TextIcon
{
	Comment,
	Help,
	Insert,
	Key,
	NewParagraph,
	Note,
	Paragraph
}

internal enum StampName
{
	Approved,
	AsIs,
	Confidential,
	Departmental,
	Draft,
	Experimental,
	Expired,
	Final,
	ForComment,
	ForPublicRelease,
	NotApproved,
	NotForPublicRelease,
	Sold,
	TopSecret
}

internal enum SoundSource
{
	Speaker,
	Mic
}

internal enum SoundEncoding
{
	Raw,
	Signed,
	MuLaw,
	ALaw
}

internal enum TextMarkupType
{
	Highlight,
	Underline,
	Squiggly,
	StrikeOut
}

internal enum RenderingIntent
{
	AbsoluteColorimetric,
	RelativeColorimetric,
	Saturation,
	Perceptual
}

internal enum FontEncoding
{
	Unknown,
	StandardEncoding,
	MacRomanEncoding,
	MacExpertEncoding,
	WinAnsiEncoding,
	PdfDocEncoding,
	IdentityH
}

internal enum AnnotationIcon
{
	PushPin,
	Graph,
	Paperclip,
	Tag
}

/// <summary>
/// Named page actions: a FirstPage, b LastPage, c NextPage, d PrevPage.
/// </summary>
internal enum PageNavigation
{
	a,
	b,
	c,
	d
}

/// <summary>
/// 3D projection OB entry: a W, b H, c Min, d Max, e Absolute.
/// </summary>
internal enum OffBoxMode
{
	a,
	b,
	c,
	d,
	e
}

internal enum DeviceKind
{
	DeviceRGB,
	DeviceCmyk,
	DeviceGray
}

/// <summary>
/// The Asian codes of PdfFontFamily.FontFamilyKind, which PdfFont casts to this enum.
/// </summary>
internal enum CjkFontCode
{
	HeiseiKakuGothicW5 = 10,
	HeiseiMinchoW3 = 11,
	HanyangSystemsGothicMedium = 12,
	HanyangSystemsShinMyeongJoMedium = 13,
	MonotypeHeiMedium = 14,
	MonotypeSungLight = 15,
	SinoTypeSongLight = 16
}

/// <summary>
/// Numbers of PdfBulletHeadingStyle; Template has no public twin.
/// </summary>
internal enum BulletHeadingStyle
{
	Disc = 1,
	Square = 2,
	Check = 3,
	Circle = 4,
	Text = 5,
	Image = 6,
	Template = 7
}

/// <summary>
/// a none; b to j the nine points of a box, row by row from top left.
/// </summary>
internal enum AnchorPosition
{
	a,
	b,
	c,
	d,
	e,
	f,
	g,
	h,
	i,
	j
}

/// <summary>
/// Paper sizes, one for each size of PaperSizes; PdfImageConverter maps them.
/// </summary>
internal enum PaperSize2
{
	a,
	b,
	c,
	d,
	e,
	f,
	g,
	h,
	i,
	j,
	k,
	l,
	m,
	n,
	o,
	p,
	q,
	r,
	s,
	t,
	u,
	v,
	w,
	x,
	y,
	z,
	aa,
	ab,
	ac
}

/// <summary>
/// Page rotation, with the numbers of PdfRotationAngle.
/// </summary>
internal enum BackgroundStyle
{
	Rotate0,
	Rotate90,
	Rotate180,
	Rotate270
}

/// <summary>
/// Number style of lists and automatic fields, with the numbers of PdfNumberedHeadingStyle.
/// </summary>
internal enum NumberedHeadingStyle
{
	Default,
	Decimal,
	LatinLower,
	RomanLower,
	LatinUpper,
	RomanUpper
}

internal enum LayoutRenderFlags
{
	None,
	OnePage,
	Discard
}

/// <summary>
/// Style bits of a font, with the values of PdfFontStyle.
/// </summary>
[System.Flags]
internal enum FontStyleFlags
{
	Regular = 0,
	Bold = 1,
	Italic = 2,
	Underline = 4,
	Strikeout = 8
}

internal enum TextRenderingMode
{
	Fill,
	Stroke,
	FillStroke,
	Invisible
}

[System.Flags]
internal enum DrawDirection
{
	None = 0,
	Invert = 1
}

/// <summary>
/// 3D render modes; the member name is written as the PDF name.
/// </summary>
internal enum RenderModeType
{
	Solid,
	SolidWireframe,
	Transparent,
	TransparentWireframe,
	BoundingBox,
	TransparentBoundingBox,
	TransparentBoundingBoxOutline,
	Wireframe,
	ShadedWireframe,
	HiddenWireframe,
	Vertices,
	ShadedVertices,
	Illustration,
	SolidOutline,
	ShadedIllustration
}

/// <summary>
/// 3D lighting schemes; the member name is written as the PDF name.
/// </summary>
internal enum LightingScheme
{
	Artwork,
	None,
	White,
	Day,
	Night,
	Hard,
	Primary,
	Blue,
	Red,
	Cube,
	CAD,
	Headlamp
}

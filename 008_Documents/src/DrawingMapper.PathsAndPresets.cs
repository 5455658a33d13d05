/*
 * Converts drawing objects (shadows, paragraphs, paths, fills, presets, points, sizes, ratios,
 * rectangles) to and from XML node objects through paired static Write and Read methods. Most
 * Write methods copy only the nullable properties that hold a value onto a node the caller has
 * already created. Read methods copy only the attributes that are present and have a value, then
 * walk child elements by local name and hand nested parts such as colors, runs, guides and
 * rectangles to other mapper methods. Child names that are not recognised are skipped, and a
 * repeated single-valued child replaces the one read before it.
 */
using Valrozo.Documents.Drawing;

internal partial class DrawingMapper {
    /// <summary>
    /// Copies each shadow attribute only when its accessor is non-null and HasValueCore is true, so
    /// missing attributes leave the target's existing values untouched. The child loop then picks
    /// one color model by element name. If several color children are present, each one replaces
    /// the previous ColorModel, so the last one wins. Each cast assumes the node object for a given
    /// name is of the matching node class.
    /// </summary>
    public static void ReadOuterShadow(EffectProperties source, OuterShadow target) {
        if (source.c() != null && source.c().HasValueCore()) {
            // The raw value is cast to the nullable RectangleAlignmentType enum, so the number is
            // kept as is and is not checked against the enum's defined members.
            target.Alignment = (RectangleAlignmentType?)source.c().a();
        }
        if (source.r() != null && source.r().HasValueCore()) {
            target.BlurRadius = source.r().a();
        }
        if (source.q() != null && source.q().HasValueCore()) {
            target.Direction = source.q().a();
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.Distance = source.p().a();
        }
        if (source.w() != null && source.w().HasValueCore()) {
            target.HorizontalRatio = source.w().a();
        }
        if (source.v() != null && source.v().HasValueCore()) {
            target.HorizontalSkew = source.v().a();
        }
        if (source.t() != null && source.t().HasValueCore()) {
            target.RotateWithShape = source.t().a();
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.VerticalRatio = source.g().a();
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.VerticalSkew = source.n().a();
        }
        // A fresh color object is created before each Read call, so properties from an earlier
        // color child never leak into the next one.
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null) {
                switch (name) {
                case "hslClr":
                    target.ColorModel = new HslColor();
                    ReadHslColor((HslColorElement)child, (HslColor)target.ColorModel);
                    continue;
                case "prstClr":
                    target.ColorModel = new PresetColor();
                    ReadPresetColor((PresetColorSource)child, (PresetColor)target.ColorModel);
                    continue;
                case "srgbClr":
                    target.ColorModel = new RgbColorModelHex();
                    ReadRgbColorModelHex((HexColorXml)child, (RgbColorModelHex)target.ColorModel);
                    continue;
                case "scrgbClr":
                    target.ColorModel = new RgbColorModelPercentage();
                    ReadRgbColorModelPercentage((PercentageColorXml)child, (RgbColorModelPercentage)target.ColorModel);
                    continue;
                case "schemeClr":
                    target.ColorModel = new SchemeColor();
                    ReadSchemeColor((SchemeColorNode)child, (SchemeColor)target.ColorModel);
                    continue;
                case "sysClr":
                    target.ColorModel = new SystemColor();
                    ReadSystemColor((SystemColorElement)child, (SystemColor)target.ColorModel);
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// The cast to the base node type makes overload resolution pick the general
    /// LinePropertiesTarget overload. Without it, the call would resolve to this same method and
    /// recurse until the stack overflows. The three overloads below use the same pattern.
    /// </summary>
    public static void WriteLineProperties(LineProperties source, LineElement target, WriteContext context) {
        WriteLineProperties(source, (LinePropertiesTarget)target, context);
    }

    public static void ReadLineProperties(LineElement source, LineProperties target) {
        ReadLineProperties((LinePropertiesTarget)source, target);
    }

    public static void WriteColorMapping(ColorMapping source, ColorMappingSource target) {
        WriteColorMapping(source, (ColorMappingBaseElement)target);
    }

    public static void ReadColorMapping(ColorMappingSource source, ColorMapping target) {
        ReadColorMapping((ColorMappingBaseElement)source, target);
    }

    /// <summary>
    /// Children are appended in a fixed order: paragraph properties first, then the content
    /// elements in list order, then the end-of-paragraph run properties last. Changing this order
    /// changes the order of the elements in the output.
    /// </summary>
    public static void WriteParagraph(Paragraph source, ParagraphElement target, WriteContext context) {
        if (source.ParagraphProperties != null) {
            ParagraphPropertiesNode properties = new ParagraphPropertiesNode();
            WriteParagraphProperties(source.ParagraphProperties, properties, context);
            target.a(new XmlNode[] { properties });
        }
        // Only Run, Break and Field are written. Any other IParagraphElement implementation is
        // skipped without an error, so it disappears from the output.
        foreach (IParagraphElement element in source.Child) {
            Run run = element as Run;
            if (run != null) {
                RunNode runNode = new RunNode();
                WriteRun(run, runNode, context);
                target.a(new XmlNode[] { runNode });
            } else {
                Break lineBreak = element as Break;
                if (lineBreak != null) {
                    BreakSource breakNode = new BreakSource();
                    WriteBreak(lineBreak, breakNode, context);
                    target.a(new XmlNode[] { breakNode });
                } else {
                    Field field = element as Field;
                    if (field != null) {
                        FieldSource fieldNode = new FieldSource();
                        WriteField(field, fieldNode, context);
                        target.a(new XmlNode[] { fieldNode });
                    }
                }
            }
        }
        if (source.EndParagraphRunProperties != null) {
            EndParagraphRunSource endNode = new EndParagraphRunSource();
            // The end node is written through the shared run-properties writer by casting it to
            // RunPropertiesTarget, so it gets the same attributes as an ordinary run's properties.
            WriteTextCharacterProperties(source.EndParagraphRunProperties, (RunPropertiesTarget)endNode, context);
            target.a(new XmlNode[] { endNode });
        }
    }

    /// <summary>
    /// Creates the Child list only when it is null. Otherwise new breaks, fields and runs are
    /// appended after any elements already in the list, so reading twice into the same target
    /// doubles the content. Paragraph and end-run properties are replaced each time their element
    /// is seen.
    /// </summary>
    public static void ReadParagraph(ParagraphElement source, Paragraph target, PictureProvider pictures) {
        if (target.Child == null) {
            target.Child = new System.Collections.Generic.List<IParagraphElement>();
        }
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null) {
                switch (name) {
                // Breaks, fields and runs are added to the single Child list in document order, so
                // a sequence such as r, br, r reads back as Run, Break, Run and keeps their mixed
                // order.
                case "pPr":
                    target.ParagraphProperties = new ParagraphProperties();
                    ReadParagraphProperties((ParagraphPropertiesNode)child, target.ParagraphProperties, pictures);
                    continue;
                case "endParaRPr":
                    target.EndParagraphRunProperties = new TextCharacterProperties();
                    ReadTextCharacterProperties((RunPropertiesTarget)(EndParagraphRunSource)child, target.EndParagraphRunProperties, pictures);
                    continue;
                case "br":
                    Break lineBreak = new Break();
                    ReadBreak((BreakSource)child, lineBreak, pictures);
                    target.Child.Add(lineBreak);
                    continue;
                case "fld":
                    Field field = new Field();
                    ReadField((FieldSource)child, field, pictures);
                    target.Child.Add(field);
                    continue;
                case "r":
                    Run run = new Run();
                    ReadRun((RunNode)child, run, pictures);
                    target.Child.Add(run);
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Each nullable property is written only when set. Height and Width both go through
    /// LongConverter2, and ExtrusionOk and Stroke both go through BoolValue. Which overload of a or
    /// b receives each value follows from the converted value's type.
    /// </summary>
    public static void WritePath(Path source, PathSource target) {
        if (source.ExtrusionOk.HasValue) {
            target.a(BoolValue.a(source.ExtrusionOk.Value));
        }
        if (source.Fill.HasValue) {
            // Fill is cast to ColorEffect before conversion, while ReadPath casts it to
            // PathFillModeType. The value passes through as the same underlying number in both
            // directions.
            target.a(EnumConverter<ColorEffect>.b((ColorEffect)source.Fill.Value));
        }
        if (source.Height.HasValue) {
            target.a(LongConverter2.a(source.Height.Value));
        }
        if (source.Stroke.HasValue) {
            target.b(BoolValue.a(source.Stroke.Value));
        }
        if (source.Width.HasValue) {
            target.b(LongConverter2.a(source.Width.Value));
        }
    }

    /// <summary>
    /// Mirrors WritePath by assigning only attributes that are present and have a value, so a
    /// missing attribute leaves the target's property as it was and does not reset it to null.
    /// </summary>
    public static void ReadPath(PathSource source, Path target) {
        if (source.g() != null && source.g().HasValueCore()) {
            target.ExtrusionOk = source.g().a();
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.Stroke = source.c().a();
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.Fill = (PathFillModeType?)source.b().a();
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.Height = source.j().a();
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.Width = source.a().a();
        }
    }

    /// <summary>
    /// The Path shade value is converted through the MarkerSymbol2 enum, and ReadPathGradientFill
    /// casts it back to PathShadeType. The fill-to rectangle gets a new node filled by
    /// WriteRectangle.
    /// </summary>
    public static void WritePathGradientFill(PathGradientFill source, PathGradientSource target) {
        if (source.Path.HasValue) {
            target.a(EnumConverter<MarkerSymbol2>.b((MarkerSymbol2)source.Path.Value));
        }
        if (source.FillToRectangle != null) {
            RectangleTarget rectangle = new RectangleTarget();
            WriteRectangle(source.FillToRectangle, rectangle);
            target.a(rectangle);
        }
    }

    public static void ReadPathGradientFill(PathGradientSource source, PathGradientFill target) {
        if (source.a() != null && source.a().HasValueCore()) {
            target.Path = (PathShadeType?)source.a().a();
        }
        // The rectangle is read whenever the child node exists, even when it has no attributes. In
        // that case FillToRectangle becomes a Rectangle with all sides still unset.
        if (source.b() != null) {
            target.FillToRectangle = new Rectangle();
            ReadRectangle(source.b(), target.FillToRectangle);
        }
    }

    /// <summary>
    /// Null entries in the list are skipped, so a list containing path, null, path writes only two
    /// path nodes.
    /// </summary>
    public static void WritePathList(PathList source, PathListTarget target) {
        foreach (Path path in source) {
            if (path != null) {
                PathSource node = new PathSource();
                // The node is attached to the list before WritePath fills it, so its attributes
                // are set on the node that is already attached.
                target.a(new XmlNode[] { node });
                WritePath(path, node);
            }
        }
    }

    /// <summary>
    /// Only children named path are read, each into a new Path that is appended, so the result
    /// keeps document order and any paths already in the target come first.
    /// </summary>
    public static void ReadPathList(PathListTarget source, PathList target) {
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null && name == "path") {
                Path path = new Path();
                ReadPath((PathSource)child, path);
                target.Add(path);
            }
        }
    }

    /// <summary>
    /// Background and foreground colors are wrapped in different node classes, ColorModelSource and
    /// ColorModelTarget. ReadPatternFill reads back bgClr and fgClr with those same classes.
    /// </summary>
    public static void WritePatternFill(PatternFill source, PatternFillElement2 target, WriteContext context) {
        if (source.Preset.HasValue) {
            target.a(EnumConverter<PatternFillType>.b((PatternFillType)source.Preset.Value));
        }
        if (source.BackgroundColor != null) {
            ColorModelSource background = new ColorModelSource();
            ApplyColorNode(source.BackgroundColor, background);
            target.a(background);
        }
        if (source.ForegroundColor != null) {
            ColorModelTarget foreground = new ColorModelTarget();
            ApplyColorNode(source.ForegroundColor, foreground);
            target.a(foreground);
        }
    }

    /// <summary>
    /// A missing bgClr or fgClr leaves the matching target color unchanged. A repeated one replaces
    /// the color read earlier.
    /// </summary>
    public static void ReadPatternFill(PatternFillElement2 source, PatternFill target) {
        if (source.c() != null && source.c().HasValueCore()) {
            target.Preset = (PresetPatternType?)source.c().a();
        }
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null) {
                ColorModel color;
                switch (name) {
                case "bgClr":
                    // ReadColorNode produces the color through an out parameter, and that color is
                    // then stored on the target.
                    ReadColorNode((ColorModelSource)child, out color);
                    target.BackgroundColor = color;
                    continue;
                case "fgClr":
                    ReadColorNode((ColorModelTarget)child, out color);
                    target.ForegroundColor = color;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// A bullet without a Blip writes nothing, which leaves the element empty.
    /// </summary>
    public static void WritePictureBullet(PictureBullet source, PictureBulletElement target) {
        if (source.Blip != null) {
            BlipNode blip = new BlipNode();
            WriteBlip(source.Blip, blip);
            target.a(new XmlNode[] { blip });
        }
    }

    /// <summary>
    /// A new Blip is created for every blip child, so only the last one is kept.
    /// </summary>
    public static void ReadPictureBullet(PictureBulletElement source, PictureBullet target) {
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null && name == "blip") {
                target.Blip = new Blip();
                ReadBlip((BlipNode)child, target.Blip);
            }
        }
    }

    /// <summary>
    /// Copies eleven optional boolean flags. Each one is passed on only when HasValue is true,
    /// through BoolValue.a. The target setters used here (i, f, h, k, d, g, e, a, b, c, j) are the
    /// same ones ReadFontStyleFlags calls in the same order. To add or reorder a flag, change both
    /// methods together so the pairs still match.
    /// </summary>
    public static void WriteFontStyleFlags(ConnectionLocks source, FontStyleTarget target) {
        if (source.c().HasValue) {
            target.i(BoolValue.a(source.c().Value));
        }
        if (source.d().HasValue) {
            target.f(BoolValue.a(source.d().Value));
        }
        if (source.i().HasValue) {
            target.h(BoolValue.a(source.i().Value));
        }
        if (source.j().HasValue) {
            target.k(BoolValue.a(source.j().Value));
        }
        if (source.k().HasValue) {
            target.d(BoolValue.a(source.k().Value));
        }
        if (source.e().HasValue) {
            target.g(BoolValue.a(source.e().Value));
        }
        if (source.h().HasValue) {
            target.e(BoolValue.a(source.h().Value));
        }
        if (source.g().HasValue) {
            target.a(BoolValue.a(source.g().Value));
        }
        if (source.b().HasValue) {
            target.b(BoolValue.a(source.b().Value));
        }
        if (source.f().HasValue) {
            target.c(BoolValue.a(source.f().Value));
        }
        if (source.a().HasValue) {
            target.j(BoolValue.a(source.a().Value));
        }
    }

    /// <summary>
    /// Reads the eleven flags back in the same setter order as WriteFontStyleFlags. Each target
    /// setter is fed from a source accessor with a different letter, so the pairing here must be
    /// kept in step with the write side.
    /// </summary>
    public static void ReadFontStyleFlags(FontStyleTarget source, ConnectionLocks target) {
        if (source.s() != null && source.s().HasValueCore()) {
            target.i(source.s().a());
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.f(source.c().a());
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.h(source.j().a());
        }
        if (source.t() != null && source.t().HasValueCore()) {
            target.k(source.t().a());
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.d(source.n().a());
        }
        if (source.r() != null && source.r().HasValueCore()) {
            target.g(source.r().a());
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.e(source.g().a());
        }
        if (source.o() != null && source.o().HasValueCore()) {
            target.a(source.o().a());
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.b(source.b().a());
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.c(source.p().a());
        }
        if (source.q() != null && source.q().HasValueCore()) {
            target.j(source.q().a());
        }
    }

    /// <summary>
    /// X and Y are each optional and written independently, so a point with only Y set produces
    /// only that one value.
    /// </summary>
    public static void WritePoint2D(Point2D source, BasePoint2D target) {
        if (source.X.HasValue) {
            target.a(LongConverter2.a(source.X.Value));
        }
        if (source.Y.HasValue) {
            target.b(LongConverter2.a(source.Y.Value));
        }
    }

    /// <summary>
    /// X is taken from accessor b and Y from accessor a, the reverse of the setter letters used in
    /// WritePoint2D.
    /// </summary>
    public static void ReadPoint2D(BasePoint2D source, Point2D target) {
        if (source.b() != null && source.b().HasValueCore()) {
            target.X = source.b().a();
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.Y = source.a().a();
        }
    }

    public static void WriteNullableInt(int? value, NullableIntTarget target) {
        if (value.HasValue) {
            target.a(IntConverter.a(value.Value));
        }
    }

    /// <summary>
    /// The out value is set to null first, so a missing or empty attribute always yields null and
    /// never a stale value from the caller.
    /// </summary>
    public static void ReadNullableInt(NullableIntTarget source, out int? value) {
        value = null;
        if (source.a() != null && source.a().HasValueCore()) {
            value = source.a().a();
        }
    }

    /// <summary>
    /// Cx and Cy go through LongConverter2 the same way as the point coordinates, and each is
    /// written only when set.
    /// </summary>
    public static void WriteSize2D(Size2D source, BaseSize2D target) {
        if (source.Cx.HasValue) {
            target.a(LongConverter2.a(source.Cx.Value));
        }
        if (source.Cy.HasValue) {
            target.b(LongConverter2.a(source.Cy.Value));
        }
    }

    public static void ReadSize2D(BaseSize2D source, Size2D target) {
        if (source.a() != null && source.a().HasValueCore()) {
            target.Cx = source.a().a();
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.Cy = source.b().a();
        }
    }

    /// <summary>
    /// Val is converted through the NamedColor enum on write and cast back to PresetColorType on
    /// read, so the underlying numeric value passes through unchanged.
    /// </summary>
    public static void WritePresetColor(PresetColor source, PresetColorSource target) {
        if (source.Val.HasValue) {
            target.a(EnumConverter<NamedColor>.b((NamedColor)source.Val.Value));
        }
    }

    public static void ReadPresetColor(PresetColorSource source, PresetColor target) {
        if (source.a() != null && source.a().HasValueCore()) {
            target.Val = (PresetColorType?)source.a().a();
        }
    }

    /// <summary>
    /// The adjust-value guide list is attached before the preset attribute is set.
    /// CopyGuidesToNodes fills the new node before it is attached.
    /// </summary>
    public static void WritePresetGeometry(PresetGeometry source, PresetGeometryElement target) {
        if (source.AdjustValueList != null) {
            GuideListNode guides = new GuideListNode();
            CopyGuidesToNodes(source.AdjustValueList, guides);
            target.a(guides);
        }
        if (source.Preset.HasValue) {
            target.a(EnumConverter<ShapeType2>.b((ShapeType2)source.Preset.Value));
        }
    }

    public static void ReadPresetGeometry(PresetGeometryElement source, PresetGeometry target) {
        if (source.b() != null && source.b().HasValueCore()) {
            target.Preset = (ShapeType?)source.b().a();
        }
        // Only avLst children are read. A second avLst replaces the guide list built from the
        // first one.
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null && name == "avLst") {
                target.AdjustValueList = new ShapeGuideList();
                CopyNodesToGuides((GuideListNode)child, target.AdjustValueList);
            }
        }
    }

    /// <summary>
    /// The color model exports its own XML element through ExportXmlElement, so any color model
    /// subclass can be written here without a switch on its type.
    /// </summary>
    public static void WritePresetShadow(PresetShadow source, PresetShadowTarget target) {
        if (source.Direction.HasValue) {
            target.a(IntConverter.a(source.Direction.Value));
        }
        if (source.Distance.HasValue) {
            target.a(LongConverter2.a(source.Distance.Value));
        }
        if (source.Preset.HasValue) {
            target.a(EnumConverter<PresetShadowValues>.b((PresetShadowValues)source.Preset.Value));
        }
        if (source.ColorModel != null) {
            target.a(new XmlNode[] { source.ColorModel.ExportXmlElement() });
        }
    }

    public static void ReadPresetShadow(PresetShadowTarget source, PresetShadow target) {
        if (source.o() != null && source.o().HasValueCore()) {
            target.Direction = source.o().a();
        }
        if (source.q() != null && source.q().HasValueCore()) {
            target.Distance = source.q().a();
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.Preset = (PresetShadowType?)source.p().a();
        }
        // The same six color element names are handled as in ReadOuterShadow, and the last color
        // child wins.
        foreach (XmlNode child in source.ChildNodeArray()) {
            string name;
            if ((name = child.ElementLocalName()) != null) {
                switch (name) {
                case "hslClr":
                    target.ColorModel = new HslColor();
                    ReadHslColor((HslColorElement)child, (HslColor)target.ColorModel);
                    continue;
                case "prstClr":
                    target.ColorModel = new PresetColor();
                    ReadPresetColor((PresetColorSource)child, (PresetColor)target.ColorModel);
                    continue;
                case "srgbClr":
                    target.ColorModel = new RgbColorModelHex();
                    ReadRgbColorModelHex((HexColorXml)child, (RgbColorModelHex)target.ColorModel);
                    continue;
                case "scrgbClr":
                    target.ColorModel = new RgbColorModelPercentage();
                    ReadRgbColorModelPercentage((PercentageColorXml)child, (RgbColorModelPercentage)target.ColorModel);
                    continue;
                case "schemeClr":
                    target.ColorModel = new SchemeColor();
                    ReadSchemeColor((SchemeColorNode)child, (SchemeColor)target.ColorModel);
                    continue;
                case "sysClr":
                    target.ColorModel = new SystemColor();
                    ReadSystemColor((SystemColorElement)child, (SystemColor)target.ColorModel);
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// The preset is converted through the TextWarpShape enum and cast back to TextShapeType in
    /// ReadPresetTextWrap.
    /// </summary>
    public static void WritePresetTextWrap(PresetTextWrap source, PresetTextWarpNode target) {
        if (source.Preset.HasValue) {
            target.a(EnumConverter<TextWarpShape>.b((TextWarpShape)source.Preset.Value));
        }
    }

    public static void ReadPresetTextWrap(PresetTextWarpNode source, PresetTextWrap target) {
        if (source.b() != null && source.b().HasValueCore()) {
            target.Preset = (TextShapeType?)source.b().a();
        }
    }

    /// <summary>
    /// Denominator and numerator are written independently, so a ratio with only one part set
    /// produces only that part.
    /// </summary>
    public static void WriteRatio(Ratio source, RatioBase target) {
        if (source.Denominator.HasValue) {
            target.a(IntConverter.a(source.Denominator.Value));
        }
        if (source.Numerator.HasValue) {
            target.b(IntConverter.a(source.Numerator.Value));
        }
    }

    /// <summary>
    /// Missing parts stay unchanged on the target. Denominator is read from accessor b and
    /// Numerator from accessor a.
    /// </summary>
    public static void ReadRatio(RatioBase source, Ratio target) {
        if (source.b() != null && source.b().HasValueCore()) {
            target.Denominator = source.b().a();
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.Numerator = source.a().a();
        }
    }

    /// <summary>
    /// Each side is stored as the text of its integer value. For example, Left = -250 becomes the
    /// string "-250", which ReadRectangle parses back to -250.
    /// </summary>
    public static void WriteRectangle(Rectangle source, RectangleSource target) {
        if (source.Bottom.HasValue) {
            target.d(StringValue.a(source.Bottom.ToString()));
        }
        if (source.Left.HasValue) {
            target.b(StringValue.a(source.Left.ToString()));
        }
        if (source.Right.HasValue) {
            target.c(StringValue.a(source.Right.ToString()));
        }
        if (source.Top.HasValue) {
            target.a(StringValue.a(source.Top.ToString()));
        }
    }

    /// <summary>
    /// Each side is parsed with int.Parse, and any exception sets that side to 0 rather than
    /// failing the whole read. For example, "12.5", "abc" or "3000000000" (too large for int) all
    /// read as 0. An absent attribute leaves the side unchanged.
    /// </summary>
    public static void ReadRectangle(RectangleSource source, Rectangle target) {
        if (source.b() != null && source.b().HasValueCore()) {
            try {
                target.Bottom = int.Parse(source.b().a());
            } catch {
                target.Bottom = 0;
            }
        }
        if (source.g() != null && source.g().HasValueCore()) {
            try {
                target.Left = int.Parse(source.g().a());
            } catch {
                target.Left = 0;
            }
        }
        if (source.c() != null && source.c().HasValueCore()) {
            try {
                target.Right = int.Parse(source.c().a());
            } catch {
                target.Right = 0;
            }
        }
        if (source.a() != null && source.a().HasValueCore()) {
            try {
                target.Top = int.Parse(source.a().a());
            } catch {
                target.Top = 0;
            }
        }
    }
}

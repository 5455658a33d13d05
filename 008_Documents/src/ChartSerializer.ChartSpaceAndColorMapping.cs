/*
 * Converts chart and drawing models to and from their markup elements: the Write methods create
 * child elements from model properties, and the Read methods build model objects from an element's
 * children. Write methods skip any model property that is null or has no value, create a child
 * element, attach it to the destination and then fill it by calling the matching Write helper.
 * Read methods walk the children, pick a branch by local name and ignore names they do not know.
 * They never clear the destination first, so properties missing from the markup keep whatever
 * value the model already had. WriteContext flows through the writers that handle fills, text or
 * nested charts, and PictureProvider does the same for the readers.
 */
using System;

using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal partial class ChartSerializer
{
    #region ShapeProperties

    /// <summary>
    /// Emits shape properties as children in a fixed order: transform, preset geometry, fill,
    /// outline, effect list, effect DAG, 3D scene, 3D shape. This order matches the element
    /// sequence DrawingML defines for spPr, so schema-checking consumers may reject the output if
    /// the blocks are reordered. Each child is attached to the destination before DrawingMapper
    /// fills it, so the destination holds the same instance that gets populated.
    /// </summary>
    public static void WriteShapeProperties(ShapeProperties source, ShapePropertiesElement destination, WriteContext context)
    {
        // blackWhiteMode
        if (source.BlackWhiteMode.HasValue)
        {
            // The model enum is cast to PatternColorMode through its underlying integer, so the
            // two enums must keep matching numeric values. If a member is added to one and not the
            // other, the wrong mode is written.
            destination.SetBlackWhiteMode(EnumConverter<PatternColorMode>.ToValue((PatternColorMode)source.BlackWhiteMode.Value));
        }

        if (source.Transform2D != null)
        {
            Transform2DElement transform2D = new Transform2DElement();
            // Each child is attached first and populated afterwards. Any order of these two steps
            // gives the same tree, because the element instance is shared.
            destination.AddChildren(new XmlNode[] { transform2D });
            DrawingMapper.WriteTransform2D(source.Transform2D, transform2D);
        }

        if (source.PresetGeometry != null)
        {
            PresetGeometryElement presetGeometry = new PresetGeometryElement();
            destination.AddChildren(new XmlNode[] { presetGeometry });
            DrawingMapper.WritePresetGeometry(source.PresetGeometry, presetGeometry);
        }

        // Fill is polymorphic: the fill object builds its own element (solid, gradient, picture
        // and so on) from the context, so no concrete fill type is named here.
        if (source.Fill != null)
        {
            destination.AddChildren(new XmlNode[] { source.Fill.ToXmlElement(context) });
        }

        if (source.Outline != null)
        {
            LineElement outline = new LineElement();
            destination.AddChildren(new XmlNode[] { outline });
            DrawingMapper.WriteLineProperties(source.Outline, outline, context);
        }

        if (source.EffectList != null)
        {
            EffectListElement effectList = new EffectListElement();
            destination.AddChildren(new XmlNode[] { effectList });
            DrawingMapper.WriteEffectList(source.EffectList, effectList, context);
        }

        if (source.EffectDag != null)
        {
            EffectDagElement effectDag = new EffectDagElement();
            destination.AddChildren(new XmlNode[] { effectDag });
            DrawingMapper.WriteEffectDag(source.EffectDag, effectDag);
        }

        if (source.Scene3DType != null)
        {
            Scene3DNode scene3D = new Scene3DNode();
            destination.AddChildren(new XmlNode[] { scene3D });
            DrawingMapper.WriteScene3D(source.Scene3DType, scene3D);
        }

        if (source.Shape3DType != null)
        {
            Shape3DNode shape3D = new Shape3DNode();
            destination.AddChildren(new XmlNode[] { shape3D });
            DrawingMapper.WriteShape3D(source.Shape3DType, shape3D);
        }
    }

    /// <summary>
    /// Reads shape properties back. The black-and-white mode comes from an attribute, and every
    /// other property comes from child elements matched by local name in document order. If a fill
    /// kind, or any other kind, appears twice, the later child replaces the earlier one, because
    /// each branch assigns a fresh object. Only the effect list and picture fill readers receive
    /// the PictureProvider.
    /// </summary>
    public static void ReadShapeProperties(ShapePropertiesElement source, ShapeProperties destination, PictureProvider context)
    {
        // blackWhiteMode
        if (source.GetBlackWhiteMode() != null && source.GetBlackWhiteMode().IsValid())
        {
            // This is the reverse of the cast in the writer: the raw attribute value is cast to
            // BlackWhiteModeType by underlying integer. It is only read after IsValid succeeds, so
            // an unparsable attribute leaves the property unchanged.
            destination.BlackWhiteMode = (BlackWhiteModeType)source.GetBlackWhiteMode().GetValue();
        }

        // Each case casts the node to a concrete element class. If a node has a matching local
        // name but a different runtime type, the cast throws InvalidCastException instead of being
        // skipped.
        foreach (XmlNode node in source.GetChildren())
        {
            switch (node.GetLocalName())
            {
                case "sp3d":
                    destination.Shape3DType = new Shape3D();
                    DrawingMapper.ReadShape3D((Shape3DNode)node, destination.Shape3DType);
                    break;

                case "effectLst":
                    destination.EffectList = new EffectList();
                    DrawingMapper.ReadEffectList((EffectListElement)node, destination.EffectList, context);
                    break;

                case "prstGeom":
                    destination.PresetGeometry = new PresetGeometry();
                    DrawingMapper.ReadPresetGeometry((PresetGeometryElement)node, destination.PresetGeometry);
                    break;

                // All five fill cases write to the same Fill property, so a single spPr ends up
                // with one fill: whichever fill element comes last.
                case "noFill":
                    NoFill noFill = new NoFill();
                    destination.Fill = noFill;
                    DrawingMapper.ReadNoFill((NoFillElement)node, noFill);
                    break;

                case "solidFill":
                    SolidFill solidFill = new SolidFill();
                    destination.Fill = solidFill;
                    DrawingMapper.ReadSolidFill((SolidFillElement)node, solidFill);
                    break;

                case "gradFill":
                    GradientFill gradientFill = new GradientFill();
                    destination.Fill = gradientFill;
                    DrawingMapper.ReadGradientFill((GradientFillElement)node, gradientFill);
                    break;

                case "blipFill":
                    BlipFill blipFill = new BlipFill();
                    destination.Fill = blipFill;
                    DrawingMapper.ReadBlipFill((BlipFillElement)node, blipFill, context);
                    break;

                case "pattFill":
                    PatternFill patternFill = new PatternFill();
                    destination.Fill = patternFill;
                    DrawingMapper.ReadPatternFill((PatternFillElement2)node, patternFill);
                    break;

                case "ln":
                    destination.Outline = new LineProperties();
                    DrawingMapper.ReadLineProperties((LineElement)node, destination.Outline);
                    break;

                case "effectDag":
                    destination.EffectDag = new EffectContainer();
                    DrawingMapper.ReadEffectDag((EffectDagElement)node, destination.EffectDag);
                    break;

                case "scene3d":
                    destination.Scene3DType = new Scene3D();
                    DrawingMapper.ReadScene3D((Scene3DNode)node, destination.Scene3DType);
                    break;

                case "xfrm":
                    destination.Transform2D = new Transform2D();
                    DrawingMapper.ReadTransform2D((Transform2DElement)node, destination.Transform2D);
                    break;
            }
        }
    }
    #endregion

    #region ChartSpace

    /// <summary>
    /// Serializes the chart-space root. Its children follow the element order of the chart-space
    /// content model: date1904, lang, roundedCorners, style, clrMapOvr, pivotSource, protection,
    /// chart, spPr, txPr, externalData, printSettings. Only nullable values that have a value and
    /// objects that are not null produce elements, so an empty ChartSpace produces a root with only
    /// the namespace declarations.
    /// </summary>
    public static void WriteChartSpace(ChartSpace source, ChartSpaceElement destination, WriteContext context)
    {
        // The prefixes c, a and r are declared once on the root element, so nested chart, drawing
        // and relationship elements written below can use these prefixes without declaring them
        // again.
        destination.AddNamespaceDeclaration("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        destination.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        destination.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        #region Date1904
        // Date1904 is a nullable flag. It is written only when set, so leaving it null leaves out
        // the element rather than writing false.
        if (source.Date1904.HasValue)
        {
            BoolValueElement date1904 = new BoolValueElement();
            destination.AddChildren(new XmlNode[] { date1904 });
            WriteBoolElement(source.Date1904, date1904);
        }
        #endregion

        #region EditingLanguage
        if (source.EditingLanguage != null)
        {
            IStringSink editingLanguage = new IStringSink();
            destination.AddChildren(new XmlNode[] { editingLanguage });
            WriteStringValue(source.EditingLanguage, editingLanguage);
        }
        #endregion

        #region RoundedCorners
        if (source.RoundedCorners.HasValue)
        {
            BooleanValueElement roundedCorners = new BooleanValueElement();
            destination.AddChildren(new XmlNode[] { roundedCorners });
            WriteBooleanValue(source.RoundedCorners, roundedCorners);
        }
        #endregion

        #region Style
        if (source.Style.HasValue)
        {
            ByteValueElement style = new ByteValueElement();
            destination.AddChildren(new XmlNode[] { style });
            WriteByteValue(source.Style, style);
        }
        #endregion

        #region ColorMapping
        // The color-map override is written as an element whose twelve slots are attributes, set
        // by WriteColorMapping.
        if (source.ColorMapOverride != null)
        {
            ColorMapOverrideElement colorMapOverride = new ColorMapOverrideElement();
            destination.AddChildren(new XmlNode[] { colorMapOverride });
            WriteColorMapping(source.ColorMapOverride, colorMapOverride);
        }
        #endregion

        #region PivotSource
        if (source.PivotSource != null)
        {
            FormatReferenceElement pivotSource = new FormatReferenceElement();
            destination.AddChildren(new XmlNode[] { pivotSource });
            WriteFormatReference(source.PivotSource, pivotSource);
        }
        #endregion

        #region Protection
        if (source.Protection != null)
        {
            ProtectionElement2 protection = new ProtectionElement2();
            destination.AddChildren(new XmlNode[] { protection });
            WriteProtection(source.Protection, protection);
        }
        #endregion

        #region Chart
        // The chart body is the only child here that passes the WriteContext down into nested
        // plot-area serialization.
        if (source.Chart != null)
        {
            ChartContainer chart = new ChartContainer();
            destination.AddChildren(new XmlNode[] { chart });
            WriteChart(source.Chart, chart, context);
        }
        #endregion

        #region ShapeProperties
        if (source.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
            destination.AddChildren(new XmlNode[] { shapeProperties });
            WriteShapeProperties(source.ChartShapeProperties, shapeProperties, context);
        }
        #endregion

        #region TextProperties
        if (source.TextProperties != null)
        {
            TextBodyElement2 textProperties = new TextBodyElement2();
            destination.AddChildren(new XmlNode[] { textProperties });
            WriteTextBodyAlt(source.TextProperties, textProperties, context);
        }
        #endregion

        #region ExternalData
        if (source.ExternalData != null)
        {
            ExternalDataElement externalData = new ExternalDataElement();
            destination.AddChildren(new XmlNode[] { externalData });
            WriteExternalDataReference(source.ExternalData, externalData);
        }
        #endregion

        #region PrintSettings
        if (source.PrintSettings != null)
        {
            PrintSettingsElement printSettings = new PrintSettingsElement();
            destination.AddChildren(new XmlNode[] { printSettings });
            WritePrintSettings(source.PrintSettings, printSettings);
        }
        #endregion
    }

    /// <summary>
    /// Reads the chart-space children in whatever order they appear and dispatches on local name.
    /// Unknown children are skipped, and a repeated child overwrites the earlier value. Scalar
    /// children go through out-parameter readers that can produce null, so a present but invalid
    /// element resets the property to null. A missing element leaves the property as it was.
    /// </summary>
    public static void ReadChartSpace(ChartSpaceElement source, ChartSpace destination, PictureProvider context)
    {
        // The reading order here does not depend on the fixed writing order in WriteChartSpace, so
        // markup with its children out of order still loads.
        foreach (XmlNode node in source.GetChildren())
        {
            string localName = node.GetLocalName();
            switch (localName)
            {
                case "style":
                    byte? style;
                    ReadByteValue((ByteValueElement)node, out style);
                    destination.Style = style;
                    break;

                case "externalData":
                    destination.ExternalData = new TextOptions();
                    ReadExternalDataReference((ExternalDataElement)node, destination.ExternalData);
                    break;

                case "chart":
                    destination.Chart = new Chart();
                    ReadChart((ChartContainer)node, destination.Chart, context);
                    break;

                case "printSettings":
                    destination.PrintSettings = new PrintSettings();
                    ReadPrintSettings((PrintSettingsElement)node, destination.PrintSettings);
                    break;

                case "txPr":
                    destination.TextProperties = new TextBody();
                    ReadTextBodyAlt((TextBodyElement2)node, destination.TextProperties, context);
                    break;

                case "spPr":
                    destination.ChartShapeProperties = new ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, destination.ChartShapeProperties, context);
                    break;

                case "clrMapOvr":
                    destination.ColorMapOverride = new ColorMapping();
                    ReadColorMapping((ColorMapOverrideElement)node, destination.ColorMapOverride);
                    break;

                case "pivotSource":
                    destination.PivotSource = new SeriesEntry();
                    ReadFormatReference((FormatReferenceElement)node, destination.PivotSource);
                    break;

                case "protection":
                    // The Protection type is fully qualified, which pins it to the chart
                    // Protection model class.
                    destination.Protection = new Valrozo.Documents.Drawing.Charts.Protection();
                    ReadProtection((ProtectionElement2)node, destination.Protection);
                    break;

                case "date1904":
                    bool? date1904;
                    ReadBoolElement((BoolValueElement)node, out date1904);
                    destination.Date1904 = date1904;
                    break;

                case "lang":
                    string editingLanguage = null;
                    ReadStringValue((IStringSink)node, out editingLanguage);
                    destination.EditingLanguage = editingLanguage;
                    break;

                case "roundedCorners":
                    bool? roundedCorners;
                    ReadBooleanValue((BooleanValueElement)node, out roundedCorners);
                    destination.RoundedCorners = roundedCorners;
                    break;
            }
        }
    }
    #endregion

    #region ChartText

    /// <summary>
    /// Writes each text source of a chart text element that is not null, in the order literal,
    /// reference, rich text. It does not check whether more than one of them is set.
    /// </summary>
    public static void WriteChartText(ChartText source, ChartTextElement destination, WriteContext context)
    {
        if (source.StringLiteral != null)
        {
            StringLiteralNode stringLiteral = new StringLiteralNode();
            destination.AddChildren(new XmlNode[] { stringLiteral });
            WriteStringPointsAlt(source.StringLiteral, stringLiteral);
        }

        if (source.StringReference != null)
        {
            StringReferenceElement stringReference = new StringReferenceElement();
            destination.AddChildren(new XmlNode[] { stringReference });
            WriteStringReference(source.StringReference, stringReference);
        }

        if (source.RichText != null)
        {
            TextBodyElement richText = new TextBodyElement();
            destination.AddChildren(new XmlNode[] { richText });
            WriteTextBody(source.RichText, richText, context);
        }
    }

    /// <summary>
    /// Reads rich text, string literals and string references from the children. A repeated child
    /// replaces the earlier object, and other local names are ignored.
    /// </summary>
    public static void ReadChartText(ChartTextElement source, ChartText destination, PictureProvider context)
    {
        foreach (XmlNode node in source.GetChildren())
        {
            string localName;
            // The assignment inside the condition skips nodes without a local name before the
            // switch runs.
            if ((localName = node.GetLocalName()) != null)
            {
                switch (localName)
                {
                    case "rich":
                        destination.RichText = new TextBody();
                        ReadTextBody((TextBodyElement)node, destination.RichText, context);
                        break;

                    case "strLit":
                        destination.StringLiteral = new StringData();
                        ReadStringPointsAlt((StringLiteralNode)node, destination.StringLiteral);
                        break;

                    case "strRef":
                        destination.StringReference = new StringReference();
                        ReadStringReference((StringReferenceElement)node, destination.StringReference);
                        break;
                }
            }
        }
    }
    #endregion

    #region ColorMapping

    /// <summary>
    /// Writes all twelve color-map slots (six accents, two backgrounds, hyperlink, followed
    /// hyperlink, two text colors) as attributes. Unset slots are skipped, so an empty ColorMapping
    /// produces a bare override element.
    /// </summary>
    public static void WriteColorMapping(ColorMapping source, ColorMapOverrideElement destination)
    {
        #region Accent1
        if (source.Accent1.HasValue)
        {
            // Each slot is converted in two steps. It is cast from the model's color-scheme index
            // to ColorSchemeIndexValue by underlying integer, and then EnumConverter turns it into
            // the attribute value. The two enums must therefore line up numerically.
            destination.SetAccent1(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Accent1.Value));
        }
        #endregion

        #region Accent2
        if (source.Accent2.HasValue)
        {
            destination.SetAccent2(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Accent2.Value));
        }
        #endregion

        #region Accent3
        if (source.Accent3.HasValue)
        {
            destination.SetAccent3(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Accent3.Value));
        }
        #endregion

        #region Accent4
        if (source.Accent4.HasValue)
        {
            destination.SetAccent4(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Accent4.Value));
        }
        #endregion

        #region Accent5
        if (source.Accent5.HasValue)
        {
            destination.SetAccent5(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Accent5.Value));
        }
        #endregion

        #region Accent6
        if (source.Accent6.HasValue)
        {
            destination.SetAccent6(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Accent6.Value));
        }
        #endregion

        #region Background1
        if (source.Background1.HasValue)
        {
            destination.SetBackground1(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Background1.Value));
        }
        #endregion

        #region Background2
        if (source.Background2.HasValue)
        {
            destination.SetBackground2(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Background2.Value));
        }
        #endregion

        #region FollowedHyperlink
        if (source.FollowedHyperlink.HasValue)
        {
            destination.SetFollowedHyperlink(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.FollowedHyperlink.Value));
        }
        #endregion

        #region Hyperlink
        if (source.Hyperlink.HasValue)
        {
            destination.SetHyperlink(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Hyperlink.Value));
        }
        #endregion

        #region Text1
        if (source.Text1.HasValue)
        {
            destination.SetText1(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Text1.Value));
        }
        #endregion

        #region Text2
        if (source.Text2.HasValue)
        {
            destination.SetText2(EnumConverter<ColorSchemeIndexValue>.ToValue((ColorSchemeIndexValue)source.Text2.Value));
        }
        #endregion
    }

    /// <summary>
    /// This mirrors WriteColorMapping for all twelve slots. A slot is copied only when its
    /// attribute exists and passes IsValid, so missing or malformed attributes leave the model slot
    /// unchanged.
    /// </summary>
    public static void ReadColorMapping(ColorMapOverrideElement source, ColorMapping destination)
    {
        #region Accent1
        // GetAccent1 is called up to three times, once for the null check, once for IsValid and
        // once for the value, and every other slot follows the same pattern.
        if (source.GetAccent1() != null && source.GetAccent1().IsValid())
        {
            destination.Accent1 = (ColorSchemeIndexType)source.GetAccent1().GetValue();
        }
        #endregion

        #region Accent2
        if (source.GetAccent2() != null && source.GetAccent2().IsValid())
        {
            destination.Accent2 = (ColorSchemeIndexType)source.GetAccent2().GetValue();
        }
        #endregion

        #region Accent3
        if (source.GetAccent3() != null && source.GetAccent3().IsValid())
        {
            destination.Accent3 = (ColorSchemeIndexType)source.GetAccent3().GetValue();
        }
        #endregion

        #region Accent4
        if (source.GetAccent4() != null && source.GetAccent4().IsValid())
        {
            destination.Accent4 = (ColorSchemeIndexType)source.GetAccent4().GetValue();
        }
        #endregion

        #region Accent5
        if (source.GetAccent5() != null && source.GetAccent5().IsValid())
        {
            destination.Accent5 = (ColorSchemeIndexType)source.GetAccent5().GetValue();
        }
        #endregion

        #region Accent6
        if (source.GetAccent6() != null && source.GetAccent6().IsValid())
        {
            destination.Accent6 = (ColorSchemeIndexType)source.GetAccent6().GetValue();
        }
        #endregion

        #region Background1
        if (source.GetBackground1() != null && source.GetBackground1().IsValid())
        {
            destination.Background1 = (ColorSchemeIndexType)source.GetBackground1().GetValue();
        }
        #endregion

        #region Background2
        if (source.GetBackground2() != null && source.GetBackground2().IsValid())
        {
            destination.Background2 = (ColorSchemeIndexType)source.GetBackground2().GetValue();
        }
        #endregion

        #region FollowedHyperlink
        if (source.GetFollowedHyperlink() != null && source.GetFollowedHyperlink().IsValid())
        {
            destination.FollowedHyperlink = (ColorSchemeIndexType)source.GetFollowedHyperlink().GetValue();
        }
        #endregion

        #region Hyperlink
        if (source.GetHyperlink() != null && source.GetHyperlink().IsValid())
        {
            destination.Hyperlink = (ColorSchemeIndexType)source.GetHyperlink().GetValue();
        }
        #endregion

        #region Text1
        if (source.GetText1() != null && source.GetText1().IsValid())
        {
            destination.Text1 = (ColorSchemeIndexType)source.GetText1().GetValue();
        }
        #endregion

        #region Text2
        if (source.GetText2() != null && source.GetText2().IsValid())
        {
            destination.Text2 = (ColorSchemeIndexType)source.GetText2().GetValue();
        }
        #endregion
    }
    #endregion

    #region CrossBetweenType
    /// <summary>
    /// Sets the value node only when a value is given. A null source leaves whatever the node
    /// already held, unlike WriteDoubleElement, which clears the node.
    /// </summary>
    public static void WriteCrossBetween(CrossBetweenType? source, CrossBetweenNode destination)
    {
        if (source.HasValue)
        {
            // The model enum reaches CrossBetweenValue by an integer cast, so both enums must
            // share their numbering.
            destination.SetValueNode(EnumConverter<CrossBetweenValue>.ToValue((CrossBetweenValue)source.Value));
        }
    }

    /// <summary>
    /// Returns null when the value attribute is missing or invalid. Otherwise the parsed value is
    /// cast back to the model enum by underlying integer.
    /// </summary>
    public static void ReadCrossBetween(CrossBetweenNode source, out CrossBetweenType? destination)
    {
        // The out parameter is preset to null so that it is always assigned, even when the
        // attribute check fails.
        destination = null;
        if (source.GetValueNode() != null && source.GetValueNode().IsValid())
        {
            destination = (CrossBetweenType)source.GetValueNode().GetValue();
        }
    }
    #endregion

    #region CrossesType
    /// <summary>
    /// Works like WriteCrossBetween, for the axis-crosses setting: a null source leaves the node
    /// untouched.
    /// </summary>
    public static void WriteCrosses(CrossesType? source, CrossesElement destination)
    {
        if (source.HasValue)
        {
            destination.SetValueNode(EnumConverter<AxisCrossMode>.ToValue((AxisCrossMode)source.Value));
        }
    }

    /// <summary>
    /// Returns null for a missing or invalid value attribute. Otherwise the value is cast to the
    /// model enum CrossesType.
    /// </summary>
    public static void ReadCrosses(CrossesElement source, out CrossesType? destination)
    {
        destination = null;
        if (source.GetValueNode() != null && source.GetValueNode().IsValid())
        {
            destination = (CrossesType)source.GetValueNode().GetValue();
        }
    }
    #endregion

    #region DoubleValue
    /// <summary>
    /// A null source clears the value node by passing null, while a set value, for example 0.5,
    /// becomes DoubleValue2.Create(0.5).
    /// </summary>
    public static void WriteDoubleElement(double? source, CrossesAtElement destination)
    {
        destination.SetValueNode(source.HasValue ? DoubleValue2.Create(source.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// Yields the parsed double only when the value node exists and is valid. Otherwise it yields
    /// null, so invalid markup reads as unset.
    /// </summary>
    public static void ReadDoubleElement(CrossesAtElement source, out double? destination)
    {
        if (source.GetValueNode() != null && source.GetValueNode().IsValid())
        {
            destination = source.GetValueNode().GetValue();
        }
        else
        {
            destination = null;
        }
    }
    #endregion

    #region UInt32Value
    /// <summary>
    /// Precondition: source must have a value. Reading source.Value on a null int? throws
    /// InvalidOperationException, and this method does not check HasValue. In an unchecked context
    /// a negative input wraps around in the uint cast, for example -1 becomes 4294967295.
    /// </summary>
    public static void WriteIntElement(int? source, CrossingAxisElement destination)
    {
        destination.SetValueNode(UIntValue.Create((uint)source.Value));
    }

    /// <summary>
    /// Reads the crossing-axis id as int?, which is null when the value node is missing or invalid.
    /// </summary>
    public static void ReadIntElement(CrossingAxisElement source, out int? destination)
    {
        if (source.GetValueNode() != null && source.GetValueNode().IsValid())
        {
            // The value is narrowed with an int cast. In an unchecked context a stored value above
            // int.MaxValue wraps negative, for example 4294967295 reads back as -1.
            destination = (int)source.GetValueNode().GetValue();
        }
        else
        {
            destination = null;
        }
    }
    #endregion

    #region NumericValue
    /// <summary>
    /// Same shape as WriteDoubleElement, for the custom display unit: null clears the node and a
    /// value, for example 1000, is wrapped with DoubleValue2.Create.
    /// </summary>
    public static void WriteNullableDouble(double? source, CustomUnitElement destination)
    {
        destination.SetValueNode(source.HasValue ? DoubleValue2.Create(source.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// Returns the custom unit when the value node exists and is valid, and null otherwise.
    /// </summary>
    public static void ReadNullableDouble(CustomUnitElement source, out double? destination)
    {
        if (source.GetValueNode() != null && source.GetValueNode().IsValid())
        {
            destination = source.GetValueNode().GetValue();
        }
        else
        {
            destination = null;
        }
    }
    #endregion

    #region SecondPiePoint
    /// <summary>
    /// The second-pie point is stored as a child element rather than as an attribute on the split
    /// element. When source has no value, no child is added.
    /// </summary>
    public static void WriteSecondPiePoint(int? source, CustomSplitElement destination)
    {
        if (source.HasValue)
        {
            UnsignedIntElement point = new UnsignedIntElement();
            destination.AddChildren(new XmlNode[] { point });
            // The same int-to-uint cast as in WriteIntElement applies here, so a negative index
            // wraps around in an unchecked context.
            point.SetValueNode(UIntValue.Create((uint)source.Value));
        }
    }

    /// <summary>
    /// Scans every child for secondPiePt elements and keeps the last one with a valid value. The
    /// result stays null if there are none.
    /// </summary>
    public static void ReadSecondPiePoint(CustomSplitElement source, out int? destination)
    {
        destination = null;
        foreach (XmlNode node in source.GetChildren())
        {
            string localName = node.GetLocalName();
            // Checking the local name before the as-cast means other children of the split element
            // are skipped without any exception.
            if (localName != null && localName == "secondPiePt")
            {
                // Unlike the switch-based readers, this uses an as-cast. A secondPiePt node of an
                // unexpected type gives null and is ignored rather than throwing.
                UnsignedIntElement item = node as UnsignedIntElement;
                if (item != null && item.GetValueNode().IsValid())
                {
                    // Later matches overwrite earlier ones, so if there are two secondPiePt
                    // children, the second one's value is returned.
                    destination = (int)item.GetValueNode().GetValue();
                }
            }
        }
    }
    #endregion

    #region BooleanValue
    /// <summary>
    /// A null source clears the value node, while true or false becomes a BoolValue created from
    /// that flag.
    /// </summary>
    public static void WriteBoolElement(bool? source, BoolOptionElement destination)
    {
        // GetValueOrDefault is only evaluated after HasValue is confirmed, so false is written
        // only when the caller explicitly set false.
        destination.SetValueNode(source.HasValue ? BoolValue.Create(source.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// Returns the flag only when the value node exists and is valid. A missing or invalid value
    /// gives null, not false.
    /// </summary>
    public static void ReadBoolElement(BoolOptionElement source, out bool? destination)
    {
        if (source.GetValueNode() != null && source.GetValueNode().IsValid())
        {
            destination = source.GetValueNode().GetValue();
        }
        else
        {
            destination = null;
        }
    }
    #endregion

    #region DataLabel

    /// <summary>
    /// Writes a data label's children in the order of the DrawingML data-label sequence: index,
    /// delete, layout, text, number format, shape properties, text properties, position, then the
    /// six show flags and the separator. Each part is emitted only when set, and the shape and text
    /// writers reuse the methods above with the same WriteContext.
    /// </summary>
    public static void WriteDataLabel(DataLabel source, DataLabelElement destination, WriteContext context)
    {
        #region Index
        // The index comes first because it identifies which data point this label applies to.
        if (source.Index.HasValue)
        {
            SeriesIndexElement index = new SeriesIndexElement();
            destination.AddChildren(new XmlNode[] { index });
            WriteIndex(source.Index, index);
        }
        #endregion

        #region Delete
        if (source.Delete.HasValue)
        {
            DeleteElement delete = new DeleteElement();
            destination.AddChildren(new XmlNode[] { delete });
            WriteDeleteFlag(source.Delete, delete);
        }
        #endregion

        #region Layout
        if (source.Layout != null)
        {
            LayoutElement layout = new LayoutElement();
            destination.AddChildren(new XmlNode[] { layout });
            WriteLayout(source.Layout, layout);
        }
        #endregion

        #region ChartText
        if (source.ChartText != null)
        {
            ChartTextElement chartText = new ChartTextElement();
            destination.AddChildren(new XmlNode[] { chartText });
            WriteChartText(source.ChartText, chartText, context);
        }
        #endregion

        #region NumberingFormat
        if (source.NumberingFormat != null)
        {
            NumberFormatElement numberingFormat = new NumberFormatElement();
            destination.AddChildren(new XmlNode[] { numberingFormat });
            WriteFormatCode(source.NumberingFormat, numberingFormat);
        }
        #endregion

        #region ChartShapeProperties
        if (source.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
            destination.AddChildren(new XmlNode[] { shapeProperties });
            WriteShapeProperties(source.ChartShapeProperties, shapeProperties, context);
        }
        #endregion

        #region TextProperties
        if (source.TextProperties != null)
        {
            TextBodyElement2 textProperties = new TextBodyElement2();
            destination.AddChildren(new XmlNode[] { textProperties });
            WriteTextBodyAlt(source.TextProperties, textProperties, context);
        }
        #endregion

        #region DataLabelPosition
        if (source.DataLabelPosition.HasValue)
        {
            DataLabelPositionElement position = new DataLabelPositionElement();
            destination.AddChildren(new XmlNode[] { position });
            WriteDataLabelPosition(source.DataLabelPosition, position);
        }
        #endregion

        #region ShowLegendKey
        // Each show flag is written through WriteBoolValue into its own element class, so the six
        // flags stay separate elements in their fixed order.
        if (source.ShowLegendKey.HasValue)
        {
            BooleanValueNodeG showLegendKey = new BooleanValueNodeG();
            destination.AddChildren(new XmlNode[] { showLegendKey });
            WriteBoolValue(source.ShowLegendKey, showLegendKey);
        }
        #endregion

        #region ShowValue
        if (source.ShowValue.HasValue)
        {
            BooleanValueNodeM showValue = new BooleanValueNodeM();
            destination.AddChildren(new XmlNode[] { showValue });
            WriteBoolValue(source.ShowValue, showValue);
        }
        #endregion

        #region ShowCategoryName
        if (source.ShowCategoryName.HasValue)
        {
            BooleanValueNodeB showCategoryName = new BooleanValueNodeB();
            destination.AddChildren(new XmlNode[] { showCategoryName });
            WriteBoolValue(source.ShowCategoryName, showCategoryName);
        }
        #endregion

        #region ShowSeriesName
        if (source.ShowSeriesName.HasValue)
        {
            BooleanValueNodeL showSeriesName = new BooleanValueNodeL();
            destination.AddChildren(new XmlNode[] { showSeriesName });
            WriteBoolValue(source.ShowSeriesName, showSeriesName);
        }
        #endregion

        #region ShowPercent
        if (source.ShowPercent.HasValue)
        {
            BooleanValueNodeK showPercent = new BooleanValueNodeK();
            destination.AddChildren(new XmlNode[] { showPercent });
            WriteBoolValue(source.ShowPercent, showPercent);
        }
        #endregion

        #region ShowBubbleSize
        if (source.ShowBubbleSize.HasValue)
        {
            BooleanValueNodeA showBubbleSize = new BooleanValueNodeA();
            destination.AddChildren(new XmlNode[] { showBubbleSize });
            WriteBoolValue(source.ShowBubbleSize, showBubbleSize);
        }
        #endregion

        #region Separator
        // The separator is written last, as a text element, and only when it is not null.
        // WriteTextHolder supplies its content.
        if (source.Separator != null)
        {
            SeparatorElement separator = new SeparatorElement();
            destination.AddChildren(new XmlNode[] { separator });
            WriteTextHolder(source.Separator, separator);
        }
        #endregion
    }
    #endregion
}

/*
 * Converts chart data between model objects (series axis, series text, shape properties and single
 * nullable values) and their XML element objects, in both directions. Write methods test each
 * optional property, by HasValue or against null, and only when it is set create the matching
 * element, pass it to the parent and fill it with a dedicated writer, handing the WriteContext to
 * writers that take one. Read methods walk an element's children, switch on each child's local
 * name, and assign a fresh model object or a nullable value, ignoring names they do not list. The
 * scalar readers leave the result null when a node carries no value.
 */
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal partial class ChartSerializer
{
    /// <summary>
    /// Writes each set property of the series axis as its own child, in the fixed order of the if
    /// blocks from axis id to tick-mark skip. Unset properties produce no child, so an axis with
    /// every property unset gets no children from this method. Value-type properties are tested
    /// with HasValue and reference properties against null. Only the gridline, title,
    /// shape-property and text-property writers receive the context; the scalar writers do not.
    /// </summary>
    public static void WriteSeriesAxis(SeriesAxis seriesAxis, SeriesAxisElement element, WriteContext context)
    {
        if (seriesAxis.AxisId.HasValue)
        {
            AxisIdElement axisId = new AxisIdElement();
            // Each child is created, passed to the parent's a method as a one-element array, and
            // only then filled by its writer; every block below keeps this same create, pass, fill
            // order.
            element.a(new XmlNode[] { axisId });
            WriteAxisId(seriesAxis.AxisId, axisId);
        }
        if (seriesAxis.Scaling != null)
        {
            ScalingElement scaling = new ScalingElement();
            element.a(new XmlNode[] { scaling });
            WriteScaling(seriesAxis.Scaling, scaling);
        }
        if (seriesAxis.Delete.HasValue)
        {
            DeleteElement delete = new DeleteElement();
            element.a(new XmlNode[] { delete });
            WriteDeleteFlag(seriesAxis.Delete, delete);
        }
        if (seriesAxis.AxisPosition.HasValue)
        {
            AxisPositionElement axisPosition = new AxisPositionElement();
            element.a(new XmlNode[] { axisPosition });
            WriteAxisPosition(seriesAxis.AxisPosition, axisPosition);
        }
        if (seriesAxis.MajorGridlines != null)
        {
            MajorGridlinesElement majorGridlines = new MajorGridlinesElement();
            element.a(new XmlNode[] { majorGridlines });
            WriteHighLowLines(seriesAxis.MajorGridlines, majorGridlines, context);
        }
        if (seriesAxis.MinorGridlines != null)
        {
            MinorGridlinesElement minorGridlines = new MinorGridlinesElement();
            element.a(new XmlNode[] { minorGridlines });
            WriteDropLines(seriesAxis.MinorGridlines, minorGridlines, context);
        }
        if (seriesAxis.Title != null)
        {
            TitleElement title = new TitleElement();
            element.a(new XmlNode[] { title });
            WriteTitle(seriesAxis.Title, title, context);
        }
        if (seriesAxis.NumberingFormat != null)
        {
            NumberFormatElement numberFormat = new NumberFormatElement();
            element.a(new XmlNode[] { numberFormat });
            WriteFormatCode(seriesAxis.NumberingFormat, numberFormat);
        }
        if (seriesAxis.MajorTickMark.HasValue)
        {
            MajorTickMarkElement majorTickMark = new MajorTickMarkElement();
            element.a(new XmlNode[] { majorTickMark });
            WriteTickMarkAttribute(seriesAxis.MajorTickMark, majorTickMark);
        }
        if (seriesAxis.MinorTickMark.HasValue)
        {
            MinorTickMarkElement minorTickMark = new MinorTickMarkElement();
            element.a(new XmlNode[] { minorTickMark });
            WriteTickMarkNode(seriesAxis.MinorTickMark, minorTickMark);
        }
        if (seriesAxis.TickLabelPosition.HasValue)
        {
            TickLabelPositionElement tickLabelPosition = new TickLabelPositionElement();
            element.a(new XmlNode[] { tickLabelPosition });
            WriteTickLabelPosition(seriesAxis.TickLabelPosition, tickLabelPosition);
        }
        if (seriesAxis.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
            element.a(new XmlNode[] { shapeProperties });
            WriteShapeProperties(seriesAxis.ChartShapeProperties, shapeProperties, context);
        }
        if (seriesAxis.TextProperties != null)
        {
            // Text properties use TextBodyElement2 with the Alt writer, the same element type
            // ReadSeriesAxis expects under the txPr name.
            TextBodyElement2 textProperties = new TextBodyElement2();
            element.a(new XmlNode[] { textProperties });
            WriteTextBodyAlt(seriesAxis.TextProperties, textProperties, context);
        }
        if (seriesAxis.CrossingAxis.HasValue)
        {
            CrossingAxisElement crossingAxis = new CrossingAxisElement();
            element.a(new XmlNode[] { crossingAxis });
            WriteIntElement(seriesAxis.CrossingAxis, crossingAxis);
        }
        // CrossesAt and Crosses are tested independently, so when both are set both children are
        // written; this method does not choose between them.
        if (seriesAxis.CrossesAt.HasValue)
        {
            CrossesAtElement crossesAt = new CrossesAtElement();
            element.a(new XmlNode[] { crossesAt });
            WriteDoubleElement(seriesAxis.CrossesAt, crossesAt);
        }
        if (seriesAxis.Crosses.HasValue)
        {
            CrossesElement crosses = new CrossesElement();
            element.a(new XmlNode[] { crosses });
            WriteCrosses(seriesAxis.Crosses, crosses);
        }
        if (seriesAxis.TickLabelSkip.HasValue)
        {
            TickLabelSkipElement tickLabelSkip = new TickLabelSkipElement();
            element.a(new XmlNode[] { tickLabelSkip });
            // The explicit cast sends the value to the IntValueNode helper in this file, which
            // calls the node only when the nullable has a value; HasValue is already true here.
            WriteIntValue(seriesAxis.TickLabelSkip, (IntValueNode)tickLabelSkip);
        }
        if (seriesAxis.TickMarkSkip.HasValue)
        {
            TickMarkSkipElement tickMarkSkip = new TickMarkSkipElement();
            element.a(new XmlNode[] { tickMarkSkip });
            WriteIntValue(seriesAxis.TickMarkSkip, (IntValueNode)tickMarkSkip);
        }
    }
    /// <summary>
    /// Reads every child of the element and assigns the matching property by local name. Children
    /// may come in any order; a name that repeats overwrites the earlier result, so the last one
    /// wins, and names not listed are skipped. Properties with no matching child keep whatever the
    /// passed-in SeriesAxis already held, so the caller decides the starting values by what it
    /// passes.
    /// </summary>
    public static void ReadSeriesAxis(SeriesAxisElement element, SeriesAxis seriesAxis, PictureProvider provider)
    {
        foreach (XmlNode item in element.ChildNodeArray())
        {
            switch (item.ElementLocalName())
            {
                case "tickMarkSkip":
                    {
                        System.Nullable<int> tickMarkSkip;
                        // The as cast yields null when the child's runtime type differs from the
                        // expected element class even though its local name matched; the second
                        // cast then selects the IntValueNode reader.
                        ReadIntValue((IntValueNode)(item as TickMarkSkipElement), out tickMarkSkip);
                        seriesAxis.TickMarkSkip = tickMarkSkip;
                        break;
                    }
                case "crossesAt":
                    {
                        System.Nullable<double> crossesAt;
                        ReadDoubleElement(item as CrossesAtElement, out crossesAt);
                        seriesAxis.CrossesAt = crossesAt;
                        break;
                    }
                case "crosses":
                    {
                        System.Nullable<CrossesType> crosses;
                        ReadCrosses(item as CrossesElement, out crosses);
                        seriesAxis.Crosses = crosses;
                        break;
                    }
                case "tickLblSkip":
                    {
                        System.Nullable<int> tickLabelSkip;
                        ReadIntValue((IntValueNode)(item as TickLabelSkipElement), out tickLabelSkip);
                        seriesAxis.TickLabelSkip = tickLabelSkip;
                        break;
                    }
                case "axId":
                    {
                        System.Nullable<int> axisId;
                        ReadAxisId(item as AxisIdElement, out axisId);
                        seriesAxis.AxisId = axisId;
                        break;
                    }
                case "axPos":
                    {
                        System.Nullable<AxisPositionType> axisPosition;
                        ReadAxisPosition(item as AxisPositionElement, out axisPosition);
                        seriesAxis.AxisPosition = axisPosition;
                        break;
                    }
                case "spPr":
                    {
                        // A new ShapeProperties is created for each spPr child before it is read,
                        // so a second spPr replaces the first instead of merging into it; the same
                        // holds for the other object-valued branches such as majorGridlines,
                        // scaling, txPr and title.
                        seriesAxis.ChartShapeProperties = new ShapeProperties();
                        ReadShapeProperties(item as ShapePropertiesElement, seriesAxis.ChartShapeProperties, provider);
                        break;
                    }
                case "crossAx":
                    {
                        System.Nullable<int> crossingAxis;
                        ReadIntElement(item as CrossingAxisElement, out crossingAxis);
                        seriesAxis.CrossingAxis = crossingAxis;
                        break;
                    }
                case "delete":
                    {
                        System.Nullable<bool> delete;
                        ReadDeleteFlag(item as DeleteElement, out delete);
                        seriesAxis.Delete = delete;
                        break;
                    }
                case "majorGridlines":
                    {
                        seriesAxis.MajorGridlines = new ChartLines();
                        ReadHighLowLines(item as MajorGridlinesElement, seriesAxis.MajorGridlines, provider);
                        break;
                    }
                case "majorTickMark":
                    {
                        System.Nullable<TickMarkType> majorTickMark;
                        ReadTickMarkAttribute(item as MajorTickMarkElement, out majorTickMark);
                        seriesAxis.MajorTickMark = majorTickMark;
                        break;
                    }
                case "minorGridlines":
                    {
                        seriesAxis.MinorGridlines = new ChartLines();
                        ReadDropLines(item as MinorGridlinesElement, seriesAxis.MinorGridlines, provider);
                        break;
                    }
                case "minorTickMark":
                    {
                        System.Nullable<TickMarkType> minorTickMark;
                        ReadTickMarkNode(item as MinorTickMarkElement, out minorTickMark);
                        seriesAxis.MinorTickMark = minorTickMark;
                        break;
                    }
                case "numFmt":
                    {
                        string text;
                        // The reader's out string is stored as it comes, so whatever it yields,
                        // null included, becomes the numbering format.
                        ReadFormatCode(item as NumberFormatElement, out text);
                        seriesAxis.NumberingFormat = text;
                        break;
                    }
                case "scaling":
                    {
                        seriesAxis.Scaling = new Scaling();
                        // Scaling is the only object-valued branch in this switch whose reader is
                        // not given the provider.
                        ReadScaling(item as ScalingElement, seriesAxis.Scaling);
                        break;
                    }
                case "txPr":
                    {
                        seriesAxis.TextProperties = new TextBody();
                        ReadTextBodyAlt(item as TextBodyElement2, seriesAxis.TextProperties, provider);
                        break;
                    }
                case "tickLblPos":
                    {
                        System.Nullable<TickLabelPositionType> tickLabelPosition;
                        ReadTickLabelPosition(item as TickLabelPositionElement, out tickLabelPosition);
                        seriesAxis.TickLabelPosition = tickLabelPosition;
                        break;
                    }
                case "title":
                    {
                        seriesAxis.Title = new Title();
                        ReadTitle(item as TitleElement, seriesAxis.Title, provider);
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Upcasting to ChartLinesBase makes overload resolution pick the base-typed WriteChartLines;
    /// without the cast the call would bind to this same overload and recurse until the stack
    /// overflows.
    /// </summary>
    public static void WriteChartLines(ChartLines chartLines, SeriesLinesElement element, WriteContext context)
    {
        WriteChartLines(chartLines, (ChartLinesBase)element, context);
    }
    /// <summary>
    /// Same upcast for the read direction, routing to the ChartLinesBase reader rather than back
    /// into this method.
    /// </summary>
    public static void ReadChartLines(SeriesLinesElement element, ChartLines chartLines, PictureProvider provider)
    {
        ReadChartLines((ChartLinesBase)element, chartLines, provider);
    }
    /// <summary>
    /// Text and StringReference are checked independently, so both children are written when both
    /// are set, the literal value first. The text goes into a NumericValueElement through
    /// SetValueText, the element type ReadSeriesText reads back from a child named v.
    /// </summary>
    public static void WriteSeriesText(SeriesText seriesText, SeriesTextElement element)
    {
        if (seriesText.Text != null)
        {
            NumericValueElement value = new NumericValueElement();
            element.a(new XmlNode[] { value });
            SetValueText(seriesText.Text, value);
        }
        if (seriesText.StringReference != null)
        {
            StringReferenceElement stringReference = new StringReferenceElement();
            element.a(new XmlNode[] { stringReference });
            WriteStringReference(seriesText.StringReference, stringReference);
        }
    }
    /// <summary>
    /// Only two child names are recognized: v sets Text, and strRef builds a fresh StringReference;
    /// anything else is ignored. A repeated child overwrites the earlier result. Neither property
    /// is cleared when its child is absent, so prior values on the passed-in object stay.
    /// </summary>
    public static void ReadSeriesText(SeriesTextElement element, SeriesText seriesText)
    {
        foreach (XmlNode item in element.ChildNodeArray())
        {
            string name;
            // A child whose local name is null skips both comparisons and changes nothing.
            if ((name = item.ElementLocalName()) != null)
            {
                // The negated test puts the strRef handling in the first branch and the v handling
                // in the else branch; the effect is the same as a switch on the two names.
                if (!(name == "v"))
                {
                    if (name == "strRef")
                    {
                        seriesText.StringReference = new StringReference();
                        ReadStringReference(item as StringReferenceElement, seriesText.StringReference);
                    }
                }
                else
                {
                    string text;
                    GetValueText(item as NumericValueElement, out text);
                    seriesText.Text = text;
                }
            }
        }
    }
    /// <summary>
    /// Nothing is passed to the element when value is null. A set value is cast to ShapeType3 by
    /// its underlying number before EnumConverter&lt;ShapeType3&gt;.b, so the carried value is that
    /// number: a member numbered 3 arrives as the ShapeType3 member numbered 3.
    /// </summary>
    public static void WriteShapeType(System.Nullable<Valrozo.Documents.Drawing.Charts.ShapeType> value, ShapeElement2 element)
    {
        if (value.HasValue)
        {
            element.a(EnumConverter<ShapeType3>.b((ShapeType3)value.Value));
        }
    }
    /// <summary>
    /// The out value is set to null first so it is always assigned; it changes only when the
    /// element has a value object that reports HasValueCore, which is then cast back to ShapeType
    /// by its underlying number.
    /// </summary>
    public static void ReadShapeType(ShapeElement2 element, out System.Nullable<Valrozo.Documents.Drawing.Charts.ShapeType> value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<Valrozo.Documents.Drawing.Charts.ShapeType>((Valrozo.Documents.Drawing.Charts.ShapeType)element.a().a());
        }
    }
    /// <summary>
    /// Writes BlackWhiteMode and then up to eight children in a fixed order: transform, preset
    /// geometry, fill, outline, effect list, effect DAG, scene 3D and shape 3D. BlackWhiteMode goes
    /// to the element through a non-array a call rather than as a child node. Only the fill,
    /// outline and effect-list writers receive the context.
    /// </summary>
    public static void WriteShapeProperties(ShapeProperties shapeProperties, ShapeElement element, WriteContext context)
    {
        if (shapeProperties.BlackWhiteMode.HasValue)
        {
            element.a(EnumConverter<PatternColorMode>.b((PatternColorMode)shapeProperties.BlackWhiteMode.Value));
        }
        if (shapeProperties.Transform2D != null)
        {
            Transform2DElement transform = new Transform2DElement();
            element.a(new XmlNode[] { transform });
            DrawingMapper.WriteTransform2D(shapeProperties.Transform2D, transform);
        }
        if (shapeProperties.PresetGeometry != null)
        {
            PresetGeometryElement presetGeometry = new PresetGeometryElement();
            element.a(new XmlNode[] { presetGeometry });
            DrawingMapper.WritePresetGeometry(shapeProperties.PresetGeometry, presetGeometry);
        }
        if (shapeProperties.Fill != null)
        {
            // Unlike the other blocks, the fill object builds its own element through
            // ToXmlElement, so the runtime fill type decides which element is produced; the reader
            // maps noFill, solidFill, gradFill, blipFill, pattFill and grpFill back to separate
            // types.
            element.a(new XmlNode[] { shapeProperties.Fill.ToXmlElement(context) });
        }
        if (shapeProperties.Outline != null)
        {
            LineElement outline = new LineElement();
            element.a(new XmlNode[] { outline });
            DrawingMapper.WriteLineProperties(shapeProperties.Outline, outline, context);
        }
        if (shapeProperties.EffectList != null)
        {
            EffectListElement effectList = new EffectListElement();
            element.a(new XmlNode[] { effectList });
            DrawingMapper.a(shapeProperties.EffectList, effectList, context);
        }
        if (shapeProperties.EffectDag != null)
        {
            EffectDagElement effectDag = new EffectDagElement();
            element.a(new XmlNode[] { effectDag });
            DrawingMapper.a(shapeProperties.EffectDag, effectDag);
        }
        if (shapeProperties.Scene3DType != null)
        {
            Scene3DNode scene3D = new Scene3DNode();
            element.a(new XmlNode[] { scene3D });
            DrawingMapper.a(shapeProperties.Scene3DType, scene3D);
        }
        if (shapeProperties.Shape3DType != null)
        {
            Shape3DNode shape3D = new Shape3DNode();
            element.a(new XmlNode[] { shape3D });
            DrawingMapper.a(shapeProperties.Shape3DType, shape3D);
        }
    }
    /// <summary>
    /// BlackWhiteMode is read from the element's own value before the children, then each child is
    /// matched by local name and unknown names are skipped. All six fill names assign the single
    /// Fill property, so with several fill children the last wins: solidFill followed by noFill
    /// leaves a NoFill. Properties without a matching child keep their prior values.
    /// </summary>
    public static void ReadShapeProperties(ShapeElement element, ShapeProperties shapeProperties, PictureProvider provider)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            // The stored value is cast to BlackWhiteModeType by its underlying number, and only
            // when a value is present.
            shapeProperties.BlackWhiteMode = new System.Nullable<BlackWhiteModeType>((BlackWhiteModeType)element.a().a());
        }
        foreach (XmlNode item in element.ChildNodeArray())
        {
            switch (item.ElementLocalName())
            {
                case "sp3d":
                    shapeProperties.Shape3DType = new Shape3D();
                    DrawingMapper.a(item as Shape3DNode, shapeProperties.Shape3DType);
                    break;
                case "ln":
                    shapeProperties.Outline = new LineProperties();
                    DrawingMapper.ReadLineProperties(item as LineElement, shapeProperties.Outline);
                    break;
                case "gradFill":
                    shapeProperties.Fill = new GradientFill();
                    // The as cast on Fill cannot yield null here because Fill was assigned a
                    // GradientFill on the line before; the same holds for each fill branch below.
                    DrawingMapper.a(item as GradientFillElement, shapeProperties.Fill as GradientFill);
                    break;
                case "scene3d":
                    shapeProperties.Scene3DType = new Scene3D();
                    DrawingMapper.a(item as Scene3DNode, shapeProperties.Scene3DType);
                    break;
                case "prstGeom":
                    shapeProperties.PresetGeometry = new PresetGeometry();
                    DrawingMapper.ReadPresetGeometry(item as PresetGeometryElement, shapeProperties.PresetGeometry);
                    break;
                case "noFill":
                    shapeProperties.Fill = new NoFill();
                    DrawingMapper.ReadNoFill(item as NoFillElement, shapeProperties.Fill as NoFill);
                    break;
                case "solidFill":
                    shapeProperties.Fill = new SolidFill();
                    DrawingMapper.ReadSolidFill(item as SolidFillElement, shapeProperties.Fill as SolidFill);
                    break;
                case "blipFill":
                    shapeProperties.Fill = new BlipFill();
                    // blipFill is the only fill branch whose reader receives the provider;
                    // effectLst is the only other branch in this switch that passes it on.
                    DrawingMapper.ReadBlipFill(item as BlipFillElement, shapeProperties.Fill as BlipFill, provider);
                    break;
                case "pattFill":
                    shapeProperties.Fill = new PatternFill();
                    DrawingMapper.ReadPatternFill(item as PatternFillElement2, shapeProperties.Fill as PatternFill);
                    break;
                case "grpFill":
                    shapeProperties.Fill = new XmlFillStyle();
                    DrawingMapper.ApplyShapeTarget(item as FillStyleElement, shapeProperties.Fill as XmlFillStyle);
                    break;
                case "effectLst":
                    shapeProperties.EffectList = new EffectList();
                    DrawingMapper.a(item as EffectListElement, shapeProperties.EffectList, provider);
                    break;
                case "effectDag":
                    shapeProperties.EffectDag = new EffectContainer();
                    DrawingMapper.a(item as EffectDagElement, shapeProperties.EffectDag);
                    break;
                case "xfrm":
                    // For "xfrm", a new Transform2D is assigned and filled from the element.
                    shapeProperties.Transform2D = new Transform2D();
                    DrawingMapper.ReadTransform2D(item as Transform2DElement, shapeProperties.Transform2D);
                    break;
            }
        }
    }
    /// <summary>
    /// Unlike WriteIntValue and WriteByteValue, which make no call when unset, the boolean writers
    /// always call element.a and pass null when value has no value. False still goes through
    /// BoolValue.a, so only a missing value leads to a null argument.
    /// </summary>
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeA element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    /// <summary>
    /// A present value is stored and the method returns at once; without the return the trailing
    /// assignment would reset it to null. When the element has no value object or it reports no
    /// value, the out parameter becomes null.
    /// </summary>
    public static void ReadBoolValue(BooleanValueNodeA element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    /// <summary>
    /// Same write pattern as the BooleanValueNodeA overload; the overloads for B through N and
    /// SmoothElement differ only in parameter type, so the static type of the caller's element
    /// chooses which one runs.
    /// </summary>
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeB element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    /// <summary>
    /// Read counterpart for the B node type, with the same early return and null fallback.
    /// </summary>
    public static void ReadBoolValue(BooleanValueNodeB element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeC element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeC element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeD element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeD element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeE element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeE element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    /// <summary>
    /// Identical to the other boolean writers: a null argument reaches the element when value is
    /// unset.
    /// </summary>
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeF element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeF element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeG element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeG element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeH element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    /// <summary>
    /// The early return keeps a read value from being overwritten by the null fallback.
    /// </summary>
    public static void ReadBoolValue(BooleanValueNodeH element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeI element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeI element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeJ element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeJ element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    /// <summary>
    /// Identical to the other boolean writers: a null argument reaches the element when value is
    /// unset.
    /// </summary>
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeK element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeK element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeL element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeL element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeM element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    public static void ReadBoolValue(BooleanValueNodeM element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    public static void WriteBoolValue(System.Nullable<bool> value, BooleanValueNodeN element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    /// <summary>
    /// Same read shape as every boolean overload: the out parameter is null unless the element
    /// holds a value.
    /// </summary>
    public static void ReadBoolValue(BooleanValueNodeN element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    /// <summary>
    /// Upcasts to SurfaceBase so the call binds to the base-typed surface writer instead of
    /// recursing into this overload.
    /// </summary>
    public static void WriteSurface(Surface surface, SideWallElement element, WriteContext context)
    {
        WriteSurface(surface, (SurfaceBase)element, context);
    }
    /// <summary>
    /// Same upcast on the read side, passing the provider through to the base-typed reader.
    /// </summary>
    public static void ReadSurface(SideWallElement element, Surface surface, PictureProvider provider)
    {
        ReadSurface((SurfaceBase)element, surface, provider);
    }
    /// <summary>
    /// Calls the element only when a value is present; an unset byte makes this method do nothing.
    /// </summary>
    public static void WriteByteValue(System.Nullable<byte> value, ByteValueNode element)
    {
        if (value.HasValue)
        {
            element.a(ByteValue.a(value.Value));
        }
    }
    /// <summary>
    /// The out value starts null and is replaced only when the element's value object exists and
    /// reports HasValueCore.
    /// </summary>
    public static void ReadByteValue(ByteValueNode element, out System.Nullable<byte> value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<byte>(element.a().a());
        }
    }
    /// <summary>
    /// Nothing is written for null; a set value is cast by its underlying number to DisplayBlanks2
    /// before conversion.
    /// </summary>
    public static void WriteSizeRepresents(System.Nullable<SizeRepresentsType> value, SizeRepresentsElement element)
    {
        if (value.HasValue)
        {
            element.a(EnumConverter<DisplayBlanks2>.b((DisplayBlanks2)value.Value));
        }
    }
    /// <summary>
    /// The read side casts the stored enum back to SizeRepresentsType by its underlying number,
    /// leaving null when no value is present.
    /// </summary>
    public static void ReadSizeRepresents(SizeRepresentsElement element, out System.Nullable<SizeRepresentsType> value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<SizeRepresentsType>((SizeRepresentsType)element.a().a());
        }
    }
    /// <summary>
    /// Used above for tickLblSkip and tickMarkSkip; like the byte writer it makes no call when the
    /// value is unset, unlike the boolean and double writers.
    /// </summary>
    public static void WriteIntValue(System.Nullable<int> value, IntValueNode element)
    {
        if (value.HasValue)
        {
            element.a(IntConverter.a(value.Value));
        }
    }
    /// <summary>
    /// ReadSeriesAxis relies on this to leave TickMarkSkip or TickLabelSkip null when the matching
    /// child carries no value.
    /// </summary>
    public static void ReadIntValue(IntValueNode element, out System.Nullable<int> value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<int>(element.a().a());
        }
    }
    /// <summary>
    /// SmoothElement uses the same always-call boolean pattern as the lettered node types.
    /// </summary>
    public static void WriteBoolValue(System.Nullable<bool> value, SmoothElement element)
    {
        BoolValue boolValue = null;
        if (value.HasValue)
        {
            boolValue = BoolValue.a(value.GetValueOrDefault());
        }
        element.a(boolValue);
    }
    /// <summary>
    /// Same early-return read as the other boolean readers; an absent value yields null.
    /// </summary>
    public static void ReadBoolValue(SmoothElement element, out System.Nullable<bool> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<bool>(element.a().a());
            return;
        }
        value = null;
    }
    /// <summary>
    /// Like the boolean writers, always calls element.a and passes null for an unset value, so a
    /// null input still reaches the element.
    /// </summary>
    public static void WriteDoubleValue(System.Nullable<double> value, DoubleValueNode element)
    {
        DoubleValue2 doubleValue = null;
        if (value.HasValue)
        {
            doubleValue = DoubleValue2.a(value.GetValueOrDefault());
        }
        element.a(doubleValue);
    }
    /// <summary>
    /// The early return keeps a read value from being overwritten by the null fallback below.
    /// </summary>
    public static void ReadDoubleValue(DoubleValueNode element, out System.Nullable<double> value)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new System.Nullable<double>(element.a().a());
            return;
        }
        value = null;
    }
}

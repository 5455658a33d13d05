/*
 * Converts chart settings between model objects and XML element trees: titles, trendlines and
 * their labels, up/down bars, value axes, and a few nullable scalar settings. Most Write methods
 * check each optional model property in a fixed sequence. When one is set, they create the
 * matching child node, pass it to the target element and then fill it through a dedicated helper,
 * threading the WriteContext down. Read methods walk the element's children, dispatch on local
 * name and build a fresh model object or out value for each recognised child, passing the
 * PictureProvider on to shape and text readers. Scalar pairs move values between nullable model
 * enums and element enums by numeric cast.
 */
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal partial class ChartSerializer
{
    /// <summary>
    /// Writes a nullable time unit. A null value returns before the element is touched. Otherwise
    /// the value is cast to TimeUnit by its underlying number before conversion, so TimeUnitType
    /// and TimeUnit must keep matching numeric values member for member.
    /// </summary>
    public static void WriteTimeUnit(TimeUnitType? value, ValueElement element)
    {
        if (!value.HasValue)
            return;
        element.a(EnumConverter<TimeUnit>.b((TimeUnit) value.Value));
    }

    /// <summary>
    /// Reads the time unit back with the inverse numeric cast. The out value is set to null first,
    /// so it stays null when element.a() is null or reports no value through HasValueCore.
    /// </summary>
    public static void ReadTimeUnit(ValueElement element, out TimeUnitType? value)
    {
        value = new TimeUnitType?();
        if (element.a() == null || !element.a().HasValueCore())
            return;
        value = new TimeUnitType?((TimeUnitType) element.a().a());
    }

    /// <summary>
    /// Writes each set part of a title in this order: text, layout, overlay, shape properties, text
    /// properties. Each child is created inside the one-element array and filled only after it has
    /// been passed to the element, so the helper works on a node already attached to the call. A
    /// null or unset property adds no child.
    /// </summary>
    public static void WriteTitle(Title title, TitleElement element, WriteContext context)
    {
        if (title.ChartText != null)
        {
            ChartTextElement child;
            element.a(new XmlNode[1]
            {
                (child = new ChartTextElement())
            });
            WriteChartText(title.ChartText, child, context);
        }
        if (title.Layout != null)
        {
            LayoutElement child;
            element.a(new XmlNode[1]
            {
                (child = new LayoutElement())
            });
            WriteLayout(title.Layout, child);
        }
        // Overlay is a bool?, so false is still written; only null skips the child.
        bool? overlay = title.Overlay;
        if (overlay.HasValue)
        {
            BoolValueElement3 child;
            element.a(new XmlNode[1]
            {
                (child = new BoolValueElement3())
            });
            WriteBoolValue(title.Overlay, child);
        }
        if (title.ChartShapeProperties != null)
        {
            ShapePropertiesElement child;
            element.a(new XmlNode[1]
            {
                (child = new ShapePropertiesElement())
            });
            WriteShapeProperties(title.ChartShapeProperties, child, context);
        }
        if (title.TextProperties != null)
        {
            TextBodyElement2 child;
            element.a(new XmlNode[1]
            {
                (child = new TextBodyElement2())
            });
            WriteTextBodyAlt(title.TextProperties, child, context);
        }
    }

    /// <summary>
    /// Rebuilds a title from its children in whatever order they appear. A repeated child replaces
    /// the earlier result, because each case assigns a new object. Unknown names are skipped.
    /// </summary>
    public static void ReadTitle(TitleElement element, Title title, PictureProvider pictures)
    {
        foreach (XmlNode xmlNode in element.ChildNodeArray())
        {
            string str;
            // A child whose local name is null never enters the switch.
            if ((str = xmlNode.ElementLocalName()) != null)
            {
                switch (str)
                {
                    case "spPr":
                        title.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                        ReadShapeProperties((ShapePropertiesElement) xmlNode, title.ChartShapeProperties, pictures);
                        continue;
                    case "tx":
                        title.ChartText = new ChartText();
                        ReadChartText((ChartTextElement) xmlNode, title.ChartText, pictures);
                        continue;
                    case "layout":
                        title.Layout = new Layout();
                        ReadLayout((LayoutElement) xmlNode, title.Layout);
                        continue;
                    case "overlay":
                        bool? overlay;
                        ReadBoolValue((BoolValueElement3) xmlNode, out overlay);
                        title.Overlay = overlay;
                        continue;
                    // Only "txPr" breaks out of the switch. Every other case uses continue, so the
                    // text-body read after the switch runs for txPr children alone.
                    case "txPr":
                        break;
                    default:
                        continue;
                }
                title.TextProperties = new TextBody();
                ReadTextBodyAlt((TextBodyElement2) xmlNode, title.TextProperties, pictures);
            }
        }
    }

    /// <summary>
    /// Unlike the enum writers, this always calls the element: a null double passes null instead of
    /// returning early.
    /// </summary>
    public static void WriteDouble(double? value, DoubleNode3 element)
    {
        element.a(value.HasValue ? DoubleValue2.a(value.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// The result is null when element.a() is null or its HasValueCore is false. Otherwise it is
    /// the inner value, for example 2.5 stays 2.5.
    /// </summary>
    public static void ReadDouble(DoubleNode3 element, out double? value)
    {
        if (element.a() == null || !element.a().HasValueCore())
        {
            value = new double?();
        }
        else
        {
            value = new double?(element.a().a());
        }
    }

    /// <summary>
    /// Casts LayoutModeType to ScaleType by underlying number before conversion, so the two enums
    /// must agree numerically. Null writes nothing.
    /// </summary>
    public static void WriteLayoutMode(LayoutModeType? value, LayoutModeNode element)
    {
        if (!value.HasValue)
            return;
        element.a(EnumConverter<ScaleType>.b((ScaleType) value.Value));
    }

    /// <summary>
    /// Inverse of WriteLayoutMode. It starts from null and casts the stored number back to
    /// LayoutModeType only when a value is present.
    /// </summary>
    public static void ReadLayoutMode(LayoutModeNode element, out LayoutModeType? value)
    {
        value = new LayoutModeType?();
        if (element.a() == null || !element.a().HasValueCore())
            return;
        value = new LayoutModeType?((LayoutModeType) element.a().a());
    }

    /// <summary>
    /// Writes a trendline's set properties in this fixed sequence: name, shape, type, order,
    /// period, forward, backward, intercept, R-squared flag, equation flag, label. Reordering the
    /// blocks changes the order in which children reach the element.
    /// </summary>
    public static void WriteTrendline(Trendline trendline, TrendlineElement element, WriteContext context)
    {
        if (trendline.TrendlineName != null)
        {
            TrendlineNameNode child;
            element.a(new XmlNode[1]
            {
                (child = new TrendlineNameNode())
            });
            WriteTrendlineName(trendline.TrendlineName, child);
        }
        if (trendline.ChartShapeProperties != null)
        {
            ShapePropertiesElement child;
            element.a(new XmlNode[1]
            {
                (child = new ShapePropertiesElement())
            });
            WriteShapeProperties(trendline.ChartShapeProperties, child, context);
        }
        TrendlineType? trendlineType = trendline.TrendlineType;
        if (trendlineType.HasValue)
        {
            TrendlineTypeNode child;
            element.a(new XmlNode[1]
            {
                (child = new TrendlineTypeNode())
            });
            WriteTrendlineType(trendline.TrendlineType, child);
        }
        // PolynomialOrder is widened to int? only to test for presence. For example, an order of 3
        // gives 3 and the child is written, while null skips it. The helper still receives the
        // original byte? value.
        byte? polynomialOrder = trendline.PolynomialOrder;
        int? order = polynomialOrder.HasValue ? new int?((int) polynomialOrder.GetValueOrDefault()) : new int?();
        if (order.HasValue)
        {
            ByteElement child;
            element.a(new XmlNode[1]
            {
                (child = new ByteElement())
            });
            WriteByteValue(trendline.PolynomialOrder, child);
        }
        int? period = trendline.Period;
        if (period.HasValue)
        {
            IntValueElement child;
            element.a(new XmlNode[1]
            {
                (child = new IntValueElement())
            });
            WriteIntValue(trendline.Period, child);
        }
        // Forward and Backward each go through their own helper and node type, even though both
        // are nullable doubles.
        double? forward = trendline.Forward;
        if (forward.HasValue)
        {
            ForwardNode child;
            element.a(new XmlNode[1]
            {
                (child = new ForwardNode())
            });
            WriteDoubleAttribute(trendline.Forward, child);
        }
        double? backward = trendline.Backward;
        if (backward.HasValue)
        {
            BackwardNode child;
            element.a(new XmlNode[1]
            {
                (child = new BackwardNode())
            });
            WriteOptionalDoubleValue(trendline.Backward, child);
        }
        double? intercept = trendline.Intercept;
        if (intercept.HasValue)
        {
            DoubleElement child;
            element.a(new XmlNode[1]
            {
                (child = new DoubleElement())
            });
            WriteDoubleElement(trendline.Intercept, child);
        }
        if (trendline.DisplayRSquaredValue.HasValue)
        {
            DisplayRSquaredNode child;
            element.a(new XmlNode[1]
            {
                (child = new DisplayRSquaredNode())
            });
            WriteBooleanValue(trendline.DisplayRSquaredValue, child);
        }
        if (trendline.DisplayEquation.HasValue)
        {
            DisplayEquationNode child;
            element.a(new XmlNode[1]
            {
                (child = new DisplayEquationNode())
            });
            WriteBooleanFlag(trendline.DisplayEquation, child);
        }
        if (trendline.TrendlineLabel != null)
        {
            TrendlineLabelNode child;
            element.a(new XmlNode[1]
            {
                (child = new TrendlineLabelNode())
            });
            WriteTrendlineLabel(trendline.TrendlineLabel, child, context);
        }
    }

    /// <summary>
    /// Switching on a null local name matches no case, so such children fall to default and are
    /// ignored, like unknown names. A repeated child overwrites the earlier value, and a child that
    /// is present but empty can reset a property to null.
    /// </summary>
    public static void ReadTrendline(TrendlineElement element, Trendline trendline, PictureProvider pictures)
    {
        foreach (XmlNode xmlNode in element.ChildNodeArray())
        {
            string tag = xmlNode.ElementLocalName();
            switch (tag)
            {
                case "backward":
                    double? backward;
                    ReadOptionalDoubleValue((BackwardNode) xmlNode, out backward);
                    trendline.Backward = backward;
                    continue;
                case "spPr":
                    trendline.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement) xmlNode, trendline.ChartShapeProperties, pictures);
                    continue;
                case "dispEq":
                    bool? displayEquation;
                    ReadBooleanFlag((DisplayEquationNode) xmlNode, out displayEquation);
                    trendline.DisplayEquation = displayEquation;
                    continue;
                case "dispRSqr":
                    bool? displayRSquared;
                    ReadBooleanValue((DisplayRSquaredNode) xmlNode, out displayRSquared);
                    trendline.DisplayRSquaredValue = displayRSquared;
                    continue;
                case "forward":
                    double? forward;
                    ReadDoubleAttribute((ForwardNode) xmlNode, out forward);
                    trendline.Forward = forward;
                    continue;
                case "intercept":
                    double? intercept;
                    ReadDoubleElement((DoubleElement) xmlNode, out intercept);
                    trendline.Intercept = intercept;
                    continue;
                case "period":
                    int? period;
                    ReadIntValue((IntValueElement) xmlNode, out period);
                    trendline.Period = period;
                    continue;
                case "order":
                    byte? order;
                    ReadByteValue((ByteElement) xmlNode, out order);
                    trendline.PolynomialOrder = order;
                    continue;
                case "trendlineLbl":
                    // A new label object is allocated for every trendlineLbl child, so only the
                    // last one survives.
                    trendline.TrendlineLabel = new TrendlineLabel();
                    ReadTrendlineLabel((TrendlineLabelNode) xmlNode, trendline.TrendlineLabel, pictures);
                    continue;
                case "name":
                    string trendlineName;
                    ReadTrendlineName((TrendlineNameNode) xmlNode, out trendlineName);
                    trendline.TrendlineName = trendlineName;
                    continue;
                case "trendlineType":
                    TrendlineType? trendlineType;
                    ReadTrendlineType((TrendlineTypeNode) xmlNode, out trendlineType);
                    trendline.TrendlineType = trendlineType;
                    continue;
                default:
                    continue;
            }
        }
    }

    /// <summary>
    /// Writes a trendline label in this order: layout, text, number format, shape, text properties.
    /// The number format is a string and is written whenever it is non-null, including when it is
    /// empty.
    /// </summary>
    public static void WriteTrendlineLabel(TrendlineLabel label, TrendlineLabelNode element, WriteContext context)
    {
        if (label.Layout != null)
        {
            LayoutElement child;
            element.a(new XmlNode[1]
            {
                (child = new LayoutElement())
            });
            WriteLayout(label.Layout, child);
        }
        if (label.ChartText != null)
        {
            ChartTextElement child;
            element.a(new XmlNode[1]
            {
                (child = new ChartTextElement())
            });
            WriteChartText(label.ChartText, child, context);
        }
        if (label.NumberingFormat != null)
        {
            NumberFormatElement child;
            element.a(new XmlNode[1]
            {
                (child = new NumberFormatElement())
            });
            WriteFormatCode(label.NumberingFormat, child);
        }
        if (label.ChartShapeProperties != null)
        {
            ShapePropertiesElement child;
            element.a(new XmlNode[1]
            {
                (child = new ShapePropertiesElement())
            });
            WriteShapeProperties(label.ChartShapeProperties, child, context);
        }
        if (label.TextProperties != null)
        {
            TextBodyElement2 child;
            element.a(new XmlNode[1]
            {
                (child = new TextBodyElement2())
            });
            WriteTextBodyAlt(label.TextProperties, child, context);
        }
    }

    /// <summary>
    /// Same dispatch pattern as ReadTitle. The number format comes back as a plain string, and txPr
    /// is again handled after the switch.
    /// </summary>
    public static void ReadTrendlineLabel(TrendlineLabelNode element, TrendlineLabel label, PictureProvider pictures)
    {
        foreach (XmlNode xmlNode in element.ChildNodeArray())
        {
            string str;
            if ((str = xmlNode.ElementLocalName()) != null)
            {
                switch (str)
                {
                    case "spPr":
                        label.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                        ReadShapeProperties((ShapePropertiesElement) xmlNode, label.ChartShapeProperties, pictures);
                        continue;
                    case "tx":
                        label.ChartText = new ChartText();
                        ReadChartText((ChartTextElement) xmlNode, label.ChartText, pictures);
                        continue;
                    case "layout":
                        label.Layout = new Layout();
                        ReadLayout((LayoutElement) xmlNode, label.Layout);
                        continue;
                    case "numFmt":
                        string numberingFormat;
                        ReadFormatCode((NumberFormatElement) xmlNode, out numberingFormat);
                        label.NumberingFormat = numberingFormat;
                        continue;
                    // This break is the only path to the TextProperties assignment below. The
                    // other cases continue past it.
                    case "txPr":
                        break;
                    default:
                        continue;
                }
                label.TextProperties = new TextBody();
                ReadTextBodyAlt((TextBodyElement2) xmlNode, label.TextProperties, pictures);
            }
        }
    }

    /// <summary>
    /// The name is stored as the node's text without any check, so whatever string the model holds
    /// is passed straight to SetText.
    /// </summary>
    public static void WriteTrendlineName(string value, TrendlineNameNode element)
    {
        element.SetText(value);
    }

    public static void ReadTrendlineName(TrendlineNameNode element, out string value)
    {
        value = element.Text();
    }

    /// <summary>
    /// Converts TrendlineType to TrendlineType2 by numeric cast, so both enums must share
    /// underlying values. A null type leaves the node empty.
    /// </summary>
    public static void WriteTrendlineType(TrendlineType? value, TrendlineTypeNode element)
    {
        if (!value.HasValue)
            return;
        element.a(EnumConverter<TrendlineType2>.b((TrendlineType2) value.Value));
    }

    /// <summary>
    /// Returns null unless element.a() exists and HasValueCore is true. Then the stored number is
    /// cast back to TrendlineType.
    /// </summary>
    public static void ReadTrendlineType(TrendlineTypeNode element, out TrendlineType? value)
    {
        value = new TrendlineType?();
        if (element.a() == null || !element.a().HasValueCore())
            return;
        value = new TrendlineType?((TrendlineType) element.a().a());
    }

    /// <summary>
    /// Up bars carry nothing beyond the shared bar content, so writing them is a straight
    /// delegation to WriteUpDownBarBase.
    /// </summary>
    public static void WriteUpDownBar(UpDownBar bar, UpDownBarNode element, WriteContext context)
    {
        WriteUpDownBarBase(bar, element, context);
    }

    /// <summary>
    /// Reading likewise delegates to the shared base reader, which picks up only shape properties.
    /// </summary>
    public static void ReadUpDownBar(UpDownBarNode element, UpDownBar bar, PictureProvider pictures)
    {
        ReadUpDownBarBase(element, bar, pictures);
    }

    /// <summary>
    /// Writes down bars, then gap width, then up bars. The up-bar block comes last and is skipped
    /// through an early return, so any new child added after it would not be written when UpBars is
    /// null.
    /// </summary>
    public static void WriteUpDownBars(UpDownBars bars, UpDownBarsElement element, WriteContext context)
    {
        if (bars.DownBars != null)
        {
            DownBarNode child;
            element.a(new XmlNode[1]
            {
                (child = new DownBarNode())
            });
            WriteUpDownBars(bars.DownBars, child, context);
        }
        // GapWidth is an int? in the model and is written through the index-value helper. A null
        // gap width adds no child.
        int? gapWidth = bars.GapWidth;
        if (gapWidth.HasValue)
        {
            GapWidthElement child;
            element.a(new XmlNode[1]
            {
                (child = new GapWidthElement())
            });
            WriteIndexValue(bars.GapWidth, child);
        }
        if (bars.UpBars == null)
            return;
        UpDownBarNode upBars;
        element.a(new XmlNode[1]
        {
            (upBars = new UpDownBarNode())
        });
        WriteUpDownBar(bars.UpBars, upBars, context);
    }

    /// <summary>
    /// Down and up bars each get a new UpDownBar per occurrence, so a repeated child replaces the
    /// earlier one. Null or unknown local names are ignored.
    /// </summary>
    public static void ReadUpDownBars(UpDownBarsElement element, UpDownBars bars, PictureProvider pictures)
    {
        foreach (XmlNode xmlNode in element.ChildNodeArray())
        {
            string str1;
            if ((str1 = xmlNode.ElementLocalName()) != null)
            {
                switch (str1)
                {
                    case "downBars":
                        bars.DownBars = new UpDownBar();
                        ReadUpDownBars((DownBarNode) xmlNode, bars.DownBars, pictures);
                        continue;
                    case "gapWidth":
                        ushort? gapWidth;
                        // The gap width is read as a ushort? and widened to int?, for example 150
                        // stays 150. An absent value stays null, and the widening itself cannot
                        // overflow.
                        ReadOptionalUShort((GapDepthBase) xmlNode, out gapWidth);
                        bars.GapWidth = gapWidth.HasValue ? new int?((int) gapWidth.GetValueOrDefault()) : new int?();
                        continue;
                    case "upBars":
                        bars.UpBars = new UpDownBar();
                        ReadUpDownBar((UpDownBarNode) xmlNode, bars.UpBars, pictures);
                        continue;
                    default:
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// The only content shared by up and down bars is shape properties. When ChartShapeProperties
    /// is null the element is left without children.
    /// </summary>
    public static void WriteUpDownBarBase(UpDownBar bar, UpDownBarBaseNode element, WriteContext context)
    {
        if (bar.ChartShapeProperties == null)
            return;
        ShapePropertiesElement child;
        element.a(new XmlNode[1]
        {
            (child = new ShapePropertiesElement())
        });
        WriteShapeProperties(bar.ChartShapeProperties, child, context);
    }

    /// <summary>
    /// Scans every child but acts only on "spPr". When several occur, the last one wins because
    /// each creates a new ShapeProperties.
    /// </summary>
    public static void ReadUpDownBarBase(UpDownBarBaseNode element, UpDownBar bar, PictureProvider pictures)
    {
        foreach (XmlNode xmlNode in element.ChildNodeArray())
        {
            string key = xmlNode.ElementLocalName();
            string str = key;
            if (key != null && str == "spPr")
            {
                bar.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                ReadShapeProperties((ShapePropertiesElement) xmlNode, bar.ChartShapeProperties, pictures);
            }
        }
    }

    /// <summary>
    /// Always calls the element: a null flag is passed as null, and a set flag, true or false, is
    /// converted first.
    /// </summary>
    public static void WriteBool(bool? value, BoolNode element)
    {
        element.a(value.HasValue ? BoolValue.a(value.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// Yields null when element.a() is null or has no value. Otherwise it copies the stored
    /// boolean, so an explicit false is kept distinct from absent.
    /// </summary>
    public static void ReadBool(BoolNode element, out bool? value)
    {
        if (element.a() == null || !element.a().HasValueCore())
        {
            value = new bool?();
        }
        else
        {
            value = new bool?(element.a().a());
        }
    }

    /// <summary>
    /// Casts the node to ChartBase and reuses the text-value writer for the name container.
    /// </summary>
    public static void WriteChartBase(NameContainer container, ChartBaseNode node)
    {
        WriteTextValue(container, (ChartBase) node);
    }

    /// <summary>
    /// Mirror of WriteChartBase: reads through the same ChartBase cast into the container.
    /// </summary>
    public static void ReadChartBase(ChartBaseNode node, NameContainer container)
    {
        ReadTextValue((ChartBase) node, container);
    }

    /// <summary>
    /// Writes a value axis from its optional settings in a fixed sequence. The sequence starts with
    /// axis id, scaling, delete, position, gridlines, title and number format. Tick marks, tick
    /// label position, shape and text properties follow. Crossing axis, crosses, crosses-at,
    /// cross-between and major and minor unit come next, and display units come last. Nullable
    /// value-type settings are tested with HasValue, so zero or false still produce a child.
    /// </summary>
    public static void WriteValueAxis(ValueAxis axis, ValueAxisElement element, WriteContext context)
    {
        int? axisId = axis.AxisId;
        if (axisId.HasValue)
        {
            AxisIdElement child;
            element.a(new XmlNode[1]
            {
                (child = new AxisIdElement())
            });
            WriteAxisId(axis.AxisId, child);
        }
        if (axis.Scaling != null)
        {
            ScalingElement child;
            element.a(new XmlNode[1]
            {
                (child = new ScalingElement())
            });
            WriteScaling(axis.Scaling, child);
        }
        bool? delete = axis.Delete;
        if (delete.HasValue)
        {
            DeleteElement child;
            element.a(new XmlNode[1]
            {
                (child = new DeleteElement())
            });
            WriteDeleteFlag(axis.Delete, child);
        }
        AxisPositionType? axisPosition = axis.AxisPosition;
        if (axisPosition.HasValue)
        {
            AxisPositionElement child;
            element.a(new XmlNode[1]
            {
                (child = new AxisPositionElement())
            });
            WriteAxisPosition(axis.AxisPosition, child);
        }
        // Major gridlines go through the high-low-lines writer and minor gridlines through the
        // drop-lines writer. Both are held as ChartLines in the model.
        if (axis.MajorGridlines != null)
        {
            MajorGridlinesElement child;
            element.a(new XmlNode[1]
            {
                (child = new MajorGridlinesElement())
            });
            WriteHighLowLines(axis.MajorGridlines, child, context);
        }
        if (axis.MinorGridlines != null)
        {
            MinorGridlinesElement child;
            element.a(new XmlNode[1]
            {
                (child = new MinorGridlinesElement())
            });
            WriteDropLines(axis.MinorGridlines, child, context);
        }
        if (axis.Title != null)
        {
            TitleElement child;
            element.a(new XmlNode[1]
            {
                (child = new TitleElement())
            });
            WriteTitle(axis.Title, child, context);
        }
        if (axis.NumberingFormat != null)
        {
            NumberFormatElement child;
            element.a(new XmlNode[1]
            {
                (child = new NumberFormatElement())
            });
            WriteFormatCode(axis.NumberingFormat, child);
        }
        TickMarkType? majorTickMark = axis.MajorTickMark;
        if (majorTickMark.HasValue)
        {
            MajorTickMarkElement child;
            element.a(new XmlNode[1]
            {
                (child = new MajorTickMarkElement())
            });
            WriteTickMarkAttribute(axis.MajorTickMark, child);
        }
        TickMarkType? minorTickMark = axis.MinorTickMark;
        if (minorTickMark.HasValue)
        {
            MinorTickMarkElement child;
            element.a(new XmlNode[1]
            {
                (child = new MinorTickMarkElement())
            });
            WriteTickMarkNode(axis.MinorTickMark, child);
        }
        TickLabelPositionType? tickLabelPosition = axis.TickLabelPosition;
        if (tickLabelPosition.HasValue)
        {
            TickLabelPositionElement child;
            element.a(new XmlNode[1]
            {
                (child = new TickLabelPositionElement())
            });
            WriteTickLabelPosition(axis.TickLabelPosition, child);
        }
        if (axis.ChartShapeProperties != null)
        {
            ShapePropertiesElement child;
            element.a(new XmlNode[1]
            {
                (child = new ShapePropertiesElement())
            });
            WriteShapeProperties(axis.ChartShapeProperties, child, context);
        }
        if (axis.TextProperties != null)
        {
            TextBodyElement2 child;
            element.a(new XmlNode[1]
            {
                (child = new TextBodyElement2())
            });
            WriteTextBodyAlt(axis.TextProperties, child, context);
        }
        // CrossingAxis holds an axis id, so 0 is a real value and is written. Only null skips the
        // child.
        int? crossingAxis = axis.CrossingAxis;
        if (crossingAxis.HasValue)
        {
            CrossingAxisElement child;
            element.a(new XmlNode[1]
            {
                (child = new CrossingAxisElement())
            });
            WriteIntElement(axis.CrossingAxis, child);
        }
        // Crosses and CrossesAt are each written whenever set. Nothing here stops both from
        // appearing at once.
        CrossesType? crosses = axis.Crosses;
        if (crosses.HasValue)
        {
            CrossesElement child;
            element.a(new XmlNode[1]
            {
                (child = new CrossesElement())
            });
            WriteCrosses(axis.Crosses, child);
        }
        double? crossesAt = axis.CrossesAt;
        if (crossesAt.HasValue)
        {
            CrossesAtElement child;
            element.a(new XmlNode[1]
            {
                (child = new CrossesAtElement())
            });
            WriteDoubleElement(axis.CrossesAt, child);
        }
        CrossBetweenType? crossBetween = axis.CrossBetween;
        if (crossBetween.HasValue)
        {
            CrossBetweenNode child;
            element.a(new XmlNode[1]
            {
                (child = new CrossBetweenNode())
            });
            WriteCrossBetween(axis.CrossBetween, child);
        }
        double? majorUnit = axis.MajorUnit;
        if (majorUnit.HasValue)
        {
            DoubleNode2 child;
            element.a(new XmlNode[1]
            {
                (child = new DoubleNode2())
            });
            WriteDoubleNode(axis.MajorUnit, child);
        }
        double? minorUnit = axis.MinorUnit;
        if (minorUnit.HasValue)
        {
            DoubleProperty child;
            element.a(new XmlNode[1]
            {
                (child = new DoubleProperty())
            });
            WriteDoubleProperty(axis.MinorUnit, child);
        }
        // Display units are the final child and are skipped through an early return, so anything
        // appended after this point would also be skipped when DisplayUnits is null.
        if (axis.DisplayUnits == null)
            return;
        DisplayUnitsNode displayUnits;
        element.a(new XmlNode[1]
        {
            (displayUnits = new DisplayUnitsNode())
        });
        WriteDisplayUnits(axis.DisplayUnits, displayUnits, context);
    }

    /// <summary>
    /// Children may come in any order, since each is matched by local name. The order of cases here
    /// does not matter. A repeated child overwrites the earlier value, and unknown or null names
    /// fall to default and are ignored.
    /// </summary>
    public static void ReadValueAxis(ValueAxisElement element, ValueAxis axis, PictureProvider pictures)
    {
        foreach (XmlNode xmlNode in element.ChildNodeArray())
        {
            string tag = xmlNode.ElementLocalName();
            switch (tag)
            {
                case "majorUnit":
                    double? majorUnit;
                    ReadDoubleNode((DoubleNode2) xmlNode, out majorUnit);
                    axis.MajorUnit = majorUnit;
                    continue;
                case "crosses":
                    CrossesType? crosses;
                    ReadCrosses((CrossesElement) xmlNode, out crosses);
                    axis.Crosses = crosses;
                    continue;
                case "crossesAt":
                    double? crossesAt;
                    ReadDoubleElement((CrossesAtElement) xmlNode, out crossesAt);
                    axis.CrossesAt = crossesAt;
                    continue;
                case "crossBetween":
                    CrossBetweenType? crossBetween;
                    ReadCrossBetween((CrossBetweenNode) xmlNode, out crossBetween);
                    axis.CrossBetween = crossBetween;
                    continue;
                case "minorUnit":
                    double? minorUnit;
                    ReadDoubleProperty((DoubleProperty) xmlNode, out minorUnit);
                    axis.MinorUnit = minorUnit;
                    continue;
                case "dispUnits":
                    axis.DisplayUnits = new DisplayUnits();
                    ReadDisplayUnits((DisplayUnitsNode) xmlNode, axis.DisplayUnits, pictures);
                    continue;
                case "axId":
                    int? axisId;
                    ReadAxisId((AxisIdElement) xmlNode, out axisId);
                    axis.AxisId = axisId;
                    continue;
                case "axPos":
                    AxisPositionType? axisPosition;
                    ReadAxisPosition((AxisPositionElement) xmlNode, out axisPosition);
                    axis.AxisPosition = axisPosition;
                    continue;
                case "spPr":
                    axis.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement) xmlNode, axis.ChartShapeProperties, pictures);
                    continue;
                case "crossAx":
                    int? crossingAxis;
                    ReadIntElement((CrossingAxisElement) xmlNode, out crossingAxis);
                    axis.CrossingAxis = crossingAxis;
                    continue;
                case "delete":
                    bool? delete;
                    ReadDeleteFlag((DeleteElement) xmlNode, out delete);
                    axis.Delete = delete;
                    continue;
                // Major gridlines are read with the high-low-lines reader and minor gridlines with
                // the drop-lines reader, matching the writers used in WriteValueAxis.
                case "majorGridlines":
                    axis.MajorGridlines = new ChartLines();
                    ReadHighLowLines((MajorGridlinesElement) xmlNode, axis.MajorGridlines, pictures);
                    continue;
                case "majorTickMark":
                    TickMarkType? majorTickMark;
                    ReadTickMarkAttribute((MajorTickMarkElement) xmlNode, out majorTickMark);
                    axis.MajorTickMark = majorTickMark;
                    continue;
                case "minorGridlines":
                    axis.MinorGridlines = new ChartLines();
                    ReadDropLines((MinorGridlinesElement) xmlNode, axis.MinorGridlines, pictures);
                    continue;
                case "minorTickMark":
                    TickMarkType? minorTickMark;
                    ReadTickMarkNode((MinorTickMarkElement) xmlNode, out minorTickMark);
                    axis.MinorTickMark = minorTickMark;
                    continue;
                case "numFmt":
                    string numberingFormat;
                    ReadFormatCode((NumberFormatElement) xmlNode, out numberingFormat);
                    axis.NumberingFormat = numberingFormat;
                    continue;
                case "scaling":
                    axis.Scaling = new Scaling();
                    ReadScaling((ScalingElement) xmlNode, axis.Scaling);
                    continue;
                // Here txPr is handled inside the switch with continue, unlike the
                // break-after-switch pattern in ReadTitle and ReadTrendlineLabel.
                case "txPr":
                    axis.TextProperties = new TextBody();
                    ReadTextBodyAlt((TextBodyElement2) xmlNode, axis.TextProperties, pictures);
                    continue;
                case "tickLblPos":
                    TickLabelPositionType? tickLabelPosition;
                    ReadTickLabelPosition((TickLabelPositionElement) xmlNode, out tickLabelPosition);
                    axis.TickLabelPosition = tickLabelPosition;
                    continue;
                case "title":
                    axis.Title = new Title();
                    ReadTitle((TitleElement) xmlNode, axis.Title, pictures);
                    continue;
                default:
                    continue;
            }
        }
    }

    /// <summary>
    /// Casts the string to NumberDataSource and hands it to the shared content writer.
    /// </summary>
    public static void WriteNumberDataSource(string value, ValuesElement element)
    {
        WriteNumberDataSourceContent((NumberDataSource) value, element);
    }

    /// <summary>
    /// Fills the data source through the shared content reader, with no extra handling here.
    /// </summary>
    public static void ReadNumberDataSource(ValuesElement element, NumberDataSource dataSource)
    {
        ReadNumberDataSourceContent(element, dataSource);
    }

    /// <summary>
    /// Same shape as WriteBool for the vary-colors element: a null flag is passed through as null,
    /// not skipped.
    /// </summary>
    public static void WriteFlag(bool? value, VaryColorsElement element)
    {
        element.a(value.HasValue ? BoolValue.a(value.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// Null when element.a() is null or has no value, otherwise the stored flag. A present false
    /// stays false, which keeps it distinct from an absent setting.
    /// </summary>
    public static void ReadFlag(VaryColorsElement element, out bool? value)
    {
        if (element.a() == null || !element.a().HasValueCore())
        {
            value = new bool?();
        }
        else
        {
            value = new bool?(element.a().a());
        }
    }
}

/*
 * Converts line charts, their series, manual layouts, markers, multi-level string references and
 * numeric data between chart model objects and XML element wrappers, in both directions. Each Read
 * method walks an element's children and dispatches on the local name. For nested parts it creates
 * a fresh model object and hands it to the matching Read helper, so together the helpers form a
 * recursive descent over the chart markup. Each Write method does the reverse: it checks every
 * optional model property, appends a new child element for each one that is set, and then fills
 * that child, so the order of the blocks fixes the order of children in the output. The small
 * scalar helpers map nullable model values to and from element values, and leave the model value
 * null when the element carries none.
 */
using Valrozo.Documents.Drawing.Charts;
using System;

internal partial class ChartSerializer
{
    /// <summary>
    /// Reads a line chart's children in document order; a child whose name matches no branch, or
    /// whose local name is null, is skipped without error. Series and axis ids are appended to
    /// lists that are not cleared first, so reading into a chart that already holds series adds to
    /// them. Every other branch assigns a property, so when a name repeats, the last occurrence
    /// wins.
    /// </summary>
    public static void ReadLineChart(LineChartElement element, LineChart chart, PictureProvider context)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            // The local name is taken once per child and compared as a plain case-sensitive
            // string, so the namespace prefix plays no part in matching.
            if ((str = d.ElementLocalName()) != null)
            {
                if (!(str == "ser"))
                {
                    if (str == "hiLowLines")
                    {
                        // A newly constructed ChartLines replaces any earlier value before the
                        // reader fills it, so a repeated hiLowLines element discards what the
                        // first one produced.
                        chart.HighLowLines = new ChartLines();
                        ReadHighLowLines((HighLowLinesElement) d, chart.HighLowLines, context);
                    }
                    else if (str == "dLbls")
                    {
                        chart.DataLabels = new Valrozo.Documents.Drawing.Charts.DataLabels();
                        ReadDataLabels((DataLabelsElement2) d, chart.DataLabels, context);
                    }
                    else if (str == "smooth")
                    {
                        // The nullable result is copied straight to the property, so a null
                        // reported by the reader stays null instead of becoming false.
                        bool? nullable;
                        ReadBoolValue((SmoothElement) d, out nullable);
                        chart.Smooth = nullable;
                    }
                    else if (str == "axId")
                    {
                        int? num;
                        // Only an id that was actually read is added; a null result adds nothing,
                        // so AxisIds can end up shorter than the number of axId elements.
                        ReadAxisId((AxisIdElement) d, out num);
                        if (num.HasValue && num.HasValue)
                        {
                            // Ids accumulate in document order and duplicates are kept.
                            chart.AxisIds.Add(num.Value);
                        }
                    }
                    else if (str == "upDownBars")
                    {
                        // As with the lines above, a fresh UpDownBars object is assigned first and
                        // then filled, so the last upDownBars element wins.
                        chart.UpDownBars = new UpDownBars();
                        ReadUpDownBars((UpDownBarsElement) d, chart.UpDownBars, context);
                    }
                    else if (str == "dropLines")
                    {
                        chart.DropLines = new ChartLines();
                        ReadChartLines((DropLinesNode) d, chart.DropLines, context);
                    }
                    else if (str == "marker")
                    {
                        bool? nullable2;
                        ReadBoolValue((BooleanValueNodeH) d, out nullable2);
                        chart.ShowMarker = nullable2;
                    }
                    else if (str == "grouping")
                    {
                        // The grouping value passes through unchanged, including null.
                        GroupingType? num2;
                        ReadGroupingType((GroupingNode) d, out num2);
                        chart.Grouping = num2;
                    }
                    else if (str == "varyColors")
                    {
                        bool? nullable3;
                        ReadBoolValue((VaryColorsElement) d, out nullable3);
                        chart.VaryColors = nullable3;
                    }
                }
                else
                {
                    // Each ser child becomes its own LineChartSeries, filled first and then
                    // appended, so Serieses keeps the order in which the series appear in the
                    // markup.
                    LineChartSeries item = new LineChartSeries();
                    ReadLineChartSeries((LineChartSeriesElement) d, item, context);
                    chart.Serieses.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Writes one series by appending a child element for each property that is set and then
    /// filling it. The blocks run in a fixed sequence (idx, order, tx, spPr, marker, dPt, dLbls,
    /// trendline, errBars, cat, val, smooth), and chart XML defines these children as an ordered
    /// sequence, so moving a block changes the output order. An unset property produces no element
    /// at all.
    /// </summary>
    public static void WriteLineChartSeries(LineChartSeries element, LineChartSeriesElement opackageBuilder, WriteContext ocontext)
    {
        int? index = element.Index;
        if (index.HasValue)
        {
            SeriesIndexElement openXmlElement = new SeriesIndexElement();
            // The child is appended before it is filled, so it is already attached to the series
            // element while its value is written.
            opackageBuilder.a(new XmlNode[] { openXmlElement });
            WriteIndex(element.Index, openXmlElement);
        }
        if (element.Order.HasValue)
        {
            SeriesOrderElement orderElement = new SeriesOrderElement();
            opackageBuilder.a(new XmlNode[] { orderElement });
            // Order is written through WriteSeriesIndex, while Index above uses WriteIndex; the
            // reader pairs them the same way.
            WriteSeriesIndex(element.Order, orderElement);
        }
        if (element.SeriesText != null)
        {
            SeriesTextElement textElement = new SeriesTextElement();
            opackageBuilder.a(new XmlNode[] { textElement });
            WriteSeriesText(element.SeriesText, textElement);
        }
        if (element.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeElement = new ShapePropertiesElement();
            opackageBuilder.a(new XmlNode[] { shapeElement });
            WriteShapeProperties(element.ChartShapeProperties, shapeElement, ocontext);
        }
        if (element.Marker != null)
        {
            MarkerElement2 markerElement = new MarkerElement2();
            opackageBuilder.a(new XmlNode[] { markerElement });
            WriteMarker(element.Marker, markerElement, ocontext);
        }
        // Data points and trendlines are collections: one element is emitted per item, in list
        // order, and a non-null but empty list emits nothing.
        if (element.DataPoints != null)
        {
            foreach (Valrozo.Documents.Drawing.Charts.DataPoint point in element.DataPoints)
            {
                DataPointElement pointElement = new DataPointElement();
                opackageBuilder.a(new XmlNode[] { pointElement });
                WriteDataPoint(point, pointElement, ocontext);
            }
        }
        if (element.DataLabels != null)
        {
            DataLabelsElement2 labelsElement = new DataLabelsElement2();
            opackageBuilder.a(new XmlNode[] { labelsElement });
            WriteDataLabels(element.DataLabels, labelsElement, ocontext);
        }
        if (element.Trendlines != null)
        {
            foreach (Valrozo.Documents.Drawing.Charts.Trendline trendline in element.Trendlines)
            {
                TrendlineElement trendlineElement = new TrendlineElement();
                opackageBuilder.a(new XmlNode[] { trendlineElement });
                WriteTrendline(trendline, trendlineElement, ocontext);
            }
        }
        if (element.ErrorBars != null)
        {
            ErrorBarsElement errorBarsElement = new ErrorBarsElement();
            opackageBuilder.a(new XmlNode[] { errorBarsElement });
            WriteErrorBars(element.ErrorBars, errorBarsElement, ocontext);
        }
        if (element.CategoryAxisData != null)
        {
            CategoryAxisDataElement categoryElement = new CategoryAxisDataElement();
            opackageBuilder.a(new XmlNode[] { categoryElement });
            WriteAxisDataSource(element.CategoryAxisData, categoryElement);
        }
        // Values go through the number data source writer, the same path used for numeric
        // references and literals further down.
        if (element.Values != null)
        {
            ValuesElement valuesElement = new ValuesElement();
            opackageBuilder.a(new XmlNode[] { valuesElement });
            WriteNumberDataSource(element.Values, valuesElement);
        }
        // Only a set flag is written, so null and false differ in the output: false produces a
        // smooth element and null produces none.
        if (element.Smooth.HasValue)
        {
            SmoothElement smoothElement = new SmoothElement();
            opackageBuilder.a(new XmlNode[] { smoothElement });
            WriteBoolValue(element.Smooth, smoothElement);
        }
    }

    /// <summary>
    /// Reads a series the same way the chart reader does: children in any order, unknown names
    /// ignored, single-valued properties replaced when repeated. Data points and trendlines are
    /// appended to the existing lists, one item per element, in document order.
    /// </summary>
    public static void ReadLineChartSeries(LineChartSeriesElement element, LineChartSeries series, PictureProvider context)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            if ((str = d.ElementLocalName()) != null)
            {
                if (!(str == "dPt"))
                {
                    if (str == "dLbls")
                    {
                        series.DataLabels = new Valrozo.Documents.Drawing.Charts.DataLabels();
                        ReadDataLabels((DataLabelsElement2) d, series.DataLabels, context);
                    }
                    else if (str == "cat")
                    {
                        series.CategoryAxisData = new AxisDataSource();
                        ReadAxisDataSource((CategoryAxisDataElement) d, series.CategoryAxisData);
                    }
                    else if (str == "trendline")
                    {
                        Valrozo.Documents.Drawing.Charts.Trendline item = new Valrozo.Documents.Drawing.Charts.Trendline();
                        ReadTrendline((TrendlineElement) d, item, context);
                        series.Trendlines.Add(item);
                    }
                    else if (str == "errBars")
                    {
                        series.ErrorBars = new Valrozo.Documents.Drawing.Charts.ErrorBars();
                        ReadErrorBars((ErrorBarsElement) d, series.ErrorBars, context);
                    }
                    else if (str == "val")
                    {
                        // The val element is read into a temporary NumberDataSource, and only the
                        // formula of its number reference is kept; with no numRef child, Values is
                        // set to null.
                        NumberDataSource source = new NumberDataSource();
                        ReadNumberDataSource((ValuesElement) d, source);
                        series.Values = source.NumberReference != null ? source.NumberReference.Formula : null;
                    }
                    else if (str == "smooth")
                    {
                        bool? nullable;
                        ReadBoolValue((SmoothElement) d, out nullable);
                        series.Smooth = nullable;
                    }
                    else if (str == "spPr")
                    {
                        series.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                        ReadShapeProperties((ShapePropertiesElement) d, series.ChartShapeProperties, context);
                    }
                    else if (str == "idx")
                    {
                        // The idx element feeds Index through ReadIndex, while order below feeds
                        // Order through ReadSeriesIndex, matching the writer's pairing.
                        int? num;
                        ReadIndex((SeriesIndexElement) d, out num);
                        series.Index = num;
                    }
                    else if (str == "marker")
                    {
                        // A fresh Marker is assigned before ReadMarker fills it, so a repeated
                        // marker element replaces the earlier one entirely.
                        series.Marker = new Valrozo.Documents.Drawing.Charts.Marker();
                        ReadMarker((MarkerElement2) d, series.Marker, context);
                    }
                    else if (str == "order")
                    {
                        int? num2;
                        ReadSeriesIndex((SeriesOrderElement) d, out num2);
                        series.Order = num2;
                    }
                    else if (str == "tx")
                    {
                        series.SeriesText = new SeriesText();
                        ReadSeriesText((SeriesTextElement) d, series.SeriesText);
                    }
                }
                else
                {
                    // Each dPt child becomes a separate DataPoint, appended after it is read.
                    Valrozo.Documents.Drawing.Charts.DataPoint item = new Valrozo.Documents.Drawing.Charts.DataPoint();
                    ReadDataPoint((DataPointElement) d, item, context);
                    series.DataPoints.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Sets the element's value only when one is given; a null input leaves whatever value the
    /// element already held, unlike WriteDoubleLeaf and WriteDoubleField, which assign null
    /// explicitly.
    /// </summary>
    public static void WriteNullableDouble(double? shapeProperties, DoubleValueAttribute outerShadow)
    {
        if (shapeProperties.HasValue)
        {
            outerShadow.a(DoubleValue2.a(shapeProperties.Value));
        }
    }

    /// <summary>
    /// Produces null unless the element has a value object that reports a value; both checks are
    /// needed because the value object itself can be absent, and a present object can still be
    /// empty.
    /// </summary>
    public static void ReadNullableDouble(DoubleValueAttribute element, out double? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new double?(element.a().a());
        }
    }

    /// <summary>
    /// High-low lines share the generic chart-lines layout, so this only routes through the
    /// ChartLinesBase view of the element.
    /// </summary>
    public static void WriteHighLowLines(ChartLines element, MajorGridlinesElement plotArea, WriteContext context)
    {
        WriteChartLines(element, (ChartLinesBase) plotArea, context);
    }

    public static void ReadHighLowLines(MajorGridlinesElement source, ChartLines element, PictureProvider context)
    {
        ReadChartLines((ChartLinesBase) source, element, context);
    }

    /// <summary>
    /// The model enum is converted to EdgeDirection by numeric value, then to its stored form by
    /// EnumConverter, so the two enums must keep matching underlying values. For example, a
    /// TickMarkType whose underlying value is 2 is written as the EdgeDirection with value 2.
    /// </summary>
    public static void WriteTickMarkAttribute(TickMarkType? value, MajorTickMarkElement element)
    {
        if (value.HasValue)
        {
            element.a(EnumConverter<EdgeDirection>.b((EdgeDirection) value.Value));
        }
    }

    /// <summary>
    /// Reverse of the writer: the stored value is cast back to TickMarkType by number, and such an
    /// enum cast never throws, so a value with no declared member still yields an unnamed
    /// TickMarkType.
    /// </summary>
    public static void ReadTickMarkAttribute(MajorTickMarkElement element, out TickMarkType? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new TickMarkType?((TickMarkType) element.a().a());
        }
    }

    /// <summary>
    /// Same numeric mapping as the tick mark writer, here from TimeUnitType to TimeUnit, so both
    /// enums must keep matching underlying values.
    /// </summary>
    public static void WriteTimeUnitAttribute(TimeUnitType? value, MajorTimeUnitElement element)
    {
        if (value.HasValue)
        {
            element.a(EnumConverter<TimeUnit>.b((TimeUnit) value.Value));
        }
    }

    /// <summary>
    /// Casts the stored time unit back to TimeUnitType by number; null when the element holds no
    /// value.
    /// </summary>
    public static void ReadTimeUnitAttribute(MajorTimeUnitElement element, out TimeUnitType? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new TimeUnitType?((TimeUnitType) element.a().a());
        }
    }

    /// <summary>
    /// Like WriteNullableDouble, a null input writes nothing and leaves the element's value
    /// untouched.
    /// </summary>
    public static void WriteDoubleNode(double? shapeProperties, DoubleNode2 shadow)
    {
        if (shapeProperties.HasValue)
        {
            shadow.a(DoubleValue2.a(shapeProperties.Value));
        }
    }

    public static void ReadDoubleNode(DoubleNode2 element, out double? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new double?(element.a().a());
        }
    }

    /// <summary>
    /// Writes the layout settings in a fixed order: the target, the four modes (x, y, w, h), then
    /// the four numbers (x, y, w, h). Each part uses its own element type, which is what lets the
    /// reader tell left from top and width from height even though several share the same value
    /// kind. Unset parts are omitted.
    /// </summary>
    public static void WriteManualLayout(Valrozo.Documents.Drawing.Charts.ManualLayout manualLayout, ManualLayoutElement mlayout)
    {
        if (manualLayout.LayoutTarget.HasValue)
        {
            LayoutTargetElement targetElement = new LayoutTargetElement();
            mlayout.a(new XmlNode[] { targetElement });
            WriteLayoutTarget(manualLayout.LayoutTarget, targetElement);
        }
        if (manualLayout.LeftMode.HasValue)
        {
            LayoutModeElement leftModeElement = new LayoutModeElement();
            mlayout.a(new XmlNode[] { leftModeElement });
            WriteLayoutModeElement(manualLayout.LeftMode, leftModeElement);
        }
        if (manualLayout.TopMode.HasValue)
        {
            LayoutModeNode topModeElement = new LayoutModeNode();
            mlayout.a(new XmlNode[] { topModeElement });
            WriteLayoutMode(manualLayout.TopMode, topModeElement);
        }
        if (manualLayout.WidthMode.HasValue)
        {
            LayoutModeHolder widthModeElement = new LayoutModeHolder();
            mlayout.a(new XmlNode[] { widthModeElement });
            WriteLayoutMode(manualLayout.WidthMode, widthModeElement);
        }
        if (manualLayout.HeightMode.HasValue)
        {
            HeightModeElement heightModeElement = new HeightModeElement();
            mlayout.a(new XmlNode[] { heightModeElement });
            WriteLayoutMode(manualLayout.HeightMode, heightModeElement);
        }
        if (manualLayout.Left.HasValue)
        {
            DoubleValueNode2 leftElement = new DoubleValueNode2();
            mlayout.a(new XmlNode[] { leftElement });
            WriteDoubleValueElement(manualLayout.Left, leftElement);
        }
        if (manualLayout.Top.HasValue)
        {
            DoubleNode3 topElement = new DoubleNode3();
            mlayout.a(new XmlNode[] { topElement });
            WriteDouble(manualLayout.Top, topElement);
        }
        if (manualLayout.Width.HasValue)
        {
            NumericValueHolder widthElement = new NumericValueHolder();
            mlayout.a(new XmlNode[] { widthElement });
            WriteNumeric(manualLayout.Width, widthElement);
        }
        if (manualLayout.Height.HasValue)
        {
            DoubleNode4 heightElement = new DoubleNode4();
            mlayout.a(new XmlNode[] { heightElement });
            WriteOptionalDouble(manualLayout.Height, heightElement);
        }
    }

    /// <summary>
    /// Maps the single-letter children back: x to Left, y to Top, w to Width and h to Height, with
    /// the matching Mode names going to the mode properties. Any order is accepted, the switch
    /// skips unknown names, and a repeated name overwrites the earlier value.
    /// </summary>
    public static void ReadManualLayout(ManualLayoutElement source, Valrozo.Documents.Drawing.Charts.ManualLayout destination)
    {
        foreach (XmlNode d in source.ChildNodeArray())
        {
            string str;
            if ((str = d.ElementLocalName()) != null)
            {
                switch (str)
                {
                    case "h":
                    {
                        double? nullable;
                        ReadOptionalDouble((DoubleNode4) d, out nullable);
                        destination.Height = nullable;
                        break;
                    }
                    case "hMode":
                    {
                        LayoutModeType? nullable2;
                        // The hMode, yMode and wMode children are all read through ReadLayoutMode,
                        // and only the element type cast here selects which one applies; xMode
                        // goes through ReadLayoutModeElement instead.
                        ReadLayoutMode((HeightModeElement) d, out nullable2);
                        destination.HeightMode = nullable2;
                        break;
                    }
                    case "layoutTarget":
                    {
                        LayoutTargetType? nullable3;
                        ReadLayoutTarget((LayoutTargetElement) d, out nullable3);
                        destination.LayoutTarget = nullable3;
                        break;
                    }
                    case "x":
                    {
                        double? nullable4;
                        ReadDoubleValueElement((DoubleValueNode2) d, out nullable4);
                        destination.Left = nullable4;
                        break;
                    }
                    case "xMode":
                    {
                        LayoutModeType? nullable5;
                        ReadLayoutModeElement((LayoutModeElement) d, out nullable5);
                        destination.LeftMode = nullable5;
                        break;
                    }
                    case "y":
                    {
                        double? nullable6;
                        ReadDouble((DoubleNode3) d, out nullable6);
                        destination.Top = nullable6;
                        break;
                    }
                    case "yMode":
                    {
                        LayoutModeType? nullable7;
                        ReadLayoutMode((LayoutModeNode) d, out nullable7);
                        destination.TopMode = nullable7;
                        break;
                    }
                    case "w":
                    {
                        double? nullable8;
                        ReadNumeric((NumericValueHolder) d, out nullable8);
                        destination.Width = nullable8;
                        break;
                    }
                    case "wMode":
                    {
                        LayoutModeType? nullable9;
                        ReadLayoutMode((LayoutModeHolder) d, out nullable9);
                        destination.WidthMode = nullable9;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes symbol, then size, then shape properties, each only when set. Size is a nullable
    /// byte, so its range is 0 to 255 by type.
    /// </summary>
    public static void WriteMarker(Valrozo.Documents.Drawing.Charts.Marker marker, MarkerElement2 element, WriteContext context)
    {
        if (marker.Symbol.HasValue)
        {
            MarkerStyleElement styleElement = new MarkerStyleElement();
            element.a(new XmlNode[] { styleElement });
            WriteMarkerStyle(marker.Symbol, styleElement);
        }
        if (marker.Size.HasValue)
        {
            ByteValueNode sizeElement = new ByteValueNode();
            element.a(new XmlNode[] { sizeElement });
            WriteByteValue(marker.Size, sizeElement);
        }
        if (marker.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeElement = new ShapePropertiesElement();
            element.a(new XmlNode[] { shapeElement });
            WriteShapeProperties(marker.ChartShapeProperties, shapeElement, context);
        }
    }

    /// <summary>
    /// Reads the marker's children in any order; a fresh ShapeProperties object replaces any
    /// earlier one when spPr repeats.
    /// </summary>
    public static void ReadMarker(MarkerElement2 element, Valrozo.Documents.Drawing.Charts.Marker marker, PictureProvider context)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            if ((str = d.ElementLocalName()) != null)
            {
                if (str == "spPr")
                {
                    marker.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement) d, marker.ChartShapeProperties, context);
                }
                else if (str == "size")
                {
                    byte? nullable;
                    ReadByteValue((ByteValueNode) d, out nullable);
                    marker.Size = nullable;
                }
                else if (str == "symbol")
                {
                    MarkerStyleType? nullable2;
                    ReadMarkerStyle((MarkerStyleElement) d, out nullable2);
                    marker.Symbol = nullable2;
                }
            }
        }
    }

    /// <summary>
    /// Unlike WriteNullableDouble, this always assigns: a null input stores null in the element and
    /// clears any value set earlier. For example, writing 1.5 and then null leaves the element
    /// without a value.
    /// </summary>
    public static void WriteDoubleLeaf(double? value, DoubleLeaf element)
    {
        element.a(value.HasValue ? DoubleValue2.a(value.Value) : null);
    }

    public static void ReadDoubleLeaf(DoubleLeaf element, out double? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new double?(element.a().a());
        }
    }

    /// <summary>
    /// Same always-assign rule as WriteDoubleLeaf: null clears the element's value.
    /// </summary>
    public static void WriteDoubleField(double? value, DoubleField element)
    {
        element.a(value.HasValue ? DoubleValue2.a(value.Value) : null);
    }

    public static void ReadDoubleField(DoubleField element, out double? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new double?(element.a().a());
        }
    }

    /// <summary>
    /// Drop lines use the same generic chart-lines code through the ChartLinesBase view of the
    /// element.
    /// </summary>
    public static void WriteDropLines(Valrozo.Documents.Drawing.Charts.ChartLines lines, MinorGridlinesElement element, WriteContext context)
    {
        WriteChartLines(lines, (ChartLinesBase) element, context);
    }

    public static void ReadDropLines(MinorGridlinesElement element, Valrozo.Documents.Drawing.Charts.ChartLines lines, PictureProvider context)
    {
        ReadChartLines((ChartLinesBase) element, lines, context);
    }

    /// <summary>
    /// Minor tick marks use the same numeric TickMarkType to EdgeDirection mapping as the major
    /// tick mark writer.
    /// </summary>
    public static void WriteTickMarkNode(TickMarkType? value, MinorTickMarkElement element)
    {
        if (value.HasValue)
        {
            element.a(EnumConverter<EdgeDirection>.b((EdgeDirection) value.Value));
        }
    }

    /// <summary>
    /// Casts the stored minor tick mark back to TickMarkType by number; null when no value is
    /// present.
    /// </summary>
    public static void ReadTickMarkNode(MinorTickMarkElement element, out TickMarkType? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new TickMarkType?((TickMarkType) element.a().a());
        }
    }

    /// <summary>
    /// Minor time units use the same TimeUnitType to TimeUnit numeric mapping as the major writer.
    /// </summary>
    public static void WriteTimeUnitNode(TimeUnitType? value, MinorTimeUnitElement element)
    {
        if (value.HasValue)
        {
            element.a(EnumConverter<TimeUnit>.b((TimeUnit) value.Value));
        }
    }

    public static void ReadTimeUnitNode(MinorTimeUnitElement element, out TimeUnitType? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new TimeUnitType?((TimeUnitType) element.a().a());
        }
    }

    /// <summary>
    /// A null input writes nothing and leaves any existing value on the element.
    /// </summary>
    public static void WriteDoubleProperty(double? value, DoubleProperty element)
    {
        if (value.HasValue)
        {
            element.a(DoubleValue2.a(value.Value));
        }
    }

    public static void ReadDoubleProperty(DoubleProperty element, out double? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new double?(element.a().a());
        }
    }

    /// <summary>
    /// Hands the MinusElement wrapper to the shared number data source writer.
    /// </summary>
    public static void WriteNumberDataSourceElement(Valrozo.Documents.Drawing.Charts.NumberDataSource source, MinusElement element)
    {
        WriteNumberDataSourceContent(source, element);
    }

    /// <summary>
    /// Hands the MinusElement wrapper to the shared number data source reader.
    /// </summary>
    public static void ReadNumberDataSourceElement(MinusElement element, Valrozo.Documents.Drawing.Charts.NumberDataSource source)
    {
        ReadNumberDataSourceContent(element, source);
    }

    /// <summary>
    /// Writes the point count taken from Index() as a ptCount child, then one lvl child filled from
    /// a(), each only when present.
    /// </summary>
    public static void WriteMultiLevelStringCache(IndexedPoint point, MultiLevelStringCacheElement element)
    {
        if (point.Index().HasValue)
        {
            PointCountElement countElement = new PointCountElement();
            element.a(new XmlNode[] { countElement });
            WriteUIntValue(point.Index(), countElement);
        }
        if (point.a() != null)
        {
            MultiLevelLevel levelElement = new MultiLevelLevel();
            element.a(new XmlNode[] { levelElement });
            WriteStringCache(point.a(), levelElement);
        }
    }

    /// <summary>
    /// Reads lvl and ptCount in any order; each lvl child is stored into the same slot through a(),
    /// so a later lvl replaces an earlier one.
    /// </summary>
    public static void ReadMultiLevelStringCache(MultiLevelStringCacheElement element, IndexedPoint point)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            if ((str = d.ElementLocalName()) != null)
            {
                if (str == "lvl")
                {
                    // A new container is stored first and then fetched back through a(), so
                    // ReadStringCache fills the object just stored.
                    point.a(new StringPointContainer());
                    ReadStringCache((MultiLevelLevel) d, point.a());
                }
                else if (str == "ptCount")
                {
                    uint? num;
                    ReadUIntValue((PointCountElement) d, out num);
                    point.a(num);
                }
            }
        }
    }

    /// <summary>
    /// Writes the cache first and then the formula, each only when set; a reference with neither
    /// produces an empty element.
    /// </summary>
    public static void WriteMultiLevelStringReference(Valrozo.Documents.Drawing.Charts.MultiLevelStringReference formula, MultiLevelStringNode cache)
    {
        if (formula.MultiLevelStringCache != null)
        {
            MultiLevelStringCacheElement cacheElement = new MultiLevelStringCacheElement();
            cache.a(new XmlNode[] { cacheElement });
            WriteMultiLevelStringCache(formula.MultiLevelStringCache, cacheElement);
        }
        if (formula.Formula != null)
        {
            FormulaElement2 formulaElement = new FormulaElement2();
            cache.a(new XmlNode[] { formulaElement });
            WriteStringElement(formula.Formula, formulaElement);
        }
    }

    /// <summary>
    /// Reads f into Formula and multiLvlStrCache into a new IndexedPoint; any other child is
    /// ignored.
    /// </summary>
    public static void ReadMultiLevelStringReference(MultiLevelStringNode element, Valrozo.Documents.Drawing.Charts.MultiLevelStringReference reference)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            if ((str = d.ElementLocalName()) != null)
            {
                if (str == "f")
                {
                    string str2;
                    ReadStringElement((FormulaElement2) d, out str2);
                    reference.Formula = str2;
                }
                else if (str == "multiLvlStrCache")
                {
                    reference.MultiLevelStringCache = new IndexedPoint();
                    ReadMultiLevelStringCache((MultiLevelStringCacheElement) d, reference.MultiLevelStringCache);
                }
            }
        }
    }

    /// <summary>
    /// Always assigns: a null input clears the element's value, and a set value is wrapped in a new
    /// BoolValue.
    /// </summary>
    public static void WriteBoolAttribute(bool? dLbls, BoolAttribute delete)
    {
        delete.a(dLbls.HasValue ? BoolValue.a(dLbls.Value) : null);
    }

    /// <summary>
    /// Null unless the element has a value object that reports a value.
    /// </summary>
    public static void ReadBoolAttribute(BoolAttribute element, out bool? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new bool?(element.a().a());
        }
    }

    /// <summary>
    /// Same always-assign rule as WriteBoolAttribute, applied to the NoMultiLevelLabelsElement
    /// wrapper.
    /// </summary>
    public static void WriteBoolNode(bool? dLbls, NoMultiLevelLabelsElement delete)
    {
        delete.a(dLbls.HasValue ? BoolValue.a(dLbls.Value) : null);
    }

    public static void ReadBoolNode(NoMultiLevelLabelsElement element, out bool? value)
    {
        value = null;
        if (element.a() != null && element.a().HasValueCore())
        {
            value = new bool?(element.a().a());
        }
    }

    /// <summary>
    /// A null string writes nothing, so no empty child is left behind; otherwise the text goes into
    /// a new ChildContainer.
    /// </summary>
    public static void WriteStringLiteral(string formatCode, NumberDataSourceBase cache)
    {
        if (formatCode != null)
        {
            ChildContainer cachedValue = new ChildContainer();
            cache.a(new XmlNode[] { cachedValue });
            WriteTextElement(formatCode, cachedValue);
        }
    }

    /// <summary>
    /// A source may carry a literal, a reference or both; each one that is set gets its own child,
    /// literal first. With neither set, the element is left without children.
    /// </summary>
    public static void WriteNumberDataSourceContent(Valrozo.Documents.Drawing.Charts.NumberDataSource source, NumberDataSourceBase element)
    {
        if (source.NumberLiteral != null)
        {
            NumberLiteralElement literalElement = new NumberLiteralElement();
            element.a(new XmlNode[] { literalElement });
            WriteNumberLiteral(source.NumberLiteral, literalElement);
        }
        if (source.NumberReference != null)
        {
            ChildContainer referenceElement = new ChildContainer();
            element.a(new XmlNode[] { referenceElement });
            WriteNumberReference(source.NumberReference, referenceElement);
        }
    }

    /// <summary>
    /// numLit fills NumberLiteral and numRef fills NumberReference, each with a fresh object; when
    /// both appear, both are kept.
    /// </summary>
    public static void ReadNumberDataSourceContent(NumberDataSourceBase element, Valrozo.Documents.Drawing.Charts.NumberDataSource source)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            if ((str = d.ElementLocalName()) != null)
            {
                if (str == "numLit")
                {
                    source.NumberLiteral = new Valrozo.Documents.Drawing.Charts.NumberData();
                    ReadNumberLiteral((NumberLiteralElement) d, source.NumberLiteral);
                }
                else if (str == "numRef")
                {
                    source.NumberReference = new Valrozo.Documents.Drawing.Charts.NumberReference();
                    ReadNumberReference((ChildContainer) d, source.NumberReference);
                }
            }
        }
    }

    /// <summary>
    /// Writes the format code, then, only when there is at least one point, a ptCount child holding
    /// Count followed by one pt child per point in enumeration order. For three points the output
    /// is formatCode (if any), ptCount with value 3, and three pt children. An empty collection
    /// writes no ptCount at all.
    /// </summary>
    public static void WriteNumberData(Valrozo.Documents.Drawing.Charts.NumberData data, NumberDataContent element)
    {
        if (data.FormatCode != null)
        {
            FormatCodeElement formatElement = new FormatCodeElement();
            element.a(new XmlNode[] { formatElement });
            WriteStringAttribute(data.FormatCode, formatElement);
        }
        if (data.Count > 0)
        {
            PointCountElement countElement = new PointCountElement();
            // The count is set before the element is appended; the Count > 0 check keeps the int
            // positive, so the cast to uint cannot wrap.
            countElement.a(UIntValue.a((uint) data.Count));
            element.a(new XmlNode[] { countElement });
            foreach (Valrozo.Documents.Drawing.Charts.NumericPoint point in data)
            {
                NumericPointElement pointElement = new NumericPointElement();
                element.a(new XmlNode[] { pointElement });
                WriteNumericPoint(point, pointElement);
            }
        }
    }

    /// <summary>
    /// Only pt and formatCode are matched, so a ptCount child is skipped: after reading, the number
    /// of points is the number of pt elements present, not the stored count. Points are appended to
    /// data, so reading into a non-empty NumberData adds to its existing points.
    /// </summary>
    public static void ReadNumberData(NumberDataContent element, Valrozo.Documents.Drawing.Charts.NumberData data)
    {
        foreach (XmlNode d in element.ChildNodeArray())
        {
            string str;
            Valrozo.Documents.Drawing.Charts.NumericPoint item;
            if ((str = d.ElementLocalName()) != null)
            {
                if (str == "pt")
                {
                    item = new Valrozo.Documents.Drawing.Charts.NumericPoint();
                    ReadNumericPoint((NumericPointElement) d, item);
                    data.Add(item);
                }
                else if (str == "formatCode")
                {
                    string str2;
                    ReadStringAttribute((FormatCodeElement) d, out str2);
                    data.FormatCode = str2;
                }
            }
        }
    }

    /// <summary>
    /// NumberDataElement is passed straight into the shared NumberData writer.
    /// </summary>
    public static void WriteNumberDataElement(Valrozo.Documents.Drawing.Charts.NumberData data, NumberDataElement references)
    {
        WriteNumberData(data, references);
    }

    public static void ReadNumberDataElement(NumberDataElement element, Valrozo.Documents.Drawing.Charts.NumberData data)
    {
        ReadNumberData(element, data);
    }

    /// <summary>
    /// Sets the element's value only for a non-null string; null leaves the element as it was.
    /// </summary>
    public static void WriteFormatCode(string text, NumberFormatElement dvalue)
    {
        if (text != null)
        {
            dvalue.a(StringValue.a(text));
        }
    }

    /// <summary>
    /// Reads through b() and returns null when that value object is absent or empty.
    /// </summary>
    public static void ReadFormatCode(NumberFormatElement element, out string text)
    {
        text = null;
        if (element.b() != null && element.b().HasValueCore())
        {
            text = element.b().a();
        }
    }

    /// <summary>
    /// Number literals reuse the shared NumberData writer, so they follow the same formatCode,
    /// ptCount and pt order.
    /// </summary>
    public static void WriteNumberLiteral(Valrozo.Documents.Drawing.Charts.NumberData data, NumberLiteralElement element)
    {
        WriteNumberData(data, element);
    }

    /// <summary>
    /// Number literals reuse the shared NumberData reader, with the same append-only handling of pt
    /// children.
    /// </summary>
    public static void ReadNumberLiteral(NumberLiteralElement element, Valrozo.Documents.Drawing.Charts.NumberData data)
    {
        ReadNumberData(element, data);
    }
}

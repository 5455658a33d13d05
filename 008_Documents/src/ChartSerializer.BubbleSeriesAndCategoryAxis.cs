/*
 * Converts bubble chart series, category axes, the chart element, gridlines, boolean value
 * elements and the chart-space root between the chart object model and their XML element wrappers.
 * Each Write method takes a populated model object and an empty target element. It appends one
 * child element for every property that is non-null or has a value, in a fixed order, and hands
 * that child's content to a helper for its type, passing the WriteContext down. Each Read method
 * walks the element's children and dispatches on the local name. It builds a fresh model object
 * for each complex child, copies nullable scalars straight across and forwards the PictureProvider
 * to helpers that need it. Reading ignores child order, so a Write/Read pair round-trips only
 * while both sides handle the same set of element names.
 */
using System;

internal partial class ChartSerializer
{
    #region Bubble Chart

    /// <summary>
    /// Writes one bubble series into an empty BubbleSeriesElement. The order of the blocks below is
    /// the order the children appear in the output. DrawingML chart content is defined as ordered
    /// sequences, so a new property belongs at its place in the sequence rather than at the end. A
    /// property that is null or has no value produces no element, so a default-constructed series
    /// yields an empty series element.
    /// </summary>
    public static void WriteBubbleSeries(Valrozo.Documents.Drawing.Charts.BubbleChartSeries series, BubbleSeriesElement element, WriteContext context)
    {
        int? index = series.Index;
        if (index.HasValue)
        {
            // Each child is attached to the series element first and filled afterwards; every
            // block in this file follows the same append-then-write pattern.
            SeriesIndexElement indexElement = new SeriesIndexElement();
            element.Append(indexElement);
            WriteIndex(series.Index, indexElement);
        }
        if (series.Order.HasValue)
        {
            SeriesOrderElement orderElement = new SeriesOrderElement();
            element.Append(orderElement);
            WriteSeriesIndex(series.Order, orderElement);
        }
        if (series.SeriesText != null)
        {
            SeriesTextElement seriesTextElement = new SeriesTextElement();
            element.Append(seriesTextElement);
            WriteSeriesText(series.SeriesText, seriesTextElement);
        }
        if (series.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeElement = new ShapePropertiesElement();
            element.Append(shapeElement);
            WriteShapeProperties(series.ChartShapeProperties, shapeElement, context);
        }
        // The flag is written whenever it has a value, so an explicit false is kept in the output
        // and is not treated the same as an unset flag.
        bool? invertIfNegative = series.InvertIfNegative;
        if (invertIfNegative.HasValue)
        {
            InvertIfNegativeElement invertElement = new InvertIfNegativeElement();
            element.Append(invertElement);
            WriteOptionalBool(series.InvertIfNegative, invertElement);
        }
        // Each DataPoint becomes its own dPt element, in list order. A non-null but empty list
        // writes nothing, which reads back the same as a null list.
        if (series.DataPoints != null)
        {
            foreach (Valrozo.Documents.Drawing.Charts.DataPoint dataPoint in series.DataPoints)
            {
                DataPointElement dataPointElement = new DataPointElement();
                element.Append(dataPointElement);
                WriteDataPoint(dataPoint, dataPointElement, context);
            }
        }
        // A single dLbls element covers the whole series and is written after all dPt elements.
        if (series.DataLabels != null)
        {
            DataLabelsElement2 dataLabelsElement = new DataLabelsElement2();
            element.Append(dataLabelsElement);
            WriteDataLabels(series.DataLabels, dataLabelsElement, context);
        }
        // Trendlines follow the same one-element-per-entry rule as data points, keeping list
        // order.
        if (series.Trendlines != null)
        {
            foreach (Valrozo.Documents.Drawing.Charts.Trendline trendline in series.Trendlines)
            {
                TrendlineElement trendlineElement = new TrendlineElement();
                element.Append(trendlineElement);
                WriteTrendline(trendline, trendlineElement, context);
            }
        }
        // X error bars come before Y error bars. Both use the same element class, so on reading
        // they are told apart only by the direction stored inside each ErrorBars object, not by
        // their position.
        if (series.XErrorBars != null)
        {
            ErrorBarsElement errorBarsElement = new ErrorBarsElement();
            element.Append(errorBarsElement);
            WriteErrorBars(series.XErrorBars, errorBarsElement, context);
        }
        if (series.YErrorBars != null)
        {
            ErrorBarsElement errorBarsElement = new ErrorBarsElement();
            element.Append(errorBarsElement);
            WriteErrorBars(series.YErrorBars, errorBarsElement, context);
        }
        // X values go through the axis data source writer, while Y values and bubble sizes use the
        // number data source writer.
        if (series.XValues != null)
        {
            XValuesElement xValuesElement = new XValuesElement();
            element.Append(xValuesElement);
            WriteAxisDataSource(series.XValues, xValuesElement);
        }
        if (series.YValues != null)
        {
            YValuesElement yValuesElement = new YValuesElement();
            element.Append(yValuesElement);
            WriteNumberDataSource(series.YValues, yValuesElement);
        }
        if (series.BubbleSize != null)
        {
            BubbleSizeElement bubbleSizeElement = new BubbleSizeElement();
            element.Append(bubbleSizeElement);
            WriteNumberDataSource(series.BubbleSize, bubbleSizeElement);
        }
        // Bubble3D is written after the three data sources, and smooth and picture options after
        // it, so each follows the data children.
        bool? bubble3D = series.Bubble3D;
        if (bubble3D.HasValue)
        {
            Bubble3DElement bubble3DElement = new Bubble3DElement();
            element.Append(bubble3DElement);
            WriteBubble3D(series.Bubble3D, bubble3DElement);
        }
        if (series.Smooth.HasValue)
        {
            SmoothElement smoothElement = new SmoothElement();
            element.Append(smoothElement);
            WriteBoolValue(series.Smooth, smoothElement);
        }
        if (series.PictureOptions != null)
        {
            PictureOptionsElement pictureOptionsElement = new PictureOptionsElement();
            element.Append(pictureOptionsElement);
            WritePictureOptions(series.PictureOptions, pictureOptionsElement);
        }
    }

    /// <summary>
    /// Fills the given series from a bubble series element, accepting children in any order. For a
    /// single-valued child, a repeated name overwrites the earlier value. Each dPt and trendline is
    /// added to the series' existing DataPoints and Trendlines collections, so those must be
    /// non-null before the call. Any child name not listed below, such as an extension list, is
    /// skipped without error.
    /// </summary>
    public static void ReadBubbleSeries(BubbleSeriesElement element, Valrozo.Documents.Drawing.Charts.BubbleChartSeries series, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildElements())
        {
            switch (node.GetLocalName())
            {
                // Every case casts the node to the wrapper class that matches its local name; a
                // node of any other runtime type makes the cast throw InvalidCastException.
                case "bubble3D":
                    bool? bubble3D;
                    ReadBubble3D((Bubble3DElement)node, out bubble3D);
                    series.Bubble3D = bubble3D;
                    break;
                case "xVal":
                    series.XValues = new Valrozo.Documents.Drawing.Charts.AxisDataSource();
                    ReadAxisDataSource((XValuesElement)node, series.XValues);
                    break;
                case "dLbls":
                    series.DataLabels = new Valrozo.Documents.Drawing.Charts.DataLabels();
                    ReadDataLabels((DataLabelsElement2)node, series.DataLabels, provider);
                    break;
                case "trendline":
                    // A new Trendline is made per element and added, so two trendline children
                    // give two entries in list order.
                    Valrozo.Documents.Drawing.Charts.Trendline trendline = new Valrozo.Documents.Drawing.Charts.Trendline();
                    ReadTrendline((TrendlineElement)node, trendline, provider);
                    series.Trendlines.Add(trendline);
                    break;
                case "smooth":
                    bool? smooth;
                    ReadBoolValue((SmoothElement)node, out smooth);
                    series.Smooth = smooth;
                    break;
                case "dPt":
                    Valrozo.Documents.Drawing.Charts.DataPoint dataPoint = new Valrozo.Documents.Drawing.Charts.DataPoint();
                    ReadDataPoint((DataPointElement)node, dataPoint, provider);
                    series.DataPoints.Add(dataPoint);
                    break;
                case "errBars":
                    // Error bars are parsed into a temporary object first because the target
                    // property depends on the direction found inside. For example, an errBars
                    // whose direction reads as X becomes XErrorBars and one reading Y becomes
                    // YErrorBars. When the direction is missing or has any other value, the parsed
                    // object is not attached to the series.
                    Valrozo.Documents.Drawing.Charts.ErrorBars errorBars = new Valrozo.Documents.Drawing.Charts.ErrorBars();
                    ReadErrorBars((ErrorBarsElement)node, errorBars, provider);
                    if (errorBars.ErrorDirection.HasValue)
                    {
                        switch (errorBars.ErrorDirection.Value)
                        {
                            case Valrozo.Documents.Drawing.Charts.ErrorBarDirectionType.X:
                                series.XErrorBars = errorBars;
                                break;
                            case Valrozo.Documents.Drawing.Charts.ErrorBarDirectionType.Y:
                                series.YErrorBars = errorBars;
                                break;
                        }
                    }
                    break;
                case "yVal":
                    // The whole number data source is parsed into a local object. A yVal that
                    // holds no number reference leaves YValues null.
                    Valrozo.Documents.Drawing.Charts.NumberDataSource yValues = new Valrozo.Documents.Drawing.Charts.NumberDataSource();
                    ReadNumberDataSource((YValuesElement)node, yValues);
                    // As for the scatter series, only the reference formula is stored for the Y values.
                    series.YValues = yValues.NumberReference != null ? yValues.NumberReference.Formula : null;
                    break;
                case "bubbleSize":
                    // Unlike the Y values, bubble sizes keep the complete NumberDataSource object.
                    series.BubbleSize = new Valrozo.Documents.Drawing.Charts.NumberDataSource();
                    ReadNumberDataSource((BubbleSizeElement)node, series.BubbleSize);
                    break;
                case "spPr":
                    series.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, series.ChartShapeProperties, provider);
                    break;
                case "idx":
                    int? index;
                    // idx and order are read by separate helpers that match WriteIndex and
                    // WriteSeriesIndex on the write side.
                    ReadIndex((SeriesIndexElement)node, out index);
                    series.Index = index;
                    break;
                case "invertIfNegative":
                    bool? invertIfNegative;
                    ReadOptionalBool((InvertIfNegativeElement)node, out invertIfNegative);
                    series.InvertIfNegative = invertIfNegative;
                    break;
                case "order":
                    int? order;
                    ReadSeriesIndex((SeriesOrderElement)node, out order);
                    series.Order = order;
                    break;
                case "pictureOptions":
                    series.PictureOptions = new Valrozo.Documents.Drawing.Charts.PictureOptions();
                    ReadPictureOptions((PictureOptionsElement)node, series.PictureOptions);
                    break;
                case "tx":
                    series.SeriesText = new Valrozo.Documents.Drawing.Charts.SeriesText();
                    ReadSeriesText((SeriesTextElement)node, series.SeriesText);
                    break;
            }
        }
    }

    /// <summary>
    /// Stores an optional integer as the unsigned val of a BubbleScaleElement. Null leaves the
    /// element without a val set here. The uint cast means callers are expected to pass
    /// non-negative values.
    /// </summary>
    public static void WriteIntValue(int? value, BubbleScaleElement element)
    {
        if (value.HasValue)
        {
            element.SetVal(UIntValue.Create((uint)value.Value));
        }
    }

    /// <summary>
    /// Yields null when val is absent or holds no value. Otherwise the stored unsigned number is
    /// cast to int.
    /// </summary>
    public static void ReadIntValue(BubbleScaleElement element, out int? value)
    {
        value = null;
        if (element.GetVal() != null && element.GetVal().HasValue())
        {
            value = (int)element.GetVal().GetValue();
        }
    }

    public static void WriteNumberDataSource(Valrozo.Documents.Drawing.Charts.NumberDataSource source, BubbleSizeElement element)
    {
        // Bubble sizes share the generic number data source content writer. The cast hands the
        // element over as its NumberDataSourceBase form.
        WriteNumberDataSourceContent(source, (NumberDataSourceBase)element);
    }

    public static void ReadNumberDataSource(BubbleSizeElement element, Valrozo.Documents.Drawing.Charts.NumberDataSource source)
    {
        ReadNumberDataSourceContent((NumberDataSourceBase)element, source);
    }

    #endregion

    #region Display Units

    public static void WriteUnitType(Valrozo.Documents.Drawing.Charts.BuiltInUnitType? value, BuiltInUnitElement element)
    {
        if (value.HasValue)
        {
            // The model enum is mapped to NumberScale by numeric value, not by name, so both
            // enumerations must keep matching members at the same underlying values. For example,
            // the BuiltInUnitType member with value 3 becomes the NumberScale member with value 3
            // before EnumConverter produces its attribute form.
            element.SetVal(EnumConverter<NumberScale>.FromEnum((NumberScale)value.Value));
        }
    }

    /// <summary>
    /// Reverses WriteUnitType with the same value-for-value cast. An absent or empty val gives
    /// null.
    /// </summary>
    public static void ReadUnitType(BuiltInUnitElement element, out Valrozo.Documents.Drawing.Charts.BuiltInUnitType? value)
    {
        value = null;
        if (element.GetVal() != null && element.GetVal().HasValue())
        {
            value = (Valrozo.Documents.Drawing.Charts.BuiltInUnitType)element.GetVal().GetValue();
        }
    }

    #endregion

    #region Category Axis

    /// <summary>
    /// Writes a category axis in the same way as a series. Axis id, scaling, delete flag and
    /// position come first, then gridlines, title, number format, tick marks, shape and text
    /// properties, then the crossing settings, and the category-only settings come last.
    /// </summary>
    public static void WriteCategoryAxis(Valrozo.Documents.Drawing.Charts.CategoryAxis category, CategoryAxisContainer element, WriteContext context)
    {
        int? axisId = category.AxisId;
        if (axisId.HasValue)
        {
            AxisIdElement axisIdElement = new AxisIdElement();
            element.Append(axisIdElement);
            WriteAxisId(category.AxisId, axisIdElement);
        }
        if (category.Scaling != null)
        {
            ScalingElement scalingElement = new ScalingElement();
            element.Append(scalingElement);
            WriteScaling(category.Scaling, scalingElement);
        }
        bool? delete = category.Delete;
        if (delete.HasValue)
        {
            DeleteElement deleteElement = new DeleteElement();
            element.Append(deleteElement);
            WriteDeleteFlag(category.Delete, deleteElement);
        }
        if (category.AxisPosition.HasValue)
        {
            AxisPositionElement axisPositionElement = new AxisPositionElement();
            element.Append(axisPositionElement);
            WriteAxisPosition(category.AxisPosition, axisPositionElement);
        }
        // Major and minor gridlines both hold ChartLines but have separate wrapper classes, so
        // each is passed to the helper overload that accepts its class.
        if (category.MajorGridlines != null)
        {
            MajorGridlinesElement majorGridlinesElement = new MajorGridlinesElement();
            element.Append(majorGridlinesElement);
            WriteHighLowLines(category.MajorGridlines, majorGridlinesElement, context);
        }
        if (category.MinorGridlines != null)
        {
            MinorGridlinesElement minorGridlinesElement = new MinorGridlinesElement();
            element.Append(minorGridlinesElement);
            WriteDropLines(category.MinorGridlines, minorGridlinesElement, context);
        }
        if (category.Title != null)
        {
            TitleElement titleElement = new TitleElement();
            element.Append(titleElement);
            WriteTitle(category.Title, titleElement, context);
        }
        if (category.NumberingFormat != null)
        {
            NumberFormatElement numberFormatElement = new NumberFormatElement();
            element.Append(numberFormatElement);
            WriteFormatCode(category.NumberingFormat, numberFormatElement);
        }
        // The major and minor tick marks use two different helpers, each matched to its own
        // element class.
        if (category.MajorTickMark.HasValue)
        {
            MajorTickMarkElement majorTickMarkElement = new MajorTickMarkElement();
            element.Append(majorTickMarkElement);
            WriteTickMarkAttribute(category.MajorTickMark, majorTickMarkElement);
        }
        if (category.MinorTickMark.HasValue)
        {
            MinorTickMarkElement minorTickMarkElement = new MinorTickMarkElement();
            element.Append(minorTickMarkElement);
            WriteTickMarkNode(category.MinorTickMark, minorTickMarkElement);
        }
        if (category.TickLabelPosition.HasValue)
        {
            TickLabelPositionElement tickLabelPositionElement = new TickLabelPositionElement();
            element.Append(tickLabelPositionElement);
            WriteTickLabelPosition(category.TickLabelPosition, tickLabelPositionElement);
        }
        if (category.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeElement = new ShapePropertiesElement();
            element.Append(shapeElement);
            WriteShapeProperties(category.ChartShapeProperties, shapeElement, context);
        }
        if (category.TextProperties != null)
        {
            TextBodyElement2 textBodyElement = new TextBodyElement2();
            element.Append(textBodyElement);
            WriteTextBodyAlt(category.TextProperties, textBodyElement, context);
        }
        // crossAx, crosses and crossesAt are written independently; when both Crosses and
        // CrossesAt are set, both elements are emitted.
        if (category.CrossingAxis.HasValue)
        {
            CrossingAxisElement crossingAxisElement = new CrossingAxisElement();
            element.Append(crossingAxisElement);
            WriteIntElement(category.CrossingAxis, crossingAxisElement);
        }
        Valrozo.Documents.Drawing.Charts.CrossesType? crosses = category.Crosses;
        if (crosses.HasValue)
        {
            CrossesElement crossesElement = new CrossesElement();
            element.Append(crossesElement);
            WriteCrosses(category.Crosses, crossesElement);
        }
        double? crossesAt = category.CrossesAt;
        if (crossesAt.HasValue)
        {
            CrossesAtElement crossesAtElement = new CrossesAtElement();
            element.Append(crossesAtElement);
            WriteDoubleElement(category.CrossesAt, crossesAtElement);
        }
        bool? autoLabeled = category.AutoLabeled;
        if (autoLabeled.HasValue)
        {
            AutoLabeledElement autoLabeledElement = new AutoLabeledElement();
            element.Append(autoLabeledElement);
            WriteOptionalBool(category.AutoLabeled, autoLabeledElement);
        }
        if (category.LabelAlignment.HasValue)
        {
            LabelAlignmentElement labelAlignmentElement = new LabelAlignmentElement();
            element.Append(labelAlignmentElement);
            WriteLabelAlignment(category.LabelAlignment, labelAlignmentElement);
        }
        // LabelOffset is an int? in the model but is written through the unsigned-short helper.
        if (category.LabelOffset.HasValue)
        {
            LabelOffsetElement labelOffsetElement = new LabelOffsetElement();
            element.Append(labelOffsetElement);
            WriteUnsignedShort(category.LabelOffset, labelOffsetElement);
        }
        // Both skip flags are written only when set, and each uses its own bool helper matched to
        // its element class.
        bool? tickLabelSkip = category.TickLabelSkip;
        if (tickLabelSkip.HasValue)
        {
            TickLabelSkipElement tickLabelSkipElement = new TickLabelSkipElement();
            element.Append(tickLabelSkipElement);
            WriteBoolValue(category.TickLabelSkip, tickLabelSkipElement);
        }
        bool? tickMarkSkip = category.TickMarkSkip;
        if (tickMarkSkip.HasValue)
        {
            TickMarkSkipElement tickMarkSkipElement = new TickMarkSkipElement();
            element.Append(tickMarkSkipElement);
            WriteBoolValueAlt(category.TickMarkSkip, tickMarkSkipElement);
        }
        if (category.NoMultiLevelLabels.HasValue)
        {
            NoMultiLevelLabelsElement noMultiLevelLabelsElement = new NoMultiLevelLabelsElement();
            element.Append(noMultiLevelLabelsElement);
            WriteBoolNode(category.NoMultiLevelLabels, noMultiLevelLabelsElement);
        }
    }

    /// <summary>
    /// Fills a CategoryAxis from its container element in any child order. Single-valued children
    /// overwrite on repeat, and unrecognised names such as extension lists are ignored.
    /// </summary>
    public static void ReadCategoryAxis(CategoryAxisContainer element, Valrozo.Documents.Drawing.Charts.CategoryAxis category, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildElements())
        {
            switch (node.GetLocalName())
            {
                case "crosses":
                    Valrozo.Documents.Drawing.Charts.CrossesType? crosses;
                    ReadCrosses((CrossesElement)node, out crosses);
                    category.Crosses = crosses;
                    break;
                case "crossesAt":
                    double? crossesAt;
                    ReadDoubleElement((CrossesAtElement)node, out crossesAt);
                    category.CrossesAt = crossesAt;
                    break;
                // The local name auto carries the AutoLabeled flag.
                case "auto":
                    bool? autoLabeled;
                    ReadOptionalBool((AutoLabeledElement)node, out autoLabeled);
                    category.AutoLabeled = autoLabeled;
                    break;
                case "lblAlgn":
                    Valrozo.Documents.Drawing.Charts.LabelAlignmentType? labelAlignment;
                    ReadLabelAlignment((LabelAlignmentElement)node, out labelAlignment);
                    category.LabelAlignment = labelAlignment;
                    break;
                case "lblOffset":
                    int? labelOffset;
                    ReadUnsignedShort((LabelOffsetElement)node, out labelOffset);
                    category.LabelOffset = labelOffset;
                    break;
                case "tickLblSkip":
                    bool? tickLabelSkip;
                    ReadBoolValue((TickLabelSkipElement)node, out tickLabelSkip);
                    category.TickLabelSkip = tickLabelSkip;
                    break;
                case "tickMarkSkip":
                    bool? tickMarkSkip;
                    ReadBoolValueAlt((TickMarkSkipElement)node, out tickMarkSkip);
                    category.TickMarkSkip = tickMarkSkip;
                    break;
                case "noMultiLvlLbl":
                    bool? noMultiLevelLabels;
                    ReadBoolNode((NoMultiLevelLabelsElement)node, out noMultiLevelLabels);
                    category.NoMultiLevelLabels = noMultiLevelLabels;
                    break;
                case "axId":
                    int? axisId;
                    ReadAxisId((AxisIdElement)node, out axisId);
                    category.AxisId = axisId;
                    break;
                case "axPos":
                    Valrozo.Documents.Drawing.Charts.AxisPositionType? axisPosition;
                    ReadAxisPosition((AxisPositionElement)node, out axisPosition);
                    category.AxisPosition = axisPosition;
                    break;
                case "spPr":
                    category.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, category.ChartShapeProperties, provider);
                    break;
                case "crossAx":
                    int? crossingAxis;
                    ReadIntElement((CrossingAxisElement)node, out crossingAxis);
                    category.CrossingAxis = crossingAxis;
                    break;
                case "delete":
                    bool? delete;
                    ReadDeleteFlag((DeleteElement)node, out delete);
                    category.Delete = delete;
                    break;
                case "majorGridlines":
                    // Each gridlines element gets a new ChartLines object before it is filled, so
                    // a repeated element replaces the earlier lines instead of merging with them.
                    category.MajorGridlines = new Valrozo.Documents.Drawing.Charts.ChartLines();
                    ReadHighLowLines((MajorGridlinesElement)node, category.MajorGridlines, provider);
                    break;
                case "majorTickMark":
                    Valrozo.Documents.Drawing.Charts.TickMarkType? majorTickMark;
                    ReadTickMarkAttribute((MajorTickMarkElement)node, out majorTickMark);
                    category.MajorTickMark = majorTickMark;
                    break;
                case "minorGridlines":
                    category.MinorGridlines = new Valrozo.Documents.Drawing.Charts.ChartLines();
                    ReadDropLines((MinorGridlinesElement)node, category.MinorGridlines, provider);
                    break;
                case "minorTickMark":
                    Valrozo.Documents.Drawing.Charts.TickMarkType? minorTickMark;
                    ReadTickMarkNode((MinorTickMarkElement)node, out minorTickMark);
                    category.MinorTickMark = minorTickMark;
                    break;
                case "numFmt":
                    // Number format children are reduced to their format code string.
                    string numberingFormat;
                    ReadFormatCode((NumberFormatElement)node, out numberingFormat);
                    category.NumberingFormat = numberingFormat;
                    break;
                case "scaling":
                    category.Scaling = new Valrozo.Documents.Drawing.Charts.Scaling();
                    ReadScaling((ScalingElement)node, category.Scaling);
                    break;
                case "txPr":
                    category.TextProperties = new Valrozo.Documents.Drawing.TextBody();
                    ReadTextBodyAlt((TextBodyElement2)node, category.TextProperties, provider);
                    break;
                case "tickLblPos":
                    Valrozo.Documents.Drawing.Charts.TickLabelPositionType? tickLabelPosition;
                    ReadTickLabelPosition((TickLabelPositionElement)node, out tickLabelPosition);
                    category.TickLabelPosition = tickLabelPosition;
                    break;
                case "title":
                    category.Title = new Valrozo.Documents.Drawing.Charts.Title();
                    ReadTitle((TitleElement)node, category.Title, provider);
                    break;
            }
        }
    }

    #endregion

    #region AxisDataSource

    public static void WriteAxisDataSource(Valrozo.Documents.Drawing.Charts.AxisDataSource source, CategoryAxisDataElement element)
    {
        // The cast to AxisDataNode makes overload resolution pick the base-typed
        // WriteAxisDataSource. Without it the call would bind to this same method and recurse
        // until the stack overflows.
        WriteAxisDataSource(source, (AxisDataNode)element);
    }

    public static void ReadAxisDataSource(CategoryAxisDataElement element, Valrozo.Documents.Drawing.Charts.AxisDataSource source)
    {
        // The same cast is needed here to reach the base-typed reader instead of calling this
        // method again.
        ReadAxisDataSource((AxisDataNode)element, source);
    }

    #endregion

    #region Chart

    /// <summary>
    /// Writes the chart element: title first, then the auto-title flag and pivot formats. The 3D
    /// view and the floor, side wall and back wall surfaces come before the plot area, and the
    /// legend and display options follow it.
    /// </summary>
    public static void WriteChart(Valrozo.Documents.Drawing.Charts.Chart chart, ChartContainer element, WriteContext context)
    {
        if (chart.Title != null)
        {
            TitleElement titleElement = new TitleElement();
            element.Append(titleElement);
            WriteTitle(chart.Title, titleElement, context);
        }
        bool? autoTitleDeleted = chart.AutoTitleDeleted;
        if (autoTitleDeleted.HasValue)
        {
            AutoTitleDeletedElement autoTitleDeletedElement = new AutoTitleDeletedElement();
            element.Append(autoTitleDeletedElement);
            WriteOptionalBool(chart.AutoTitleDeleted, autoTitleDeletedElement);
        }
        if (chart.PivotFormats != null)
        {
            PivotFormatsElement pivotFormatsElement = new PivotFormatsElement();
            element.Append(pivotFormatsElement);
            WritePivotFormats(chart.PivotFormats, pivotFormatsElement, context);
        }
        if (chart.View3D != null)
        {
            View3DElement view3DElement = new View3DElement();
            element.Append(view3DElement);
            WriteView3D(chart.View3D, view3DElement);
        }
        // All three surfaces share WriteSurface; only the wrapper class decides which element name
        // is produced.
        if (chart.Floor != null)
        {
            FloorElement floorElement = new FloorElement();
            element.Append(floorElement);
            WriteSurface(chart.Floor, floorElement, context);
        }
        if (chart.SideWall != null)
        {
            SideWallElement sideWallElement = new SideWallElement();
            element.Append(sideWallElement);
            WriteSurface(chart.SideWall, sideWallElement, context);
        }
        if (chart.BackWall != null)
        {
            BackWallElement backWallElement = new BackWallElement();
            element.Append(backWallElement);
            WriteSurface(chart.BackWall, backWallElement, context);
        }
        if (chart.PlotArea != null)
        {
            PlotAreaElement plotAreaElement = new PlotAreaElement();
            element.Append(plotAreaElement);
            WritePlotArea(chart.PlotArea, plotAreaElement, context);
        }
        if (chart.Legend != null)
        {
            LegendElement legendElement = new LegendElement();
            element.Append(legendElement);
            WriteLegend(chart.Legend, legendElement, context);
        }
        bool? plotVisibleOnly = chart.PlotVisibleOnly;
        if (plotVisibleOnly.HasValue)
        {
            // plotVisOnly and showDLblsOverMax use different wrapper classes but both go through
            // WriteBoolValue, which needs a BoolValueElement2.
            BoolElement plotVisibleOnlyElement = new BoolElement();
            element.Append(plotVisibleOnlyElement);
            WriteBoolValue(chart.PlotVisibleOnly, plotVisibleOnlyElement);
        }
        if (chart.DisplayBlanksAs.HasValue)
        {
            DisplayBlanksAsElement displayBlanksAsElement = new DisplayBlanksAsElement();
            element.Append(displayBlanksAsElement);
            WriteDisplayBlanksAs(chart.DisplayBlanksAs, displayBlanksAsElement);
        }
        if (chart.ShowDataLabelsOverMaximum.HasValue)
        {
            BooleanValueNodeC showDataLabelsElement = new BooleanValueNodeC();
            element.Append(showDataLabelsElement);
            WriteBoolValue(chart.ShowDataLabelsOverMaximum, showDataLabelsElement);
        }
    }

    /// <summary>
    /// Fills a Chart from its container element in any child order. A repeated child replaces the
    /// object or value set by the earlier one, and unknown names are skipped.
    /// </summary>
    public static void ReadChart(ChartContainer element, Valrozo.Documents.Drawing.Charts.Chart chart, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildElements())
        {
            switch (node.GetLocalName())
            {
                case "autoTitleDeleted":
                    bool? autoTitleDeleted;
                    ReadOptionalBool((AutoTitleDeletedElement)node, out autoTitleDeleted);
                    chart.AutoTitleDeleted = autoTitleDeleted;
                    break;
                case "backWall":
                    chart.BackWall = new Valrozo.Documents.Drawing.Charts.Surface();
                    ReadSurface((BackWallElement)node, chart.BackWall, provider);
                    break;
                case "dispBlanksAs":
                    Valrozo.Documents.Drawing.Charts.DisplayBlanksAsType? displayBlanksAs;
                    ReadDisplayBlanksAs((DisplayBlanksAsElement)node, out displayBlanksAs);
                    chart.DisplayBlanksAs = displayBlanksAs;
                    break;
                case "floor":
                    chart.Floor = new Valrozo.Documents.Drawing.Charts.Surface();
                    ReadSurface((FloorElement)node, chart.Floor, provider);
                    break;
                case "legend":
                    chart.Legend = new Valrozo.Documents.Drawing.Charts.Legend();
                    ReadLegend((LegendElement)node, chart.Legend, provider);
                    break;
                case "pivotFmts":
                    // Pivot formats are collected into a new PointFormatList.
                    chart.PivotFormats = new PointFormatList();
                    ReadPivotFormats((PivotFormatsElement)node, chart.PivotFormats, provider);
                    break;
                case "plotArea":
                    chart.PlotArea = new Valrozo.Documents.Drawing.Charts.PlotArea();
                    ReadPlotArea((PlotAreaElement)node, chart.PlotArea, provider);
                    break;
                case "plotVisOnly":
                    bool? plotVisibleOnly;
                    ReadBoolValue((BoolElement)node, out plotVisibleOnly);
                    chart.PlotVisibleOnly = plotVisibleOnly;
                    break;
                case "showDLblsOverMax":
                    bool? showDataLabelsOverMaximum;
                    ReadBoolValue((BooleanValueNodeC)node, out showDataLabelsOverMaximum);
                    chart.ShowDataLabelsOverMaximum = showDataLabelsOverMaximum;
                    break;
                case "sideWall":
                    chart.SideWall = new Valrozo.Documents.Drawing.Charts.Surface();
                    ReadSurface((SideWallElement)node, chart.SideWall, provider);
                    break;
                case "title":
                    chart.Title = new Valrozo.Documents.Drawing.Charts.Title();
                    ReadTitle((TitleElement)node, chart.Title, provider);
                    break;
                case "view3D":
                    chart.View3D = new Valrozo.Documents.Drawing.Charts.View3D();
                    ReadView3D((View3DElement)node, chart.View3D);
                    break;
            }
        }
    }

    #endregion

    #region Gridlines

    /// <summary>
    /// Gridline-style elements carry only shape properties here. Null properties leave the already
    /// appended element empty, so the caller's element alone marks the lines as present.
    /// </summary>
    public static void WriteChartLines(Valrozo.Documents.Drawing.Charts.ChartLines chartLines, ChartLinesBase element, WriteContext context)
    {
        if (chartLines.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeElement = new ShapePropertiesElement();
            element.Append(shapeElement);
            WriteShapeProperties(chartLines.ChartShapeProperties, shapeElement, context);
        }
    }

    /// <summary>
    /// Only spPr children are read and all others are skipped. A second spPr replaces the
    /// ShapeProperties made for the first.
    /// </summary>
    public static void ReadChartLines(ChartLinesBase element, Valrozo.Documents.Drawing.Charts.ChartLines chartLines, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildElements())
        {
            string name = node.GetLocalName();
            if (name != null && name == "spPr")
            {
                chartLines.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                ReadShapeProperties((ShapePropertiesElement)node, chartLines.ChartShapeProperties, provider);
            }
        }
    }

    #endregion

    #region Boolean Values

    /// <summary>
    /// Unlike the other writers in this file, a null value is not skipped: SetVal is called with
    /// null. The callers shown here check HasValue first, so only other callers reach that path.
    /// </summary>
    public static void WriteBoolValue(bool? value, BoolValueElement2 element)
    {
        BoolValue boolValue;
        if (value.HasValue)
        {
            boolValue = BoolValue.Create(value.GetValueOrDefault());
        }
        else
        {
            boolValue = null;
        }
        element.SetVal(boolValue);
    }

    /// <summary>
    /// Absent or empty val gives null and no default is substituted, so a missing attribute stays
    /// distinguishable from an explicit false.
    /// </summary>
    public static void ReadBoolValue(BoolValueElement2 element, out bool? value)
    {
        if (element.GetVal() != null && element.GetVal().HasValue())
        {
            value = element.GetVal().GetValue();
            return;
        }
        value = null;
    }

    #endregion

    #region ChartSpace

    /// <summary>
    /// Declares the c prefix for the DrawingML chart namespace and the r prefix for the
    /// relationships namespace on the root element. It does this before the container content is
    /// written through the ChartBase form of the element, so both prefixes are in place on the root
    /// first.
    /// </summary>
    public static void WriteRootNamespaces(NameContainer container, DataElement element)
    {
        element.AddNamespaceDeclaration("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        element.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        WriteTextValue(container, (ChartBase)element);
    }

    /// <summary>
    /// Reading declares nothing: prefixes come from the parsed document, and only the container
    /// content is read through the ChartBase form.
    /// </summary>
    public static void ReadRootNamespaces(DataElement element, NameContainer container)
    {
        ReadTextValue((ChartBase)element, container);
    }

    #endregion
}

/*
 * Converts chart model objects to and from their markup element trees, with a Write and a Read
 * method for each kind of part. Write methods append one child element for each model property
 * that is set, in a fixed order, and pass each child to the matching Write helper, so nested parts
 * are built from the top down. Read methods walk an element's children and switch on each child's
 * local name. For each name they know, they cast the node to its element type and fill a fresh
 * model object through the matching Read helper; names not listed are skipped. The WriteContext is
 * passed down on writes and the PictureProvider on reads to the helpers that take them, while
 * small helpers move nullable booleans, doubles, integers and enums between models and an
 * element's val.
 */
using System.Collections.Generic;
using Valrozo.Documents.Drawing.Charts;

/// <summary>
/// Reads and writes chart model objects from and to chart markup nodes
/// </summary>
internal partial class ChartSerializer
{

    #region Boolean Elements

    /// <summary>
    /// Stores the flag as the element's val. A null model passes null to SetVal, so the val is
    /// cleared rather than left as it was. The same pattern repeats for each element type below
    /// that has its own overload.
    /// </summary>
    public static void WriteOptionalBool(System.Nullable<bool> model, ApplyToEndElement target)
    {
        target.SetVal(model.HasValue ? BoolValue.FromBoolean(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalBool(ApplyToEndElement source, out System.Nullable<bool> target)
    {
        // A missing val and a val that holds no value both give null, so the caller cannot tell
        // the two apart. Reading after WriteOptionalBool(null, ...) therefore gives null back.
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<bool>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<bool>);
        }
    }

    public static void WriteOptionalBool(System.Nullable<bool> model, ApplyToFrontElement target)
    {
        target.SetVal(model.HasValue ? BoolValue.FromBoolean(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalBool(ApplyToFrontElement source, out System.Nullable<bool> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<bool>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<bool>);
        }
    }

    public static void WriteOptionalBool(System.Nullable<bool> model, ApplyToSidesElement target)
    {
        target.SetVal(model.HasValue ? BoolValue.FromBoolean(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalBool(ApplyToSidesElement source, out System.Nullable<bool> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<bool>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<bool>);
        }
    }

    public static void WriteOptionalBool(System.Nullable<bool> model, AutoLabeledElement target)
    {
        target.SetVal(model.HasValue ? BoolValue.FromBoolean(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalBool(AutoLabeledElement source, out System.Nullable<bool> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<bool>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<bool>);
        }
    }

    public static void WriteOptionalBool(System.Nullable<bool> model, AutoTitleDeletedElement target)
    {
        target.SetVal(model.HasValue ? BoolValue.FromBoolean(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalBool(AutoTitleDeletedElement source, out System.Nullable<bool> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<bool>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<bool>);
        }
    }

    public static void WriteOptionalBool(System.Nullable<bool> model, AutoUpdateElement target)
    {
        target.SetVal(model.HasValue ? BoolValue.FromBoolean(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalBool(AutoUpdateElement source, out System.Nullable<bool> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<bool>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<bool>);
        }
    }

    #endregion

    #region Area3DChart

    /// <summary>
    /// Writes an Area3DChart model to its chart element
    /// </summary>
    public static void WriteArea3DChart(Area3DChart model, Area3DChartElement target, WriteContext context)
    {
        // Children are appended in the order the writes run: grouping, varyColors, the series,
        // dLbls, dropLines, gapDepth, then the axis ids. ReadArea3DChart accepts them in any
        // order, so changing this order affects only the markup produced.
        if (model.Grouping.HasValue == true)
        {
            var areaChartGrouping = new GroupingNode();
            target.Append(areaChartGrouping);
            WriteGroupingType(model.Grouping, areaChartGrouping);
        }

        if (model.VaryColors.HasValue == true)
        {
            var varyColors = new VaryColorsElement();
            target.Append(varyColors);
            WriteFlag(model.VaryColors, varyColors);
        }

        // An empty list writes no series and leaves both flags false.
        if (model.Serieses != null)
        {
            // The first pass sets a flag when at least one series lacks an Index or an Order. A
            // single gap then renumbers every series in the second pass, so the written idx and
            // order values run 0, 1, 2 by list position rather than mixing kept and generated
            // numbers.
            bool processed = false;
            bool processed2 = false;
            for (int i = 0; i < model.Serieses.Count; i++)
            {
                if (model.Serieses[i].Index == null || model.Serieses[i].Index == null)
                {
                    processed = true;
                }

                if (model.Serieses[i].Order == null || model.Serieses[i].Order == null)
                {
                    processed2 = true;
                }
            }

            for (int i = 0; i < model.Serieses.Count; i++)
            {
                // Each series node is appended before it is filled, so the series elements follow
                // the list order.
                var area3DChartSeries = new SeriesNodeParent();
                target.Append(area3DChartSeries);
                WriteAreaChartSeries(model.Serieses[i], area3DChartSeries, context);

                // The generated index takes the place of any index WriteAreaChartSeries wrote, at
                // the head of the series. With three series where only the second lacks an Index,
                // the values written are 0, 1 and 2.
                if (processed)
                {
                    var index = new SeriesIndexElement();
                    index.SetVal(new UIntValue((uint)i));
                    area3DChartSeries.SetChild(index);
                }

                if (processed2)
                {
                    var order = new SeriesOrderElement();
                    order.SetVal(new UIntValue((uint)i));
                    // Order uses the same position i, so when both flags are set a series' idx and
                    // order match. When this flag is clear, each series keeps the Order it wrote
                    // itself.
                    area3DChartSeries.SetChild(order);
                }
            }
        }

        if (model.DataLabels != null)
        {
            var dataLabels = new DataLabelsElement2();
            target.Append(dataLabels);
            WriteDataLabels(model.DataLabels, dataLabels, context);
        }

        if (model.DropLines != null)
        {
            var dropLines = new DropLinesNode();
            target.Append(dropLines);
            WriteChartLines(model.DropLines, dropLines, context);
        }

        if (model.GapDepth.HasValue == true)
        {
            var gapDepth = new GapDepthNode();
            target.Append(gapDepth);
            // On read the value comes back through an unsigned 16-bit reader and is widened to
            // int.
            WriteIntValue(model.GapDepth, gapDepth);
        }

        if (model.AxisIds != null)
        {
            // Each id becomes its own axId element, in list order, and the list is not checked for
            // duplicates.
            foreach (int axisId in model.AxisIds)
            {
                var axId = new AxisIdElement();
                target.Append(axId);
                WriteAxisId(new System.Nullable<int>(axisId), axId);
            }
        }
    }

    /// <summary>
    /// Reads an Area3DChart model from its chart element
    /// </summary>
    public static void ReadArea3DChart(Area3DChartElement source, Area3DChart target, PictureProvider pictureProvider)
    {
        // Children are handled in document order, and any local name not in the switch is skipped.
        // Each cast assumes that the node with that name has the matching element type; a node of
        // another type throws InvalidCastException.
        foreach (XmlNode item in source.GetChildren())
        {
            var kind = item.GetLocalName();
            switch (kind)
            {
                case "dLbls":
                    // A second dLbls replaces the first, as do repeated dropLines, gapDepth,
                    // grouping and varyColors elements. ser and axId elements add up instead.
                    target.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)item, target.DataLabels, pictureProvider);
                    break;
                case "ser":
                    var area3DChartSeries = new AreaChartSeries();
                    ReadAreaChartSeries((SeriesNodeParent)item, area3DChartSeries, pictureProvider);
                    // target.Serieses and target.AxisIds must already exist, because the reader
                    // adds to them and never creates them.
                    target.Serieses.Add(area3DChartSeries);
                    break;
                case "dropLines":
                    target.DropLines = new ChartLines();
                    ReadChartLines((DropLinesNode)item, target.DropLines, pictureProvider);
                    break;
                case "gapDepth":
                    System.Nullable<ushort> gapDepth;
                    ReadOptionalUShort((GapDepthNode)item, out gapDepth);
                    if (gapDepth.HasValue == true)
                    {
                        // The value is read as an unsigned 16-bit number and widened to int, so
                        // 150 becomes 150. An element with no usable val sets GapDepth to null,
                        // even if an earlier gapDepth had set it.
                        target.GapDepth = (int)gapDepth.Value;
                    }
                    else
                    {
                        target.GapDepth = null;
                    }
                    break;
                case "axId":
                    System.Nullable<int> axisId;
                    ReadAxisId((AxisIdElement)item, out axisId);
                    // An axId without a usable val is skipped, so the id list can be shorter than
                    // the number of axId elements.
                    if (axisId.HasValue == true)
                    {
                        target.AxisIds.Add(axisId.Value);
                    }
                    break;
                case "grouping":
                    System.Nullable<GroupingType> areaChartGrouping;
                    ReadGroupingType((GroupingNode)item, out areaChartGrouping);
                    target.Grouping = areaChartGrouping;
                    break;
                case "varyColors":
                    System.Nullable<bool> varyColors;
                    ReadFlag((VaryColorsElement)item, out varyColors);
                    target.VaryColors = varyColors;
                    break;
            }
        }
    }

    #endregion

    #region AreaChart

    /// <summary>
    /// Writes an AreaChart model to its chart element
    /// </summary>
    public static void WriteAreaChart(AreaChart model, AreaChartElement target, WriteContext context)
    {
        // Uses the same layout as WriteArea3DChart but with no gapDepth element: grouping,
        // varyColors, the series, dLbls, dropLines, then the axis ids.
        if (model.Grouping.HasValue == true)
        {
            var areaChartGrouping = new GroupingNode();
            target.Append(areaChartGrouping);
            WriteGroupingType(model.Grouping, areaChartGrouping);
        }

        if (model.VaryColors.HasValue == true)
        {
            var varyColors = new VaryColorsElement();
            target.Append(varyColors);
            WriteFlag(model.VaryColors, varyColors);
        }

        // The Count check only skips the two loops, since an empty list writes nothing either way.
        if (model.Serieses != null && model.Serieses.Count > 0)
        {
            bool processed = false;
            bool processed2 = false;
            for (int i = 0; i < model.Serieses.Count; i++)
            {
                if (model.Serieses[i].Index == null || model.Serieses[i].Index == null)
                {
                    processed = true;
                }

                if (model.Serieses[i].Order == null || model.Serieses[i].Order == null)
                {
                    processed2 = true;
                }
            }

            for (int i = 0; i < model.Serieses.Count; i++)
            {
                var areaChartSeries = new SeriesNodeParent();
                target.Append(areaChartSeries);
                WriteAreaChartSeries(model.Serieses[i], areaChartSeries, context);

                // The generated index takes the place of the series' own one, at the head of the
                // series. For two series that both lack an Index, the values written are 0 and 1.
                if (processed)
                {
                    var index = new SeriesIndexElement();
                    index.SetVal(new UIntValue((uint)i));
                    areaChartSeries.SetChild(index);
                }

                if (processed2)
                {
                    var order = new SeriesOrderElement();
                    order.SetVal(new UIntValue((uint)i));
                    areaChartSeries.SetChild(order);
                }
            }
        }

        if (model.DataLabels != null)
        {
            var dataLabels = new DataLabelsElement2();
            target.Append(dataLabels);
            WriteDataLabels(model.DataLabels, dataLabels, context);
        }

        if (model.DropLines != null)
        {
            var dropLines = new DropLinesNode();
            target.Append(dropLines);
            WriteChartLines(model.DropLines, dropLines, context);
        }

        if (model.AxisIds != null)
        {
            foreach (int axisId in model.AxisIds)
            {
                var axId = new AxisIdElement();
                target.Append(axId);
                WriteAxisId(new System.Nullable<int>(axisId), axId);
            }
        }
    }

    /// <summary>
    /// Reads an AreaChart model from its chart element
    /// </summary>
    public static void ReadAreaChart(AreaChartElement source, AreaChart target, PictureProvider pictureProvider)
    {
        // Mirrors ReadArea3DChart without the gapDepth case, so a gapDepth child here falls
        // through the switch and is ignored.
        foreach (XmlNode item in source.GetChildren())
        {
            var kind = item.GetLocalName();
            switch (kind)
            {
                case "ser":
                    var areaChartSeries = new AreaChartSeries();
                    ReadAreaChartSeries((SeriesNodeParent)item, areaChartSeries, pictureProvider);
                    target.Serieses.Add(areaChartSeries);
                    break;
                case "dLbls":
                    target.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)item, target.DataLabels, pictureProvider);
                    break;
                case "dropLines":
                    target.DropLines = new ChartLines();
                    ReadChartLines((DropLinesNode)item, target.DropLines, pictureProvider);
                    break;
                case "axId":
                    System.Nullable<int> axisId;
                    ReadAxisId((AxisIdElement)item, out axisId);
                    if (axisId.HasValue == true)
                    {
                        target.AxisIds.Add(axisId.Value);
                    }
                    break;
                case "grouping":
                    System.Nullable<GroupingType> areaChartGrouping;
                    ReadGroupingType((GroupingNode)item, out areaChartGrouping);
                    target.Grouping = areaChartGrouping;
                    break;
                case "varyColors":
                    System.Nullable<bool> varyColors;
                    ReadFlag((VaryColorsElement)item, out varyColors);
                    target.VaryColors = varyColors;
                    break;
            }
        }
    }

    #endregion

    #region AreaChartSeries

    /// <summary>
    /// Writes an AreaChartSeries model to its series element
    /// </summary>
    public static void WriteAreaChartSeries(AreaChartSeries model, SeriesNodeParent target, WriteContext context)
    {
        // Elements are written in a fixed order: idx, order, tx, spPr, pictureOptions, each dPt,
        // dLbls, each trendline, the X error bars, the Y error bars, cat, val, smooth, bubble3D.
        // The chart writers above may then replace idx and order through SetChild.
        if (model.Index.HasValue == true)
        {
            var index = new SeriesIndexElement();
            target.Append(index);
            WriteIndex(model.Index, index);
        }

        if (model.Order.HasValue == true)
        {
            var order = new SeriesOrderElement();
            target.Append(order);
            WriteSeriesIndex(model.Order, order);
        }

        if (model.SeriesText != null)
        {
            var seriesText = new SeriesTextElement();
            target.Append(seriesText);
            WriteSeriesText(model.SeriesText, seriesText);
        }

        if (model.ChartShapeProperties != null)
        {
            var chartShapeProperties = new ShapePropertiesElement();
            target.Append(chartShapeProperties);
            WriteShapeProperties(model.ChartShapeProperties, chartShapeProperties, context);
        }

        if (model.PictureOptions != null)
        {
            var pictureOptions = new PictureOptionsElement();
            target.Append(pictureOptions);
            WritePictureOptions(model.PictureOptions, pictureOptions);
        }

        if (model.DataPoints != null)
        {
            foreach (DataPoint dataPoint in model.DataPoints)
            {
                var dataPointElement = new DataPointElement();
                target.Append(dataPointElement);
                WriteDataPoint(dataPoint, dataPointElement, context);
            }
        }

        if (model.DataLabels != null)
        {
            var dataLabels = new DataLabelsElement2();
            target.Append(dataLabels);
            WriteDataLabels(model.DataLabels, dataLabels, context);
        }

        if (model.Trendlines != null)
        {
            foreach (Trendline trendline in model.Trendlines)
            {
                var trendlineElement = new TrendlineElement();
                target.Append(trendlineElement);
                WriteTrendline(trendline, trendlineElement, context);
            }
        }

        if (model.XErrorBars != null)
        {
            var errorBars = new ErrorBarsElement();
            target.Append(errorBars);
            // The two error bar sets go into separate errBars elements. Which slot each returns to
            // on read depends on the direction its ErrorBars model carries, not on the property it
            // came from.
            WriteErrorBars(model.XErrorBars, errorBars, context);
        }

        if (model.YErrorBars != null)
        {
            var errorBars = new ErrorBarsElement();
            target.Append(errorBars);
            WriteErrorBars(model.YErrorBars, errorBars, context);
        }

        if (model.CategoryAxisData != null)
        {
            var categoryAxisData = new CategoryAxisDataElement();
            target.Append(categoryAxisData);
            WriteAxisDataSource(model.CategoryAxisData, categoryAxisData);
        }

        if (model.Values != null)
        {
            var values = new ValuesElement();
            target.Append(values);
            WriteNumberDataSource(model.Values, values);
        }

        if (model.Smooth.HasValue == true)
        {
            // Only a true Smooth is written, because false and null both leave the element out.
            // After a round trip, a false Smooth therefore reads back as null.
            if (model.Smooth.Value != false)
            {
                var smooth = new SmoothElement();
                target.Append(smooth);
                WriteBoolValue(model.Smooth, smooth);
            }
        }

        if (model.Bubble3D.HasValue == true)
        {
            // Bubble3D follows the same rule: false is not written and reads back as null.
            if (model.Bubble3D.Value != false)
            {
                var bubble3D = new Bubble3DElement();
                target.Append(bubble3D);
                WriteBubble3D(model.Bubble3D, bubble3D);
            }
        }
    }

    /// <summary>
    /// Reads an AreaChartSeries model from its series element
    /// </summary>
    public static void ReadAreaChartSeries(SeriesNodeParent source, AreaChartSeries target, PictureProvider pictureProvider)
    {
        // Children may come in any order, and unknown names are skipped. A later tx, spPr, dLbls,
        // idx, order, smooth, bubble3D, pictureOptions or cat replaces an earlier one, while dPt
        // and trendline elements add up in document order.
        foreach (XmlNode item in source.GetChildren())
        {
            var kind = item.GetLocalName();
            switch (kind)
            {
                case "smooth":
                    System.Nullable<bool> smooth;
                    ReadBoolValue((SmoothElement)item, out smooth);
                    target.Smooth = smooth;
                    break;
                case "dPt":
                    var dataPoint = new DataPoint();
                    // The point is added to the list before it is filled, so if ReadDataPoint
                    // throws, the partly read point stays in the list.
                    target.DataPoints.Add(dataPoint);
                    ReadDataPoint((DataPointElement)item, dataPoint, pictureProvider);
                    break;
                case "dLbls":
                    target.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)item, target.DataLabels, pictureProvider);
                    break;
                case "errBars":
                    var errorBars = new ErrorBars();
                    ReadErrorBars((ErrorBarsElement)item, errorBars, pictureProvider);
                    // The error bar direction read from the element decides which model slot is
                    // filled. An errBars with no direction, or one other than X or Y, is dropped. A
                    // later errBars element with the same direction replaces an earlier one.
                    switch (errorBars.ErrorDirection)
                    {
                        case ErrorBarDirectionType.X:
                            target.XErrorBars = errorBars;
                            break;
                        case ErrorBarDirectionType.Y:
                            target.YErrorBars = errorBars;
                            break;
                    }
                    break;
                case "trendline":
                    var trendline = new Trendline();
                    target.Trendlines.Add(trendline);
                    ReadTrendline((TrendlineElement)item, trendline, pictureProvider);
                    break;
                case "val":
                    var source1 = new NumberDataSource();
                    ReadNumberDataSource((ValuesElement)item, source1);
                    // Only the formula of the number reference is kept in the model, not the data
                    // source itself; a val without a numRef leaves no formula.
                    target.Values = source1.NumberReference != null ? source1.NumberReference.Formula : null;
                    break;
                case "cat":
                    target.CategoryAxisData = new AxisDataSource();
                    ReadAxisDataSource((CategoryAxisDataElement)item, target.CategoryAxisData);
                    break;
                case "bubble3D":
                    System.Nullable<bool> bubble3D;
                    ReadBubble3D((Bubble3DElement)item, out bubble3D);
                    target.Bubble3D = bubble3D;
                    break;
                case "spPr":
                    target.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)item, target.ChartShapeProperties, pictureProvider);
                    break;
                case "idx":
                    System.Nullable<int> index;
                    ReadIndex((SeriesIndexElement)item, out index);
                    // Index and Order are stored as read, nulls included. A series with an idx
                    // that has no usable val gets a null Index, and the chart writers then
                    // renumber every series on the next write.
                    target.Index = index;
                    break;
                case "order":
                    System.Nullable<int> order;
                    ReadSeriesIndex((SeriesOrderElement)item, out order);
                    target.Order = order;
                    break;
                case "pictureOptions":
                    target.PictureOptions = new PictureOptions();
                    ReadPictureOptions((PictureOptionsElement)item, target.PictureOptions);
                    break;
                case "tx":
                    target.SeriesText = new SeriesText();
                    ReadSeriesText((SeriesTextElement)item, target.SeriesText);
                    break;
            }
        }
    }

    #endregion

    #region AxisDataSource

    /// <summary>
    /// Writes an AxisDataSource model to its data element
    /// </summary>
    public static void WriteAxisDataSource(AxisDataSource model, AxisDataNode target)
    {
        // Each non-null source is appended, in the order multiLvlStrRef, numRef, numLit, strRef,
        // strLit. Nothing here stops more than one source from being written for the same data
        // element.
        if (model.MultiLevelStringReference != null)
        {
            var multiLevelStringReference = new MultiLevelStringNode();
            target.Append(multiLevelStringReference);
            WriteMultiLevelStringReference(model.MultiLevelStringReference, multiLevelStringReference);
        }

        if (model.NumberReference != null)
        {
            var numberReference = new ChildContainer();
            target.Append(numberReference);
            WriteNumberReference(model.NumberReference, numberReference);
        }

        if (model.NumberLiteral != null)
        {
            var numberLiteral = new NumberLiteralElement();
            target.Append(numberLiteral);
            WriteNumberLiteral(model.NumberLiteral, numberLiteral);
        }

        if (model.StringReference != null)
        {
            var stringReference = new StringReferenceElement();
            target.Append(stringReference);
            WriteStringReference(model.StringReference, stringReference);
        }

        if (model.StringLiteral != null)
        {
            var stringLiteral = new StringLiteralNode();
            target.Append(stringLiteral);
            WriteStringPointsAlt(model.StringLiteral, stringLiteral);
        }
    }

    /// <summary>
    /// Reads an AxisDataSource model from its data element
    /// </summary>
    public static void ReadAxisDataSource(AxisDataNode source, AxisDataSource target)
    {
        // Each recognised child creates a fresh model object, so a repeated name keeps only the
        // last one, and unrecognised names are skipped.
        foreach (XmlNode item in source.GetChildren())
        {
            var kind = item.GetLocalName();
            switch (kind)
            {
                case "multiLvlStrRef":
                    target.MultiLevelStringReference = new MultiLevelStringReference();
                    ReadMultiLevelStringReference((MultiLevelStringNode)item, target.MultiLevelStringReference);
                    break;
                case "numLit":
                    target.NumberLiteral = new NumberData();
                    ReadNumberLiteral((NumberLiteralElement)item, target.NumberLiteral);
                    break;
                case "numRef":
                    target.NumberReference = new NumberReference();
                    ReadNumberReference((ChildContainer)item, target.NumberReference);
                    break;
                case "strLit":
                    target.StringLiteral = new StringData();
                    ReadStringPointsAlt((StringLiteralNode)item, target.StringLiteral);
                    break;
                case "strRef":
                    target.StringReference = new StringReference();
                    ReadStringReference((StringReferenceElement)item, target.StringReference);
                    break;
            }
        }
    }

    #endregion

    #region AxisId

    public static void WriteAxisId(System.Nullable<int> model, AxisIdElement target)
    {
        // model.Value throws InvalidOperationException on null, but the callers in this class
        // always wrap a plain int. The int is cast to uint for the val and ReadAxisId casts it
        // back to int, so 42 writes 42 and reads 42.
        target.SetVal(UIntValue.FromUInt32((uint)model.Value));
    }

    public static void ReadAxisId(AxisIdElement source, out System.Nullable<int> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<int>((int)source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<int>);
        }
    }

    #endregion

    #region AxisPosition

    public static void WriteAxisPosition(System.Nullable<AxisPositionType> model, AxisPositionElement target)
    {
        // Unlike the bool writers, a null position leaves the val as it was instead of clearing
        // it.
        if (model.HasValue)
        {
            // The model enum is cast to Edge by its numeric value, so both enums must list
            // matching members at the same numbers. ReadAxisPosition does the reverse cast.
            target.SetVal(EnumConverter<Edge>.ToValue((Edge)model.Value));
        }
    }

    public static void ReadAxisPosition(AxisPositionElement source, out System.Nullable<AxisPositionType> target)
    {
        // target starts as null and changes only when a val holding a value is present.
        target = default(System.Nullable<AxisPositionType>);
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<AxisPositionType>((AxisPositionType)source.GetVal().GetValue());
        }
    }

    #endregion

    #region Double Values

    public static void WriteOptionalDouble(System.Nullable<double> model, DoubleNode target)
    {
        // A null model leaves the val untouched, whereas WriteOptionalDoubleValue below sets it to
        // null.
        if (model.HasValue == true)
        {
            target.SetVal(DoubleValue2.FromDouble(model.Value));
        }
    }

    public static void ReadOptionalDouble(DoubleNode source, out System.Nullable<double> target)
    {
        target = default(System.Nullable<double>);
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<double>(source.GetVal().GetValue());
        }
    }

    public static void WriteOptionalDoubleValue(System.Nullable<double> model, BackwardNode target)
    {
        // Passes null to SetVal when the model is null, which clears the val.
        target.SetVal(model.HasValue ? DoubleValue2.FromDouble(model.GetValueOrDefault()) : null);
    }

    public static void ReadOptionalDoubleValue(BackwardNode source, out System.Nullable<double> target)
    {
        if (source.GetVal() != null && source.GetVal().HasValue())
        {
            target = new System.Nullable<double>(source.GetVal().GetValue());
        }
        else
        {
            target = default(System.Nullable<double>);
        }
    }

    #endregion

    #region Surface

    public static void WriteSurface(Surface model, BackWallElement target, WriteContext context)
    {
        // The cast to SurfaceBase makes the call bind to the base-element overload. Without it the
        // call would bind to this same method and recurse until the stack overflows.
        WriteSurface(model, (SurfaceBase)target, context);
    }

    public static void ReadSurface(BackWallElement source, Surface target, PictureProvider pictureProvider)
    {
        // Uses the same cast in the read direction, for the same reason.
        ReadSurface((SurfaceBase)source, target, pictureProvider);
    }

    #endregion

    #region BandFormat

    /// <summary>
    /// Writes a BandFormat model to its band format element
    /// </summary>
    public static void WriteBandFormat(BandFormat model, BandFormatNode target, WriteContext context)
    {
        // spPr is written before idx.
        if (model.ChartShapeProperties != null)
        {
            var chartShapeProperties = new ShapePropertiesElement();
            target.Append(chartShapeProperties);
            WriteShapeProperties(model.ChartShapeProperties, chartShapeProperties, context);
        }

        if (model.Index.HasValue == true)
        {
            var index = new SeriesIndexElement();
            target.Append(index);
            WriteIndex(model.Index, index);
        }
    }

    /// <summary>
    /// Reads a BandFormat model from its band format element
    /// </summary>
    public static void ReadBandFormat(BandFormatNode source, BandFormat target, PictureProvider pictureProvider)
    {
        // Reads spPr and idx in any order and skips other children, and a repeated name replaces
        // the earlier value.
        foreach (XmlNode item in source.GetChildren())
        {
            var kind = item.GetLocalName();
            switch (kind)
            {
                case "spPr":
                    target.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)item, target.ChartShapeProperties, pictureProvider);
                    break;
                case "idx":
                    System.Nullable<int> index;
                    ReadIndex((SeriesIndexElement)item, out index);
                    target.Index = index;
                    break;
            }
        }
    }

    #endregion

    #region BandFormats

    /// <summary>
    /// Writes a BandFormats collection to its band formats element
    /// </summary>
    public static void WriteBandFormats(BandFormats model, BandFormatsElement target, WriteContext context)
    {
        // Null entries in the collection are skipped, so there can be fewer bandFmt elements than
        // the collection holds. Reading them back then gives a shorter collection with no nulls.
        foreach (BandFormat bandFormat in model)
        {
            if (bandFormat != null)
            {
                var bandFormatNode = new BandFormatNode();
                target.Append(bandFormatNode);
                WriteBandFormat(bandFormat, bandFormatNode, context);
            }
        }
    }

    /// <summary>
    /// Reads a BandFormats collection from its band formats element
    /// </summary>
    public static void ReadBandFormats(BandFormatsElement source, BandFormats target, PictureProvider pictureProvider)
    {
        // Only bandFmt children are read, and each one adds a new BandFormat in document order.
        foreach (XmlNode item in source.GetChildren())
        {
            var kind = item.GetLocalName();
            switch (kind)
            {
                case "bandFmt":
                    var bandFormat = new BandFormat();
                    ReadBandFormat((BandFormatNode)item, bandFormat, pictureProvider);
                    target.Add(bandFormat);
                    break;
            }
        }
    }

    #endregion

}

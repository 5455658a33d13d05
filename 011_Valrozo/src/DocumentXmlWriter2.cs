/*
 * Serializes an in-memory chart model into chart XML through a caller-supplied XmlWriter.
 * WriteRecordDetails is the main entry point: it writes the chart-space flags, then a chart
 * element holding the 3-D view, titles, plot area and legend, and then data labels and the legacy
 * drawing reference. WritePlotArea asks WriteChartGroup for one group index after another.
 * WriteChartGroup dispatches on the kind of the group's first series to a per-kind writer, which
 * opens the group element and lets WriteSeriesGroup call a per-kind series callback for every
 * series in that group. Each series callback depends on WriteSeriesHeader leaving the series
 * element open, and closes it as its final step. WriteDocumentPreamble and WriteSchemaDocument
 * write separate whole documents that point at a relationship id; the class keeps no state between
 * calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;

/// <summary>
/// Stateless writer; every method takes the XmlWriter and the chart objects it needs, so one
/// instance can be reused for any number of charts.
/// </summary>
internal class DocumentXmlWriter2
{
    // Methods
    private int WriteArea3DChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        // The group element opened here stays open through the series and axis ids and is closed
        // by the final WriteEndElement.
        writer.WriteStartElement("", "");
        int count = this.WriteAreaGroup(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes a 2-D area group with the same layout as WriteArea3DChart and returns the number of
    /// series written.
    /// </summary>
    private int WriteAreaChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WriteAreaGroup(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes the grouping value and the vary-colors flag first, because they must come before the
    /// series in the group; it returns the series count from WriteSeriesGroup.
    /// </summary>
    private int WriteAreaGroup(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        this.WriteGrouping(writer, chart);
        this.WriteVaryColors(writer, series);
        return this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteAreaSeries));
    }

    /// <summary>
    /// Writes one area series. The steps run header, data labels, trendlines, error bars,
    /// categories, values, and the closing WriteEndElement ends the series element that
    /// WriteSeriesHeader opened.
    /// </summary>
    private void WriteAreaSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        // Series-wide data labels come from the series' default point (GetOwnerProxy), while
        // per-point overrides are picked up inside WriteDataLabels.
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteTrendlines(writer, series.GetTrendlines(), series.GetDocument());
        this.WriteErrorBars(writer, series);
        this.WriteCategories(writer, series);
        this.WriteSeriesValues(writer, series);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the chart's axes in a fixed order, each under its own independent condition, so a
    /// chart can emit anywhere from none to all five. A new XmlWriterHelper is created for each
    /// call and does the per-axis serialization.
    /// </summary>
    private void WriteAxisValues(XmlWriter writer, ChartSeries chart)
    {
        XmlWriterHelper helper = new XmlWriterHelper();
        if (chart.IsNonAxisKind())
        {
            helper.WriteValue(writer, chart.GetSecondaryProfile());
        }
        if (chart.IsAxisKind())
        {
            helper.WriteValue(writer, chart.GetPrimaryProfile());
        }
        // The paired config is cast to IDocumentState here and again for the active config below,
        // so both objects must implement that interface or the cast throws InvalidCastException.
        if (chart.IsMapKind())
        {
            helper.WriteValue(writer, (IDocumentState)chart.GetPairedConfig());
        }
        if (chart.HasCachedSeries())
        {
            helper.WriteValue(writer, chart.GetScanner());
        }
        if (chart.HasSeriesItems())
        {
            helper.WriteValue(writer, (IDocumentState)chart.GetActiveConfig());
        }
    }

    /// <summary>
    /// Writes a 3-D bar group. After the shared bar group body it writes, in this order, the gap
    /// width, gap depth, bar shape and axis ids, and it returns the number of series written.
    /// </summary>
    private int WriteBar3DChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WriteBarGroup(writer, chart, series);
        // Gap width is taken from the group options of the group's first series, not from the
        // chart.
        ChartXmlWriter.WriteTextElement(writer, "", series.GetFormat().GetGroupOptions().GetGapWidth().ToString());
        this.WriteGapDepth(writer, chart);
        this.WriteBarShape(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes the axis id elements that bind a chart group to its axes: two ids always, plus a
    /// third for map-kind charts.
    /// </summary>
    private void WriteAxisIds(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        // The series' secondary-axis flag decides which pair of axis objects supplies the ids. For
        // example, with the flag true the ids come from GetPrimaryProfile and then
        // GetActiveConfig, and with it false from GetSecondaryProfile and then GetPairedConfig.
        bool secondary = series.UsesSecondaryAxis();
        AxisCore axis;
        if (secondary)
        {
            axis = chart.GetPrimaryProfile();
        }
        else
        {
            axis = chart.GetSecondaryProfile();
        }
        // Only the first axis of the pair is checked; a missing one stops the write with
        // ArgumentNullException before any id element is written.
        if (axis == null)
        {
            throw new ArgumentNullException("");
        }
        ChartXmlWriter.WriteTextElement(writer, "", axis.GetAxisId().ToString());
        if (secondary)
        {
            axis = (AxisCore)chart.GetActiveConfig();
        }
        else
        {
            axis = (AxisCore)chart.GetPairedConfig();
        }
        ChartXmlWriter.WriteTextElement(writer, "", axis.GetAxisId().ToString());
        // For map-kind charts the scanner axis adds a third id, written after the other two.
        if (chart.IsMapKind())
        {
            axis = chart.GetScanner();
            ChartXmlWriter.WriteTextElement(writer, "", axis.GetAxisId().ToString());
        }
    }

    /// <summary>
    /// Writes a 2-D bar group: the shared bar group body, the gap width, an optional overlap and
    /// the axis ids, and returns the number of series written.
    /// </summary>
    private int WriteBarChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WriteBarGroup(writer, chart, series);
        ChartKindNames options = series.GetFormat().GetGroupOptions();
        ChartXmlWriter.WriteTextElement(writer, "", options.GetGapWidth().ToString());
        // Overlap is read from the first series' group options; the next steps rewrite one stored
        // value and leave out zero.
        int overlap = options.GetOverlap();
        // A stored overlap of -65436 is written as 100. Any other value goes through unchanged, so
        // for example -50 is written as "-50".
        if (overlap == -65436)
        {
            overlap = 100;
        }
        // An overlap of 0 produces no element at all, so a reader sees zero overlap only as a
        // missing value.
        if (overlap != 0)
        {
            ChartXmlWriter.WriteTextElement(writer, "", overlap.ToString());
        }
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Shared body for the 2-D and 3-D bar groups: a direction value, grouping, vary colors, then
    /// the series.
    /// </summary>
    private int WriteBarGroup(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        string str = "false";
        // The direction value depends only on the enum name of the series kind. It is "true" when
        // that name contains "Subscript" and "false" otherwise, so renaming ChartKinds members
        // changes the output.
        if (series.GetKind().ToString().Contains("Subscript"))
        {
            str = "true";
        }
        ChartXmlWriter.WriteTextElement(writer, "", str);
        this.WriteGrouping(writer, chart);
        this.WriteVaryColors(writer, series);
        return this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteBarSeries));
    }

    /// <summary>
    /// Writes one bar series with the same element order as WriteAreaSeries, closing the series
    /// element that WriteSeriesHeader opened. WriteSurfaceGroup uses this callback as well.
    /// </summary>
    private void WriteBarSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteTrendlines(writer, series.GetTrendlines(), series.GetDocument());
        this.WriteErrorBars(writer, series);
        this.WriteCategories(writer, series);
        this.WriteSeriesValues(writer, series);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the 3-D bar shape value, chosen from the format's taper (GetBarShape) and riser
    /// (GetShapeExtent).
    /// </summary>
    private void WriteBarShape(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        AttributeList2 format = series.GetFormat();
        // The taper (none, to each top, to the maximum) and the riser (rectangle, ellipse) of the 3-D bars.
        Defaults taper = format.GetBarShape();
        AccessMode riser = format.GetShapeExtent();
        // toMaximum only matters in the two branches below where taper is not Defaults.a.
        bool toMaximum = taper == Defaults.c;
        string attributeValue = null;
        // With taper Defaults.a, a value is set only when the riser is AccessMode.b; with any
        // other riser attributeValue stays null and null is what gets passed on.
        if (taper == Defaults.a)
        {
            if (riser == AccessMode.b)
            {
                attributeValue = "";
            }
        }
        else if (riser == AccessMode.b)
        {
            // For example, taper Defaults.c with riser AccessMode.b gives "right", and Defaults.c
            // with any other riser gives "inside".
            attributeValue = toMaximum ? "right" : "";
        }
        else
        {
            attributeValue = toMaximum ? "inside" : "";
        }
        ChartXmlWriter.WriteTextElement(writer, "", attributeValue);
    }

    /// <summary>
    /// Writes a bubble group: vary colors, the series, then the bubble options and the axis ids,
    /// and returns the number of series written.
    /// </summary>
    private int WriteBubbleChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        this.WriteVaryColors(writer, series);
        // Bubble groups write no grouping value; the series come right after the vary-colors flag.
        int count = this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteBubbleSeries));
        ChartKindNames options = series.GetFormat().GetGroupOptions();
        // Bubble scale is written only when it differs from 100, so a scale of 100 leaves no
        // element and 150 writes "150".
        int scale = options.GetBubbleScale();
        if (scale != 100)
        {
            ChartXmlWriter.WriteTextElement(writer, "", scale.ToString());
        }
        // The negative-bubbles flag is written only when it is true; false leaves no element.
        if (options.ShowNegativeBubbles())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "true");
        }
        string sizeRepresents;
        // The size-represents value is "yes" only for IntValue.Value1; every other value takes the
        // else branch.
        if (options.GetSizeRepresents() == IntValue.Value1)
        {
            sizeRepresents = "yes";
        }
        else
        {
            sizeRepresents = "";
        }
        ChartXmlWriter.WriteTextElement(writer, "", sizeRepresents);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes one bubble series. Categories and values go out under element names given by the
    /// caller, and the bubble sizes follow as a third data source.
    /// </summary>
    private void WriteBubbleSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteTrendlines(writer, series.GetTrendlines(), series.GetDocument());
        this.WriteErrorBars(writer, series);
        this.WriteCategoriesAs(writer, series, "");
        this.WriteSeriesValuesAs(writer, series, "");
        // Bubble sizes go through WriteDataSource, so a series with neither a size range nor size
        // values writes no size element.
        this.WriteDataSource(writer, series.GetBubbleSizeRange(), series.GetBubbleSizes(), "");
        // The extra element is written only for ChartKinds.Bubble3D; plain Bubble series skip it.
        if (series.GetKind() == ChartKinds.Bubble3D)
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the chart-space content: attributes and flags, the chart element with view, titles,
    /// plot area and legend, and then data labels and the legacy drawing reference. relationId is
    /// passed on to WriteLegacyDrawing.
    /// </summary>
    public void WriteRecordDetails(XmlWriter writer, ChartSeries chart, string relationId)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "", "");
        writer.WriteAttributeString("", "", null, "");
        writer.WriteAttributeString("", "", null, "");
        // The named flag needs both a grid and an enabled session; with either one missing nothing
        // is written.
        if (chart.HasGrid() && chart.GetSession().IsEnabled())
        {
            ChartXmlWriter.WriteNamedFlag(writer, "", true);
        }
        // The chart index is written only when it is positive, so index 0 leaves no element.
        if (chart.GetIndex() > 0)
        {
            ChartXmlWriter.WriteTextElement(writer, "", chart.GetIndex().ToString());
        }
        writer.WriteStartElement("", "");
        // PackageContext on the comments writer runs before the first item is written, and before
        // WriteLegacyDrawing later uses the same comments writer.
        chart.GetCommentsWriter().PackageContext();
        ItemRegistry extras = chart.GetExtras();
        // The extras registry passed here is the same ItemRegistry that WriteLegacyDrawing
        // registers the drawing relationship id in.
        ChartXmlWriter.WriteItem(writer, chart.GetData(), chart.GetItemLayout(), extras);
        this.WriteView3D(writer, chart);
        // Titles are written only while the chart is in listening state. The title box needs
        // HasTitleBox, and the hint branch makes two WriteTitleElement calls that both take
        // GetResultCache.
        if (chart.IsListeningState())
        {
            if (chart.HasTitleBox())
            {
                this.WriteTitleElement(writer, chart.GetTitleBox(), "", chart);
            }
            if (chart.HasHint())
            {
                this.WriteTitleElement(writer, chart.GetResultCache(), "", chart);
                this.WriteTitleElement(writer, chart.GetResultCache(), "", chart);
            }
        }
        // The plot area comes after the view and titles and before the legend and the trailing
        // flags, because the chart element's children are written in document order.
        this.WritePlotArea(writer, chart);
        if (chart.IsHighlighted())
        {
            this.WriteLegend(writer, chart.GetShadow(), chart);
        }
        ChartXmlWriter.WriteNamedFlag(writer, "", chart.IsLockEngaged());
        // The palette enum is converted to int and mapped to its text key through
        // BlankDisplayNames before it is written.
        ChartXmlWriter.WriteTextElement(writer, "", BlankDisplayNames.Instance.FindKey((int)chart.GetPalette()));
        // Closes the chart element opened before PackageContext; the data labels and legacy
        // drawing below are written outside it.
        writer.WriteEndElement();
        if (chart.HasDataLabels())
        {
            ChartFrameCore labels = chart.GetDataLabels();
            // HasDataLabels alone is not enough: a null GetDataLabels result also skips the write.
            if (labels != null)
            {
                ChartXmlWriter.WriteObjectBody(writer, labels, chart, labels.IsEnabled());
            }
        }
        this.WriteLegacyDrawing(writer, chart, relationId);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the grouping value chosen from the chart kind.
    /// </summary>
    private void WriteGrouping(XmlWriter writer, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        string s;
        // The checks run in order and the first match wins, so a chart that reports both bar and
        // area kind gets "auto"; no match falls through to the last branch.
        if (chart.IsBarKind())
        {
            s = "auto";
        }
        else if (chart.IsAreaKind())
        {
            s = "atLeast";
        }
        else if (chart.IsPolarKind())
        {
            s = "exact";
        }
        else
        {
            s = "";
        }
        ChartXmlWriter.WriteTextElement(writer, "", s);
    }

    /// <summary>
    /// Writes every series belonging to the given series' group through the callback and returns
    /// how many it wrote, which is always at least 1.
    /// </summary>
    private int WriteSeriesGroup(XmlWriter writer, ChartSeries chart, SeriesItem series, WriteItemCallback callback)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        if (callback == null)
        {
            throw new ArgumentNullException("callback");
        }
        int groupIndex = series.GetGroupIndex();
        // The given series is written first without a group check, so callers must pass the first
        // series of its group, as WriteChartGroup does.
        callback(writer, series);
        int num = 1;
        SeriesCollection items = chart.GetMonitor();
        // The scan starts right after the given series' order, which assumes GetOrder matches the
        // series' position in the collection. For example, with groups [0,1,0,1,0] and series 0
        // passed in, it writes series 0, 2 and 4 and returns 3.
        int index = series.GetOrder() + 1;
        int count = items.Count;
        while (index < count)
        {
            SeriesItem item = items.GetItem(index);
            if (item.GetGroupIndex() == groupIndex)
            {
                callback(writer, item);
                num++;
            }
            index++;
        }
        return num;
    }

    /// <summary>
    /// Writes a complete standalone document: the root, fixed header elements, options and
    /// grid-model parts, a relationship reference, then the chart's header and part, all through
    /// one XmlBoolWriter.
    /// </summary>
    internal void WriteDocumentPreamble(XmlWriter writer, ChartSeries chart, string relationId)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        // relationId must be non-null and non-empty, otherwise ArgumentOutOfRangeException is
        // thrown before anything is written.
        if (relationId == null || relationId.Length == 0)
        {
            throw new ArgumentOutOfRangeException("relationId");
        }
        writer.WriteStartDocument();
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "", null, "");
        writer.WriteElementString("", string.Empty);
        writer.WriteStartElement("");
        writer.WriteStartElement("");
        writer.WriteAttributeString("", "");
        writer.WriteEndElement();
        writer.WriteEndElement();
        // One XmlBoolWriter built on the chart's document is used for every part below, so all
        // parts are written against the same document.
        XmlBoolWriter boolWriter = new XmlBoolWriter(chart.GetDocument());
        boolWriter.WriteOptions(writer, chart.GetTransceiver(), new DefaultStringResources());
        boolWriter.WritePart(writer, chart.GetGridModel());
        // The relationship reference element is written after the options and grid model and
        // before the chart header, so the order of these calls fixes the output order.
        writer.WriteStartElement("");
        writer.WriteAttributeString("", "", relationId);
        writer.WriteEndElement();
        boolWriter.WriteHeader(writer, chart);
        boolWriter.WritePart(writer, chart);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a complete standalone document declaring the chart's sheet name and a relationship
    /// reference. relationId is written as given, with no check like the one in
    /// WriteDocumentPreamble.
    /// </summary>
    public void WriteSchemaDocument(XmlWriter writer, ChartSeries chart, string relationId)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        // WriteStartDocument(true) writes the XML declaration with standalone="yes".
        writer.WriteStartDocument(true);
        writer.WriteStartElement("" + ':' + "");
        writer.WriteAttributeString("", "", null, "");
        writer.WriteAttributeString("", "", null, "");
        writer.WriteStartElement("", "");
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        writer.WriteAttributeString("", "");
        writer.WriteEndElement();
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        writer.WriteAttributeString("", "");
        writer.WriteEndElement();
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", string.Empty);
        writer.WriteStartElement("", "");
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        // The sheet name is the only chart value written in this part before the relationship
        // reference.
        writer.WriteAttributeString("", chart.GetSheetName());
        writer.WriteEndElement();
        writer.WriteStartElement("", "");
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndElement();
        ElementSerializer.a(writer, "", "", 0, 0, 0, 0);
        writer.WriteStartElement("", "");
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        writer.WriteStartElement("", "", "");
        // The relationship id is the only caller value in the nested reference element.
        writer.WriteAttributeString("", "", relationId);
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndElement();
        // The WriteEndElement calls unwind the open elements from the innermost out; their count
        // must match the starts above, or WriteEndDocument-time nesting errors follow.
        writer.WriteEndElement();
        writer.WriteElementString("", "", string.Empty);
        writer.WriteEndElement();
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the label override for one data point: the point index, then the shared label body.
    /// </summary>
    private void WriteDataLabel(XmlWriter writer, DataLabelsRecord labels, int index, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (labels == null)
        {
            throw new ArgumentNullException("labels");
        }
        writer.WriteStartElement("", "");
        ChartXmlWriter.WriteTextElement(writer, "", index.ToString());
        this.WriteDataLabelsBody(writer, labels, chart);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the data-labels element of a series: first a label override for every non-default
    /// point that has its own label, then the series-wide label body given in labels.
    /// </summary>
    private void WriteDataLabels(XmlWriter writer, DataLabelsRecord labels, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (labels == null)
        {
            throw new ArgumentNullException("labels");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        writer.WriteStartElement("", "");
        SlotTable points = series.GetPoints();
        // Points that are default or that have no data label of their own are skipped and fall
        // back to the series-wide body written after the loop.
        if (points.Count() > 0)
        {
            foreach (ChartArea point in points)
            {
                if (!point.IsDefault() && point.HasDataLabel())
                {
                    this.WriteDataLabel(writer, point.GetDataLabel(), point.GetPointIndex(), series.GetChart());
                }
            }
        }
        this.WriteDataLabelsBody(writer, labels, series.GetChart());
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the content shared by series-wide and per-point labels: frame, text properties,
    /// position, the visibility flags, and the separator.
    /// </summary>
    private void WriteDataLabelsBody(XmlWriter writer, DataLabelsRecord labels, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (labels == null)
        {
            throw new ArgumentNullException("labels");
        }
        ChartXmlWriter.WriteObjectBody(writer, labels.Border(), chart, false);
        this.WriteTextProperties(writer, labels, chart.GetDocument());
        FunctionKind position = labels.Function();
        // FunctionKind.Default means no position element is written; any other value is mapped to
        // its text key through LabelPositionNames.
        if (position != FunctionKind.Default)
        {
            ChartXmlWriter.WriteTextElement(writer, "", LabelPositionNames.Instance.FindKey((int)position));
        }
        // Each visibility flag below is written only when it is set, so a label that shows nothing
        // writes no flag elements.
        if (labels.ShowLegendKey())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        if (labels.ShowValue())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        if (labels.ShowCategory())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        if (labels.ShowSeriesName())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        if (labels.ShowPercent())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        if (labels.ShowBubbleSize())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        string separator = labels.Caption();
        // The separator element is written only when Caption returns non-null; a non-null empty
        // caption is still written.
        if (separator != null)
        {
            writer.WriteElementString("", "", separator);
        }
    }

    /// <summary>
    /// Writes a data point override only when the point has a format with a custom format;
    /// otherwise this writes nothing.
    /// </summary>
    private void WriteDataPoint(XmlWriter writer, ChartArea point)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (point == null)
        {
            throw new ArgumentNullException("point");
        }
        AttributeList2 format = point.GetFormat();
        if (format != null && format.HasCustomFormat())
        {
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteTextElement(writer, "", point.GetPointIndex().ToString());
            ChartXmlWriter.WriteObjectBody(writer, format, format.GetChart(), false);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the data table element with its four border and key flags, but only when the chart
    /// reports IsActive; the table settings come from GetLegend.
    /// </summary>
    private void WriteDataTable(XmlWriter writer, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (chart.IsActive())
        {
            ChartLegend table = chart.GetLegend();
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteNamedFlag(writer, "", table.ShowHorizontalBorder());
            ChartXmlWriter.WriteNamedFlag(writer, "", table.ShowVerticalBorder());
            ChartXmlWriter.WriteNamedFlag(writer, "", table.ShowOutline());
            ChartXmlWriter.WriteNamedFlag(writer, "", table.ShowKeys());
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Wraps the given text properties in the fixed text-body structure and writes their cell
    /// content. Unlike the other arguments, a null properties object is not an error: the method
    /// returns without writing anything.
    /// </summary>
    private void WriteTextProperties(XmlWriter writer, IStyleSheet properties, Document2 document)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (document == null)
        {
            throw new ArgumentNullException("document");
        }
        if (properties == null)
        {
            return;
        }
        writer.WriteStartElement("", "");
        writer.WriteStartElement("", "");
        writer.WriteEndElement();
        writer.WriteStartElement("", "");
        writer.WriteEndElement();
        writer.WriteStartElement("", "");
        writer.WriteStartElement("", "");
        ChartXmlWriter.WriteCellContent(writer, properties, "", document);
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes literal values as a cache: a point count, then one point per value with its index and
    /// its text formatted by FormatValue.
    /// </summary>
    private void WriteValues(XmlWriter writer, object[] values)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (values == null)
        {
            throw new ArgumentNullException("values");
        }
        string localName;
        // The type of the first value alone picks the local name for the whole cache, so an empty
        // array fails with IndexOutOfRangeException here.
        if (values[0] is string)
        {
            localName = "";
        }
        else
        {
            localName = "";
        }
        writer.WriteStartElement(localName, "");
        int length = values.Length;
        // For example, values {1.5, 2} give a count of "2" followed by points with index
        // attributes "0" and "1" and texts "1.5" and "2".
        ChartXmlWriter.WriteTextElement(writer, "", length.ToString());
        for (int i = 0; i < length; i++)
        {
            writer.WriteStartElement("", "");
            writer.WriteAttributeString("", i.ToString());
            writer.WriteStartElement("", "");
            writer.WriteString(this.FormatValue(values[i]));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a doughnut group: the pie group body followed by the first slice angle and hole size
    /// from the first series' group options, and returns the number of series written.
    /// </summary>
    private int WriteDoughnutChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WritePieGroup(writer, chart, series);
        ChartKindNames options = series.GetFormat().GetGroupOptions();
        ChartXmlWriter.WriteTextElement(writer, "", options.GetFirstSliceAngle().ToString());
        ChartXmlWriter.WriteTextElement(writer, "", options.GetHoleSize().ToString());
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes one up or down bar element under the given name with its frame. The name must be
    /// non-empty, otherwise ArgumentOutOfRangeException is thrown.
    /// </summary>
    private void WriteUpDownBar(XmlWriter writer, ContentNode bar, string name, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (bar == null)
        {
            throw new ArgumentNullException("bar");
        }
        if (name == null || name.Length == 0)
        {
            throw new ArgumentOutOfRangeException("name");
        }
        writer.WriteStartElement(name, "");
        ChartXmlWriter.WriteObjectBody(writer, bar, chart, false);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes X error bars before Y error bars, each only when the series reports having them.
    /// </summary>
    private void WriteErrorBars(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        Document2 document = series.GetDocument();
        if (series.HasXErrorBars())
        {
            this.WriteErrorBar(writer, series.GetXErrorBars(), "", document);
        }
        if (series.HasYErrorBars())
        {
            this.WriteErrorBar(writer, series.GetYErrorBars(), "", document);
        }
    }

    /// <summary>
    /// Writes one error bar: direction, type, value type, an end-style flag, custom ranges when
    /// needed, the value and the optional line properties. A null errorBar writes nothing at all.
    /// </summary>
    private void WriteErrorBar(XmlWriter writer, ElementEditor errorBar, string direction, Document2 document)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (errorBar == null)
        {
            return;
        }
        if (direction == null || direction.Length == 0)
        {
            throw new ArgumentOutOfRangeException("direction");
        }
        writer.WriteStartElement("", "");
        ChartXmlWriter.WriteTextElement(writer, "", direction);
        ExportFormat type = errorBar.Mode;
        // The ExportFormat name is written in lower case, for example Both becomes "both".
        ChartXmlWriter.WriteTextElement(writer, "", type.ToString().ToLower());
        EnumValueType valueType = (EnumValueType)errorBar.Status;
        ChartXmlWriter.WriteTextElement(writer, "", valueType.ToString());
        // The flag written is the negation of GetTargetProxy.
        ChartXmlWriter.WriteNamedFlag(writer, "", !errorBar.GetTargetProxy());
        // Custom ranges are written only for EnumValueType.cust, the minus range (Secondary)
        // before the plus range (Primary). Both writes both ranges, Minus writes only the first
        // and Plus writes only the second.
        if (valueType == EnumValueType.cust)
        {
            if (type == ExportFormat.Both || type == ExportFormat.Minus)
            {
                writer.WriteStartElement("", "");
                this.WriteRangeReference(writer, errorBar.Secondary);
                writer.WriteEndElement();
            }
            if (type == ExportFormat.Plus || type == ExportFormat.Both)
            {
                writer.WriteStartElement("", "");
                this.WriteRangeReference(writer, errorBar.Primary);
                writer.WriteEndElement();
            }
        }
        // XmlConvert gives culture-invariant text, so the value is written with a period decimal
        // separator whatever the thread culture.
        ChartXmlWriter.WriteTextElement(writer, "", XmlConvert.ToString(errorBar.Level));
        StyleDescriptor style = errorBar.Binder;
        // Line properties are written only when a style exists and its IsEnabled is false.
        if (style != null && !style.IsEnabled)
        {
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteProperties(writer, style, document);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the gap depth taken from the chart's GetSeriesValue.
    /// </summary>
    private void WriteGapDepth(XmlWriter writer, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        ChartXmlWriter.WriteTextElement(writer, "", chart.GetSeriesValue().ToString());
    }

    /// <summary>
    /// Writes the legend: its position, one entry per legend entry, the layout, the frame and the
    /// text properties, in that order.
    /// </summary>
    private void WriteLegend(XmlWriter writer, ChartShadow legend, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (legend == null)
        {
            throw new ArgumentNullException("legend");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        ChannelInfo position = legend.GetPosition();
        // ChannelInfo.None writes no position element; other positions are mapped to their text
        // keys through LegendPositionNames.
        if (position != ChannelInfo.None)
        {
            ChartXmlWriter.WriteTextElement(writer, "", LegendPositionNames.Instance.FindKey((int)position));
        }
        ItemTable entries = legend.GetEntries();
        Document2 document = chart.GetDocument();
        int index = 0;
        // The number of entries comes from GetOwnerProxy on the entry table, and each entry is
        // written with its loop index.
        int count = entries.GetOwnerProxy();
        while (index < count)
        {
            this.WriteLegendEntry(writer, entries.Item(index), index, document);
            index++;
        }
        Stream layout = legend.GetLayoutStream();
        if (layout != null)
        {
            // The stored layout stream is rewound to the start before it is copied, so the chart
            // can be written more than once and each write copies the full layout.
            layout.Position = 0L;
            XmlElementReaderBase.WriteStreamNode(writer, layout);
        }
        else
        {
            writer.WriteStartElement("", "");
            writer.WriteEndElement();
        }
        ChartXmlWriter.WriteObjectBody(writer, legend.GetFrame(), chart, false);
        this.WriteTextProperties(writer, legend.GetTextProperties(), document);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one legend entry: its index, a deleted flag only when the entry is deleted, and text
    /// properties only when it has them.
    /// </summary>
    private void WriteLegendEntry(XmlWriter writer, ItemEntry entry, int index, Document2 document)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (entry == null)
        {
            throw new ArgumentNullException("entry");
        }
        writer.WriteStartElement("", "");
        ChartXmlWriter.WriteTextElement(writer, "", index.ToString());
        if (entry.IsDeleted())
        {
            ChartXmlWriter.WriteNamedFlag(writer, "", true);
        }
        if (entry.HasTextProperties())
        {
            this.WriteTextProperties(writer, entry.GetTextProperties(), document);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a 3-D line group: the line group body followed by the axis ids, and returns the
    /// number of series written.
    /// </summary>
    private int WriteLine3DChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WriteLineGroup(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes a 2-D line group: the line group body, up/down bars, the marker flag, the optional
    /// high-low lines and the axis ids, and returns the number of series written.
    /// </summary>
    private int WriteLineChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        string elementName;
        // The group element name depends on whether the chart is of waterfall kind.
        if (chart.IsWaterfallKind())
        {
            elementName = "r";
        }
        else
        {
            elementName = "w";
        }
        writer.WriteStartElement(elementName, "");
        int count = this.WriteLineGroup(writer, chart, series);
        this.WriteUpDownBars(writer, chart, series);
        AttributeList2 format = series.GetFormat();
        // The marker element is written only when the first series' format shows markers.
        if (format.ShowMarker())
        {
            ChartXmlWriter.WriteTextElement(writer, "", "");
        }
        ChartKindNames options = series.GetFormat().GetGroupOptions();
        // High-low lines need both HasHighLowLines and a line kind of NodeType2.b.
        if (options.HasHighLowLines() && options.GetLineKind() == NodeType2.b)
        {
            writer.WriteElementString("", "", string.Empty);
        }
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Shared body for line groups; waterfall-kind charts skip the grouping value and the
    /// vary-colors flag and go straight to the series.
    /// </summary>
    private int WriteLineGroup(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (!chart.IsWaterfallKind())
        {
            this.WriteGrouping(writer, chart);
            this.WriteVaryColors(writer, series);
        }
        return this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteLineSeries));
    }

    /// <summary>
    /// Writes one line series. It is like WriteAreaSeries with a marker written right after the
    /// header, and it is also the callback WriteStockChart uses for every series.
    /// </summary>
    private void WriteLineSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        this.WriteMarker(writer, series);
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteTrendlines(writer, series.GetTrendlines(), series.GetDocument());
        this.WriteErrorBars(writer, series);
        this.WriteCategories(writer, series);
        this.WriteSeriesValues(writer, series);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a color wrapped in one element, converting the Color to ColorValue with an explicit
    /// cast.
    /// </summary>
    internal static void WriteColorElement(XmlWriter writer, Color color, Document2 document)
    {
        writer.WriteStartElement("", "");
        ChartXmlWriter.WriteColorValue(writer, (ColorValue)color, false, document);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Finds the first series whose group index matches, writes that group with the writer for its
    /// kind, and returns how many series were written. It returns 0 when no series is in the group
    /// or the kind has no case below.
    /// </summary>
    private int WriteChartGroup(XmlWriter writer, ChartSeries chart, int groupIndex)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        SeriesCollection items = chart.GetMonitor();
        SeriesItem series = null;
        int index = 0;
        int count = items.Count;
        // Linear scan in collection order, so the first matching series is the lowest-positioned
        // one in the group, which is what WriteSeriesGroup expects.
        while (index < count)
        {
            SeriesItem item = items.GetItem(index);
            if (item.GetGroupIndex() == groupIndex)
            {
                series = item;
                break;
            }
            index++;
        }
        if (series == null)
        {
            return 0;
        }
        // All series in a group are written with the writer for the first series' kind; for
        // example, with group 0 holding a Bar1 series and then a Line1 series, both are written as
        // bar series.
        switch (series.GetKind())
        {
            case ChartKinds.Bar1:
            case ChartKinds.Bar2:
            case ChartKinds.Bar3:
            case ChartKinds.Bar4:
            case ChartKinds.Bar5:
            case ChartKinds.Bar6:
                return this.WriteBarChart(writer, chart, series);

            case ChartKinds.Bar3D1:
            case ChartKinds.Bar3D2:
            case ChartKinds.Bar3D3:
            case ChartKinds.Bar3D4:
            case ChartKinds.Bar3D5:
            case ChartKinds.Bar3D6:
            case ChartKinds.Bar3D7:
            case ChartKinds.Bar3D8:
            case ChartKinds.Bar3D9:
            case ChartKinds.Bar3D10:
            case ChartKinds.Bar3D11:
            case ChartKinds.Bar3D12:
            case ChartKinds.Bar3D13:
            case ChartKinds.Bar3D14:
            case ChartKinds.Bar3D15:
            case ChartKinds.Bar3D16:
            case ChartKinds.Bar3D17:
            case ChartKinds.Bar3D18:
            case ChartKinds.Bar3D19:
            case ChartKinds.Bar3D20:
            case ChartKinds.Bar3D21:
            case ChartKinds.Bar3D22:
            case ChartKinds.Bar3D23:
            case ChartKinds.Bar3D24:
            case ChartKinds.Bar3D25:
            case ChartKinds.Bar3D26:
            case ChartKinds.Bar3D27:
            case ChartKinds.Bar3D28:
                return this.WriteBar3DChart(writer, chart, series);

            case ChartKinds.Line1:
            case ChartKinds.Line2:
            case ChartKinds.Line3:
            case ChartKinds.Line4:
            case ChartKinds.Line5:
            case ChartKinds.Line6:
                return this.WriteLineChart(writer, chart, series);

            case ChartKinds.Line3D:
                return this.WriteLine3DChart(writer, chart, series);

            case ChartKinds.Pie1:
            case ChartKinds.Pie2:
                return this.WritePieChart(writer, chart, series);

            case ChartKinds.Pie3D1:
            case ChartKinds.Pie3D2:
                return this.WritePie3DChart(writer, chart, series);

            case ChartKinds.OfPie1:
            case ChartKinds.OfPie2:
                return this.WriteOfPieChart(writer, chart, series);

            case ChartKinds.Scatter1:
            case ChartKinds.Scatter2:
            case ChartKinds.Scatter3:
            case ChartKinds.Scatter4:
            case ChartKinds.Scatter5:
                return this.WriteScatterChart(writer, chart, series);

            case ChartKinds.Area1:
            case ChartKinds.Area2:
            case ChartKinds.Area3:
                return this.WriteAreaChart(writer, chart, series);

            case ChartKinds.Area3D1:
            case ChartKinds.Area3D2:
            case ChartKinds.Area3D3:
                return this.WriteArea3DChart(writer, chart, series);

            case ChartKinds.Doughnut1:
            case ChartKinds.Doughnut2:
                return this.WriteDoughnutChart(writer, chart, series);

            case ChartKinds.Radar1:
            case ChartKinds.Radar2:
            case ChartKinds.Radar3:
                return this.WriteRadarChart(writer, chart, series);

            case ChartKinds.Surface3D1:
            case ChartKinds.Surface3D2:
                return this.WriteSurface3DChart(writer, chart, series);

            case ChartKinds.Surface1:
            case ChartKinds.Surface2:
                return this.WriteSurfaceChart(writer, chart, series);

            case ChartKinds.Bubble:
            case ChartKinds.Bubble3D:
                return this.WriteBubbleChart(writer, chart, series);

            case ChartKinds.Stock1:
            case ChartKinds.Stock2:
            case ChartKinds.Stock3:
            case ChartKinds.Stock4:
                return this.WriteStockChart(writer, chart, series);
        }
        // Kinds without a case fall through to 0, and WritePlotArea then moves on to the next
        // group index.
        return 0;
    }

    /// <summary>
    /// Writes a series' marker element in one of three ways: a marker with only a symbol when the
    /// marker is absent or hidden, nothing for an automatic marker, or a full marker otherwise.
    /// </summary>
    private void WriteMarker(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        AttributeList2 format = series.GetFormat();
        // Absent or hidden markers still produce an element, so the output records the hidden
        // marker instead of leaving it to a default.
        if (!format.HasMarker() || !format.ShowMarker())
        {
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteTextElement(writer, "", "");
            writer.WriteEndElement();
            return;
        }
        // An automatic marker writes no element, so the reader applies its default marker.
        if (format.IsAutomaticMarker())
        {
            return;
        }
        writer.WriteStartElement("", "");
        // The marker style enum is converted to int and mapped to its text key through
        // MarkerStyleNames; the size is written as its integer text.
        ChartXmlWriter.WriteTextElement(writer, "", MarkerStyleNames.Instance.FindKey((int)format.GetMarkerStyle()));
        ChartXmlWriter.WriteTextElement(writer, "", format.GetMarkerSize().ToString());
        // Fill colors are written only when the marker fill is not empty, the foreground directly
        // and the background wrapped by WriteColorElement.
        if (!format.IsMarkerFillEmpty())
        {
            writer.WriteStartElement("", "");
            Document2 document = series.GetDocument();
            ChartXmlWriter.WriteColorValue(writer, (ColorValue)format.GetMarkerForeground(), false, document);
            WriteColorElement(writer, format.GetMarkerBackground(), document);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a reference to a cell range using the range's sheet-qualified text. The range must be
    /// non-null, otherwise ArgumentNullException is thrown.
    /// </summary>
    private void WriteRangeReference(XmlWriter writer, CellRange range)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (range == null)
        {
            throw new ArgumentNullException("range");
        }
        writer.WriteStartElement("", "");
        writer.WriteElementString("", "", range.SheetQualifiedRange());
        writer.WriteElementString("", "", string.Empty);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a bar-of-pie or pie-of-pie group: the type value, the pie group body, gap width,
    /// optional split settings and second pie size, and returns the number of series written.
    /// </summary>
    private int WriteOfPieChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        string pieType;
        // Only ChartKinds.OfPie1 gives "yes"; OfPie2 gives "no".
        if (series.GetKind() == ChartKinds.OfPie1)
        {
            pieType = "yes";
        }
        else
        {
            pieType = "no";
        }
        ChartXmlWriter.WriteTextElement(writer, "", pieType);
        int count = this.WritePieGroup(writer, chart, series);
        ChartKindNames options = series.GetFormat().GetGroupOptions();
        ChartXmlWriter.WriteTextElement(writer, "", options.GetGapWidth().ToString());
        int splitPosition = options.GetSplitPosition();
        // Split type and split position are written only when the position is nonzero, so a
        // position of 0 writes neither.
        if (splitPosition != 0)
        {
            ChartXmlWriter.WriteTextElement(writer, "", DefaultValueRegistry.Instance.FindKey((int)options.GetSplitType()));
            ChartXmlWriter.WriteTextElement(writer, "", splitPosition.ToString());
        }
        ChartXmlWriter.WriteTextElement(writer, "", options.GetSecondPieSize().ToString());
        writer.WriteElementString("", "", string.Empty);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes a 3-D pie group with just the pie group body and returns the number of series
    /// written; unlike WritePieChart it writes no first slice angle.
    /// </summary>
    private int WritePie3DChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WritePieGroup(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes a 2-D pie group: the pie group body, then the first series' first slice angle, and
    /// returns the number of series written.
    /// </summary>
    private int WritePieChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WritePieGroup(writer, chart, series);
        ChartXmlWriter.WriteTextElement(writer, "", series.GetFormat().GetGroupOptions().GetFirstSliceAngle().ToString());
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Shared body for pie-family groups; pies write no grouping value, only vary colors and then
    /// the series.
    /// </summary>
    private int WritePieGroup(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        this.WriteVaryColors(writer, series);
        return this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WritePieSeries));
    }

    /// <summary>
    /// Writes one pie series like WriteAreaSeries, adding an explosion value after the header.
    /// </summary>
    private void WritePieSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        // Explosion 0 writes no element; for example an explosion of 25 writes "25".
        int explosion = series.GetFormat().GetExplosion();
        if (explosion != 0)
        {
            ChartXmlWriter.WriteTextElement(writer, "", explosion.ToString());
        }
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteTrendlines(writer, series.GetTrendlines(), series.GetDocument());
        this.WriteErrorBars(writer, series);
        this.WriteCategories(writer, series);
        this.WriteSeriesValues(writer, series);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the plot area: the layout, every chart group, a placeholder group when nothing was
    /// written, then the axes, the data table and an optional frame.
    /// </summary>
    private void WritePlotArea(XmlWriter writer, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        Stream layout = chart.GetSecondaryLabels().GetStream();
        if (layout != null)
        {
            // The layout stream is rewound to the start before it is copied, so a second write of
            // the same chart copies the whole layout again.
            layout.Position = 0L;
            XmlElementReaderBase.WriteStreamNode(writer, layout);
        }
        else
        {
            writer.WriteElementString("", "", string.Empty);
        }
        // Group indexes are tried from 0 upward until the series counts returned add up to the
        // total. For example, 3 series in groups 0, 0 and 1 give 2 from group 0 and 1 from group
        // 1, and the loop stops at 3.
        int count = chart.GetMonitor().Count;
        int written = 0;
        int groupIndex = 0;
        while (written != count)
        {
            written += this.WriteChartGroup(writer, chart, groupIndex);
            groupIndex++;
        }
        // With no series at all the loop never runs, and a placeholder group is written that binds
        // the primary profile and active config axis ids so the axes still have a group.
        if (written == 0)
        {
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteTextElement(writer, "", "");
            ChartXmlWriter.WriteTextElement(writer, "", "");
            AxisCore axis = chart.GetPrimaryProfile();
            ChartXmlWriter.WriteTextElement(writer, "", axis.GetAxisId().ToString());
            axis = (AxisCore)chart.GetActiveConfig();
            ChartXmlWriter.WriteTextElement(writer, "", axis.GetAxisId().ToString());
            writer.WriteEndElement();
        }
        // Axes are written after all groups, so every axis id used by a group appears before the
        // axis definitions.
        this.WriteAxisValues(writer, chart);
        this.WriteDataTable(writer, chart);
        // The plot-area frame is written only when the chart has a grid; the session's IsEnabled
        // value is passed to WriteObjectBody.
        if (chart.HasGrid())
        {
            ChartFrameCore frame = chart.GetSession();
            ChartXmlWriter.WriteObjectBody(writer, frame, chart, frame.IsEnabled());
        }
        writer.WriteEndElement();
    }

    private void WriteBackground(XmlWriter writer, BackgroundNode background)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (background == null)
        {
            throw new ArgumentNullException("background");
        }
        throw new Exception("");
    }

    /// <summary>
    /// Writes a radar group: the radar style, vary colors, the series and the axis ids, and returns
    /// the number of series written.
    /// </summary>
    private int WriteRadarChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        // The radar style text is the series kind converted to int and looked up in KindTable.
        ChartXmlWriter.WriteTextElement(writer, "", KindTable.Instance.FindKey((int)series.GetKind()));
        this.WriteVaryColors(writer, series);
        int count = this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteRadarSeries));
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes one radar series: header, marker, data labels, categories and values, with no
    /// trendlines or error bars, then closes the series element.
    /// </summary>
    private void WriteRadarSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        this.WriteMarker(writer, series);
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteCategories(writer, series);
        this.WriteSeriesValues(writer, series);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a scatter group: the scatter style, vary colors, the series, up/down bars and the
    /// axis ids, and returns the number of series written.
    /// </summary>
    private int WriteScatterChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        // The scatter style text is the series kind converted to int and looked up in KindMap.
        ChartXmlWriter.WriteTextElement(writer, "", KindMap.Instance.FindKey((int)series.GetKind()));
        this.WriteVaryColors(writer, series);
        int count = this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteScatterSeries));
        this.WriteUpDownBars(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes one scatter series. Categories and values are written under element names given by
    /// the caller, and the smooth flag is written only when the format is smooth.
    /// </summary>
    private void WriteScatterSeries(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        this.WriteSeriesHeader(writer, series);
        this.WriteMarker(writer, series);
        this.WriteDataLabels(writer, series.GetPoints().GetOwnerProxy().GetDataLabel(), series);
        this.WriteTrendlines(writer, series.GetTrendlines(), series.GetDocument());
        this.WriteErrorBars(writer, series);
        this.WriteCategoriesAs(writer, series, "");
        this.WriteSeriesValuesAs(writer, series, "");
        AttributeList2 format = series.GetFormat();
        if (format.IsSmooth())
        {
            ChartXmlWriter.WriteNamedFlag(writer, "", true);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the series' category data source from its category range or, when it has no range,
    /// from its literal category values.
    /// </summary>
    private void WriteCategories(XmlWriter writer, SeriesItem series)
    {
        this.WriteDataSource(writer, series.GetCategoryRange(), series.GetCategoryValues(), "");
    }

    private void WriteCategoriesAs(XmlWriter writer, SeriesItem series, string elementName)
    {
        this.WriteDataSource(writer, series.GetCategoryRange(), series.GetCategoryValues(), elementName);
    }

    /// <summary>
    /// Opens the series element and writes the index, order, name, default-point format and point
    /// overrides. The element is left open on purpose, and every series callback must close it with
    /// its own final WriteEndElement.
    /// </summary>
    private void WriteSeriesHeader(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        writer.WriteStartElement("", "");
        // Index and order are both written from GetOrder, so they always carry the same number.
        ChartXmlWriter.WriteTextElement(writer, "", series.GetOrder().ToString());
        ChartXmlWriter.WriteTextElement(writer, "", series.GetOrder().ToString());
        if (!series.IsNameAutomatic())
        {
            string name = series.GetNameText();
            writer.WriteStartElement("", "");
            // A name starting with '=' is written as a formula, for example "=Sheet1!$B$1"; any
            // other name, such as "Sales", is written as literal text. An automatic name writes no
            // name element.
            if (name.Length > 0 && name[0] == '=')
            {
                this.WriteFormula(writer, name);
            }
            else
            {
                writer.WriteStartElement("", "");
                writer.WriteString(series.GetNameText());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        // The default point's format becomes the series-wide formatting; a null format writes
        // nothing here.
        ChartArea defaultPoint = series.GetPoints().GetOwnerProxy();
        AttributeList2 format = defaultPoint.GetFormat();
        if (format != null)
        {
            ChartXmlWriter.WriteObjectBody(writer, format, series.GetChart(), false);
        }
        SlotTable points = series.GetPoints();
        if (points.Count() > 0)
        {
            // Only non-default points go to WriteDataPoint, which also skips those without a
            // custom format.
            foreach (ChartArea point in points)
            {
                if (!point.IsDefault())
                {
                    this.WriteDataPoint(writer, point);
                }
            }
        }
    }

    /// <summary>
    /// Writes the series' value data source from its value range or, when it has no range, from its
    /// literal values.
    /// </summary>
    private void WriteSeriesValues(XmlWriter writer, SeriesItem series)
    {
        this.WriteDataSource(writer, series.GetValueRange(), series.GetValues(), "");
    }

    private void WriteSeriesValuesAs(XmlWriter writer, SeriesItem series, string elementName)
    {
        this.WriteDataSource(writer, series.GetValueRange(), series.GetValues(), elementName);
    }

    /// <summary>
    /// Writes a data source under the given element name, preferring the cell range and falling
    /// back to literal values. When both are null it returns before any check, writing nothing even
    /// for an invalid element name.
    /// </summary>
    private void WriteDataSource(XmlWriter writer, CellRange range, object[] values, string elementName)
    {
        if (range == null && values == null)
        {
            return;
        }
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (elementName == null || elementName.Length == 0)
        {
            throw new ArgumentOutOfRangeException("elementName");
        }
        writer.WriteStartElement(elementName, "");
        // When both a range and values exist only the range is written; the literal values are
        // ignored.
        if (range != null)
        {
            this.WriteRangeReference(writer, range);
        }
        else
        {
            this.WriteValues(writer, values);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the legacy drawing reference, and the VML shapes behind it, only when at least one
    /// comment is not hidden. For example, 3 comments with 3 hidden write nothing.
    /// </summary>
    private void WriteLegacyDrawing(XmlWriter writer, ChartSeries chart, string relationId)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (chart.GetComments().Count - chart.GetHiddenCommentCount() > 0)
        {
            CommentsWriter comments = chart.GetCommentsWriter();
            ItemRegistry extras = chart.GetExtras();
            string drawingId = comments.LegacyDrawingRelId;
            // The drawing relationship id is generated once, stored on the comments writer and
            // registered in the extras registry, so later writes of the same chart reuse the same
            // id.
            if (drawingId == null)
            {
                drawingId = extras.GenerateKey();
                comments.LegacyDrawingRelId = drawingId;
                extras.Register(drawingId, null);
            }
            // The VML shapes are written through the comments writer before the reference element,
            // using the same drawing id.
            chart.GetCommentsWriter().WriteVmlShapes(chart, extras, drawingId, "", "");
            writer.WriteStartElement("", "");
            writer.WriteAttributeString("", "", drawingId);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a stock group. Every series in the chart goes through WriteLineSeries regardless of
    /// its group, and the full series count is returned, so WritePlotArea reaches its total in this
    /// one call.
    /// </summary>
    private int WriteStockChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        SeriesCollection items = chart.GetMonitor();
        int index = 0;
        int count = items.Count;
        while (index < count)
        {
            SeriesItem item = items.GetItem(index);
            this.WriteLineSeries(writer, item);
            index++;
        }
        // Stock options come from the first item of the chart's primary view, not from the series'
        // own format as in WriteLineChart.
        ChartKindNames options = chart.GetPrimaryView().GetItem(0);
        if (options.HasHighLowLines() && options.GetLineKind() == NodeType2.b)
        {
            writer.WriteElementString("", "", string.Empty);
        }
        this.WriteUpDownBars(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        // The returned total is items.Count, the same count WritePlotArea compares against.
        return items.Count;
    }

    /// <summary>
    /// Writes the range's sheet-qualified text as a formula element.
    /// </summary>
    private void WriteRangeFormula(XmlWriter writer, CellRange range)
    {
        this.WriteFormula(writer, range.SheetQualifiedRange());
    }

    /// <summary>
    /// Wraps formula text in a formula element followed by an element written with string.Empty; a
    /// null formula throws ArgumentNullException.
    /// </summary>
    private void WriteFormula(XmlWriter writer, string formula)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (formula == null)
        {
            throw new ArgumentNullException("formula");
        }
        writer.WriteStartElement("", "");
        writer.WriteElementString("", "", formula);
        writer.WriteElementString("", "", string.Empty);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a title under the given element name: a leading text element, then the title's frame
    /// and body. title must be non-null and name non-empty.
    /// </summary>
    private void WriteTitleElement(XmlWriter writer, AxisModel title, string name, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (title == null)
        {
            throw new ArgumentNullException("title");
        }
        if (name == null || name.Length == 0)
        {
            throw new ArgumentOutOfRangeException("name");
        }
        writer.WriteStartElement(name, "");
        ChartXmlWriter.WriteTextElement(writer, "", "");
        ChartXmlWriter.WriteObjectBody(writer, title, chart, false);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a 3-D surface group: the surface group body followed by the axis ids, and returns the
    /// number of series written.
    /// </summary>
    private int WriteSurface3DChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WriteSurfaceGroup(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes a 2-D surface group with the same layout as WriteSurface3DChart and returns the
    /// number of series written.
    /// </summary>
    private int WriteSurfaceChart(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        writer.WriteStartElement("", "");
        int count = this.WriteSurfaceGroup(writer, chart, series);
        this.WriteAxisIds(writer, chart, series);
        writer.WriteEndElement();
        return count;
    }

    /// <summary>
    /// Writes the surface group body and its series through the WriteBarSeries callback, returning
    /// the number of series written.
    /// </summary>
    private int WriteSurfaceGroup(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        // Only Surface1 and Surface2 add the extra element before the series; the 3-D surface
        // kinds skip it.
        switch (series.GetKind())
        {
            case ChartKinds.Surface1:
            case ChartKinds.Surface2:
                ChartXmlWriter.WriteTextElement(writer, "", "");
                break;
        }
        return this.WriteSeriesGroup(writer, chart, series, new WriteItemCallback(this.WriteBarSeries));
    }

    /// <summary>
    /// Writes one trendline: an optional name, optional line properties, its type and extra
    /// parameter, its numeric settings, two flags and an optional label.
    /// </summary>
    private void WriteTrendline(XmlWriter writer, ParameterItem trendline, Document2 document)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (trendline == null)
        {
            throw new ArgumentNullException("trendline");
        }
        writer.WriteStartElement("", "");
        string name = trendline.DisplayName;
        // A name is written only when it is non-null and the trendline is not automatic.
        if (name != null && !trendline.IsAuto)
        {
            writer.WriteElementString("", "", name);
        }
        StyleDescriptor style = trendline.BinderRef;
        if (style != null && !style.IsEnabled)
        {
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteProperties(writer, trendline.BinderRef, document);
            writer.WriteEndElement();
        }
        // The trendline mode is converted to int and mapped to its text key through TypeRegistry.
        ChartXmlWriter.WriteTextElement(writer, "", TypeRegistry.Instance.FindKey((int)trendline.Mode));
        string parameterName = null;
        // Only Polynomial and MovingAverage trendlines write the extra Level element; other modes
        // skip it.
        if (trendline.Mode == IValueNode.Polynomial)
        {
            parameterName = "";
        }
        else if (trendline.Mode == IValueNode.MovingAverage)
        {
            parameterName = "";
        }
        if (parameterName != null)
        {
            ChartXmlWriter.WriteTextElement(writer, parameterName, trendline.Level.ToString());
        }
        // Limit and Value are written through XmlConvert, so their text uses invariant formatting
        // whatever the thread culture.
        ChartXmlWriter.WriteTextElement(writer, "", XmlConvert.ToString(trendline.Limit));
        ChartXmlWriter.WriteTextElement(writer, "", XmlConvert.ToString(trendline.Value));
        // The Ratio value is written only when the trendline is not undefined.
        if (!trendline.IsUndefined)
        {
            ChartXmlWriter.WriteTextElement(writer, "", XmlConvert.ToString(trendline.Ratio));
        }
        ChartXmlWriter.WriteNamedFlag(writer, "", trendline.Enabled);
        ChartXmlWriter.WriteNamedFlag(writer, "", trendline.Locked);
        // The label is written when either of the two flags is set, and it needs a non-null Link
        // or WriteTrendlineLabel throws.
        if (trendline.Enabled || trendline.Locked)
        {
            this.WriteTrendlineLabel(writer, trendline.Link);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a trendline label element with a fixed inner structure; a null label throws
    /// ArgumentNullException.
    /// </summary>
    private void WriteTrendlineLabel(XmlWriter writer, IStyleSheet label)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (label == null)
        {
            throw new ArgumentNullException("label");
        }
        writer.WriteStartElement("", "");
        writer.WriteElementString("", "", string.Empty);
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        writer.WriteAttributeString("", "");
        writer.WriteEndElement();
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes every trendline in collection order; a null collection writes nothing.
    /// </summary>
    private void WriteTrendlines(XmlWriter writer, LayoutCollection trendlines, Document2 document)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (trendlines == null)
        {
            return;
        }
        int index = 0;
        int count = trendlines.Count;
        while (index < count)
        {
            this.WriteTrendline(writer, trendlines.ItemAt(index), document);
            index++;
        }
    }

    /// <summary>
    /// Writes the up/down bars element only when the first series' group options have up/down bars:
    /// a gap width taken from the up bars, then the up bar and the down bar in that order.
    /// </summary>
    private void WriteUpDownBars(XmlWriter writer, ChartSeries chart, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        ChartKindNames options = series.GetFormat().GetGroupOptions();
        if (options.HasUpDownBars())
        {
            ContentNode upBars = options.GetUpBars();
            ContentNode downBars = options.GetDownBars();
            writer.WriteStartElement("", "");
            ChartXmlWriter.WriteTextElement(writer, "", upBars.GetGapWidth().ToString());
            this.WriteUpDownBar(writer, upBars, "", chart);
            this.WriteUpDownBar(writer, downBars, "", chart);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the vary-colors flag from the first series' group options. It is written whether true
    /// or false, unlike the optional flags elsewhere.
    /// </summary>
    private void WriteVaryColors(XmlWriter writer, SeriesItem series)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }
        bool varyColors = series.GetFormat().GetGroupOptions().VaryColors();
        ChartXmlWriter.WriteNamedFlag(writer, "", varyColors);
    }

    /// <summary>
    /// Writes the 3-D view element, but only for charts whose IsSurfaceKind returns true; all other
    /// charts return without writing anything.
    /// </summary>
    private void WriteView3D(XmlWriter writer, ChartSeries chart)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (!chart.IsSurfaceKind())
        {
            return;
        }
        writer.WriteStartElement("", "");
        ChartXmlWriter.WriteTextElement(writer, "", chart.GetSeriesIndex().ToString());
        // The GetSeriesSize value is left out when the chart is smoothed.
        if (!chart.IsSmoothed())
        {
            ChartXmlWriter.WriteTextElement(writer, "", chart.GetSeriesSize().ToString());
        }
        ChartXmlWriter.WriteTextElement(writer, "", chart.GetStepCount().ToString());
        ChartXmlWriter.WriteTextElement(writer, "", chart.GetPointCount().ToString());
        ChartXmlWriter.WriteNamedFlag(writer, "", chart.IsSignalEnabled());
        // The signal level is doubled before writing; for example, a level of 15 is written as
        // "30".
        int level = chart.GetSignalLevel() * 2;
        ChartXmlWriter.WriteTextElement(writer, "", level.ToString());
        writer.WriteEndElement();
    }

    /// <summary>
    /// Turns one literal value into text: float and double through XmlConvert, which is
    /// culture-invariant (2.5 becomes "2.5"), and everything else through ToString, which follows
    /// the current culture for types such as decimal. A null value throws NullReferenceException.
    /// </summary>
    private string FormatValue(object value)
    {
        if (!(value is float))
        {
            if (value is double)
            {
                return XmlConvert.ToString((double)value);
            }
            return value.ToString();
        }
        return XmlConvert.ToString((float)value);
    }

    // Nested Types
    private delegate void WriteItemCallback(XmlWriter writer, SeriesItem series);
}

/*
 * Converts bar, 3-D bar and bubble chart models to and from chart XML elements, along with the
 * bar-style series and a few small enum and boolean values. Each Write method appends one child
 * element per property that is set, in a fixed sequence, and passes the value on to a shared
 * encoder. Each Read method walks the element's children by local name and fills the model, so
 * children may arrive in any order. When any series lacks an index or order, the chart writers
 * number every series by its position. The write context and picture provider are only passed
 * through to nested helpers.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal partial class ChartSerializer
{
    /// <summary>
    /// Emits barDir, grouping, varyColors, the series, dLbls, gapWidth, gapDepth, shape and then
    /// axId children, in that order, skipping any unset property; the reader accepts them in any
    /// order, so only this method fixes the sequence.
    /// </summary>
    public static void WriteBar3DChart(Bar3DChart chart, Bar3DChartElement element, WriteContext context)
    {
        if (chart.BarDirection.HasValue)
        {
            BarDirectionElement v = new BarDirectionElement();
            element.Append(new XmlNode[] { v });
            WriteBarDirection(chart.BarDirection, v);
        }
        if (chart.BarGrouping.HasValue)
        {
            BarGroupingElement v = new BarGroupingElement();
            element.Append(new XmlNode[] { v });
            WriteBarGrouping(chart.BarGrouping, v);
        }
        if (chart.VaryColors.HasValue)
        {
            VaryColorsElement v = new VaryColorsElement();
            element.Append(new XmlNode[] { v });
            WriteFlag(chart.VaryColors, v);
        }
        // A null or empty series list writes no ser elements and skips the renumbering below.
        if (chart.Serieses != null && chart.Serieses.Count > 0)
        {
            // flag records that at least one series has no Index and flag2 that at least one has
            // no Order; a single gap makes every series renumbered, not just the one missing a
            // value.
            bool flag = false;
            bool flag2 = false;
            for (int i = 0; i < chart.Serieses.Count; i++)
            {
                if (!chart.Serieses[i].Index.HasValue || !chart.Serieses[i].Index.HasValue)
                {
                    flag = true;
                }
                if (!chart.Serieses[i].Order.HasValue || !chart.Serieses[i].Order.HasValue)
                {
                    flag2 = true;
                }
            }
            // Series are written in list order, and j becomes their idx and order when renumbering
            // applies. With three series where only the second lacks Index, all three get idx 0, 1
            // and 2, while their own Order values stay as written if every series has one.
            for (int j = 0; j < chart.Serieses.Count; j++)
            {
                BarSeriesElement barChartSeries = new BarSeriesElement();
                element.Append(new XmlNode[] { barChartSeries });
                WriteBarChartSeries(chart.Serieses[j], barChartSeries, context);
                // This runs after WriteBarChartSeries has already appended its own children, so
                // the positional value is applied through SetChild on the finished series element
                // rather than by appending.
                if (flag)
                {
                    SeriesIndexElement index = new SeriesIndexElement();
                    index.SetValue(new UIntValue((uint)j));
                    barChartSeries.SetChild(index);
                }
                if (flag2)
                {
                    SeriesOrderElement order = new SeriesOrderElement();
                    order.SetValue(new UIntValue((uint)j));
                    barChartSeries.SetChild(order);
                }
            }
        }
        // Chart-level labels are written only when a DataLabels object exists; the series carry
        // their own labels separately.
        if (chart.DataLabels != null)
        {
            DataLabelsElement2 dataLabels = new DataLabelsElement2();
            element.Append(new XmlNode[] { dataLabels });
            WriteDataLabels(chart.DataLabels, dataLabels, context);
        }
        // GapWidth is an int? in the model but is encoded with WriteIndexValue; the 3-D reader
        // parses it back as an unsigned short.
        if (chart.GapWidth.HasValue)
        {
            GapWidthElement gapWidth = new GapWidthElement();
            element.Append(new XmlNode[] { gapWidth });
            WriteIndexValue(chart.GapWidth, gapWidth);
        }
        // GapDepth is written as a plain int and, like GapWidth, read back through
        // ReadOptionalUShort, so only values from 0 to 65535 survive a round trip as numbers.
        if (chart.GapDepth.HasValue)
        {
            GapDepthNode gapDepth = new GapDepthNode();
            element.Append(new XmlNode[] { gapDepth });
            WriteIntValue(chart.GapDepth, gapDepth);
        }
        if (chart.Shape.HasValue)
        {
            ShapeElement2 shape = new ShapeElement2();
            element.Append(new XmlNode[] { shape });
            WriteShapeType(chart.Shape, shape);
        }
        // Each axis id becomes its own axId element in list order; an empty list writes nothing,
        // just as a null one does.
        if (chart.AxisIds != null)
        {
            foreach (int value in chart.AxisIds)
            {
                AxisIdElement axisId = new AxisIdElement();
                element.Append(new XmlNode[] { axisId });
                WriteAxisId(new int?(value), axisId);
            }
        }
    }

    /// <summary>
    /// Dispatches on each child's local name and silently ignores names it does not know. For
    /// single-valued children a repeated element overwrites the earlier value, while ser and axId
    /// accumulate. chart.AxisIds and chart.Serieses must already be non-null lists, because this
    /// method only adds to them.
    /// </summary>
    public static void ReadBar3DChart(Bar3DChartElement element, Bar3DChart chart, PictureProvider provider)
    {
        foreach (XmlNode current in element.GetChildren())
        {
            switch (current.Name())
            {
                case "shape":
                    Valrozo.Documents.Drawing.Charts.ShapeType? value;
                    ReadShapeType((ShapeElement2)current, out value);
                    chart.Shape = value;
                    break;
                // A new DataLabels replaces any earlier one, so with repeated dLbls elements only
                // the last is kept.
                case "dLbls":
                    chart.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)current, chart.DataLabels, provider);
                    break;
                // An axId whose value is absent is dropped rather than added as a placeholder, so
                // the list holds only real ids.
                case "axId":
                    {
                        int? value2;
                        ReadAxisId((AxisIdElement)current, out value2);
                        bool hasValue = value2.HasValue;
                        if (hasValue)
                        {
                            chart.AxisIds.Add(value2.Value);
                        }
                        break;
                    }
                // Each ser element yields a new BarChartSeries appended in document order, which
                // keeps the series order that the writer produced.
                case "ser":
                    {
                        BarChartSeries barChartSeries = new BarChartSeries();
                        ReadBarChartSeries((BarSeriesElement)current, barChartSeries, provider);
                        chart.Serieses.Add(barChartSeries);
                        break;
                    }
                case "gapWidth":
                    {
                        // The unsigned short widens to int? without loss; a missing value stays
                        // null rather than becoming zero.
                        ushort? value3;
                        ReadOptionalUShort((GapWidthElement)current, out value3);
                        chart.GapWidth = (int?)value3;
                        break;
                    }
                case "gapDepth":
                    {
                        ushort? value4;
                        ReadOptionalUShort((GapDepthNode)current, out value4);
                        chart.GapDepth = (int?)value4;
                        break;
                    }
                case "barDir":
                    {
                        BarDirectionType? barDirectionType;
                        ReadBarDirection((BarDirectionElement)current, out barDirectionType);
                        chart.BarDirection = barDirectionType;
                        break;
                    }
                case "grouping":
                    {
                        BarGroupingType? barGroupingType;
                        ReadBarGrouping((BarGroupingElement)current, out barGroupingType);
                        chart.BarGrouping = barGroupingType;
                        break;
                    }
                case "varyColors":
                    {
                        bool? varyColors;
                        ReadFlag((VaryColorsElement)current, out varyColors);
                        chart.VaryColors = varyColors;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Same layout and renumbering as the 3-D writer, except that overlap and serLines take the
    /// place of gapDepth and shape, and the sequence ends with the axId children.
    /// </summary>
    public static void WriteBarChart(BarChart chart, BarChartElement element, WriteContext context)
    {
        if (chart.BarDirection.HasValue)
        {
            BarDirectionElement v = new BarDirectionElement();
            element.Append(new XmlNode[] { v });
            WriteBarDirection(chart.BarDirection, v);
        }
        if (chart.BarGrouping.HasValue)
        {
            BarGroupingElement v = new BarGroupingElement();
            element.Append(new XmlNode[] { v });
            WriteBarGrouping(chart.BarGrouping, v);
        }
        if (chart.VaryColors.HasValue)
        {
            VaryColorsElement v = new VaryColorsElement();
            element.Append(new XmlNode[] { v });
            WriteFlag(chart.VaryColors, v);
        }
        // As in the 3-D writer, one series without Index or Order makes every series take its list
        // position as idx or order.
        if (chart.Serieses != null && chart.Serieses.Count > 0)
        {
            bool flag = false;
            bool flag2 = false;
            for (int i = 0; i < chart.Serieses.Count; i++)
            {
                if (!chart.Serieses[i].Index.HasValue || !chart.Serieses[i].Index.HasValue)
                {
                    flag = true;
                }
                if (!chart.Serieses[i].Order.HasValue || !chart.Serieses[i].Order.HasValue)
                {
                    flag2 = true;
                }
            }
            for (int j = 0; j < chart.Serieses.Count; j++)
            {
                BarSeriesElement barChartSeries = new BarSeriesElement();
                element.Append(new XmlNode[] { barChartSeries });
                WriteBarChartSeries(chart.Serieses[j], barChartSeries, context);
                if (flag)
                {
                    SeriesIndexElement index = new SeriesIndexElement();
                    index.SetValue(new UIntValue((uint)j));
                    barChartSeries.SetChild(index);
                }
                if (flag2)
                {
                    SeriesOrderElement order = new SeriesOrderElement();
                    order.SetValue(new UIntValue((uint)j));
                    barChartSeries.SetChild(order);
                }
            }
        }
        if (chart.DataLabels != null)
        {
            DataLabelsElement2 dataLabels = new DataLabelsElement2();
            element.Append(new XmlNode[] { dataLabels });
            WriteDataLabels(chart.DataLabels, dataLabels, context);
        }
        if (chart.GapWidth.HasValue)
        {
            GapWidthElement gapWidth = new GapWidthElement();
            element.Append(new XmlNode[] { gapWidth });
            WriteIndexValue(chart.GapWidth, gapWidth);
        }
        // Overlap is a signed short, so negative values, which spread bars apart, are kept as they
        // are.
        if (chart.Overlap.HasValue)
        {
            OverlapElement overlap = new OverlapElement();
            element.Append(new XmlNode[] { overlap });
            WriteShortValue(chart.Overlap, overlap);
        }
        // Series lines are serialized through the shared chart-lines writer with the same context
        // as everything else.
        if (chart.SeriesLines != null)
        {
            SeriesLinesElement seriesLines = new SeriesLinesElement();
            element.Append(new XmlNode[] { seriesLines });
            WriteChartLines(chart.SeriesLines, seriesLines, context);
        }
        // The Count check changes nothing in the output, because a foreach over an empty list
        // appends no elements.
        if (chart.AxisIds != null && chart.AxisIds.Count > 0)
        {
            foreach (int value in chart.AxisIds)
            {
                AxisIdElement axisId = new AxisIdElement();
                element.Append(new XmlNode[] { axisId });
                WriteAxisId(new int?(value), axisId);
            }
        }
    }

    /// <summary>
    /// Same dispatch rules as the 3-D reader: any order, unknown names ignored, and the last
    /// instance wins for single-valued children. chart.AxisIds and chart.Serieses must be non-null
    /// beforehand.
    /// </summary>
    public static void ReadBarChart(BarChartElement element, BarChart chart, PictureProvider provider)
    {
        foreach (XmlNode current in element.GetChildren())
        {
            switch (current.Name())
            {
                case "serLines":
                    // A fresh ChartLines is created per element, so a repeated serLines replaces
                    // the earlier one.
                    chart.SeriesLines = new ChartLines();
                    ReadChartLines((SeriesLinesElement)current, chart.SeriesLines, provider);
                    break;
                // As in the 3-D and bubble readers, an axId that carries no id is skipped.
                case "axId":
                    {
                        int? value;
                        ReadAxisId((AxisIdElement)current, out value);
                        if (value.HasValue)
                        {
                            chart.AxisIds.Add(value.Value);
                        }
                        break;
                    }
                case "ser":
                    {
                        BarChartSeries barChartSeries = new BarChartSeries();
                        ReadBarChartSeries((BarSeriesElement)current, barChartSeries, provider);
                        chart.Serieses.Add(barChartSeries);
                        break;
                    }
                case "dLbls":
                    chart.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)current, chart.DataLabels, provider);
                    break;
                // Here gapWidth goes through ReadIndexValue, the counterpart of the
                // WriteIndexValue call used by both writers, whereas the 3-D reader reads it as an
                // unsigned short.
                case "gapWidth":
                    {
                        int? gapWidth;
                        ReadIndexValue((GapWidthElement)current, out gapWidth);
                        chart.GapWidth = gapWidth;
                        break;
                    }
                // The short? from the element is stored unchanged; an element without a value sets
                // Overlap back to null.
                case "overlap":
                    {
                        short? overlap;
                        ReadShortValue((OverlapElement)current, out overlap);
                        chart.Overlap = overlap;
                        break;
                    }
                case "barDir":
                    {
                        BarDirectionType? barDirectionType;
                        ReadBarDirection((BarDirectionElement)current, out barDirectionType);
                        chart.BarDirection = barDirectionType;
                        break;
                    }
                case "grouping":
                    {
                        BarGroupingType? barGroupingType;
                        ReadBarGrouping((BarGroupingElement)current, out barGroupingType);
                        chart.BarGrouping = barGroupingType;
                        break;
                    }
                case "varyColors":
                    {
                        bool? varyColors;
                        ReadFlag((VaryColorsElement)current, out varyColors);
                        chart.VaryColors = varyColors;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Serves both bar chart writers and follows a fixed child sequence from idx down to bubble3D.
    /// Any property left null or without a value produces no element, so a default series writes an
    /// empty ser element.
    /// </summary>
    public static void WriteBarChartSeries(BarChartSeries series, BarSeriesElement element, WriteContext context)
    {
        // The chart writers may later replace this idx, and the order below, with the series'
        // position through SetChild.
        if (series.Index.HasValue)
        {
            SeriesIndexElement index = new SeriesIndexElement();
            element.Append(new XmlNode[] { index });
            WriteIndex(series.Index, index);
        }
        if (series.Order.HasValue)
        {
            SeriesOrderElement order = new SeriesOrderElement();
            element.Append(new XmlNode[] { order });
            WriteSeriesIndex(series.Order, order);
        }
        if (series.SeriesText != null)
        {
            SeriesTextElement seriesText = new SeriesTextElement();
            element.Append(new XmlNode[] { seriesText });
            WriteSeriesText(series.SeriesText, seriesText);
        }
        if (series.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
            element.Append(new XmlNode[] { shapeProperties });
            WriteShapeProperties(series.ChartShapeProperties, shapeProperties, context);
        }
        if (series.InvertIfNegative.HasValue)
        {
            InvertIfNegativeElement invertIfNegative = new InvertIfNegativeElement();
            element.Append(new XmlNode[] { invertIfNegative });
            WriteOptionalBool(series.InvertIfNegative, invertIfNegative);
        }
        if (series.PictureOptions != null)
        {
            PictureOptionsElement pictureOptions = new PictureOptionsElement();
            element.Append(new XmlNode[] { pictureOptions });
            WritePictureOptions(series.PictureOptions, pictureOptions);
        }
        // Each data point becomes its own dPt element in list order; the reader rebuilds the list
        // in the same order.
        if (series.DataPoints != null)
        {
            foreach (DataPoint value in series.DataPoints)
            {
                DataPointElement dataPoint = new DataPointElement();
                element.Append(new XmlNode[] { dataPoint });
                WriteDataPoint(value, dataPoint, context);
            }
        }
        if (series.DataLabels != null)
        {
            DataLabelsElement2 dataLabels = new DataLabelsElement2();
            element.Append(new XmlNode[] { dataLabels });
            WriteDataLabels(series.DataLabels, dataLabels, context);
        }
        // Trendlines, like data points, are repeated elements, one per list entry.
        if (series.Trendlines != null)
        {
            foreach (Trendline trendline in series.Trendlines)
            {
                TrendlineElement trendline2 = new TrendlineElement();
                element.Append(new XmlNode[] { trendline2 });
                WriteTrendline(trendline, trendline2, context);
            }
        }
        if (series.ErrorBars != null)
        {
            ErrorBarsElement errorBars = new ErrorBarsElement();
            element.Append(new XmlNode[] { errorBars });
            WriteErrorBars(series.ErrorBars, errorBars, context);
        }
        if (series.CategoryAxisData != null)
        {
            CategoryAxisDataElement categoryAxisData = new CategoryAxisDataElement();
            element.Append(new XmlNode[] { categoryAxisData });
            WriteAxisDataSource(series.CategoryAxisData, categoryAxisData);
        }
        // Values is handed to WriteNumberDataSource as it is; on reading, only the formula of a
        // number reference is assigned back to it.
        if (series.Values != null)
        {
            ValuesElement values = new ValuesElement();
            element.Append(new XmlNode[] { values });
            WriteNumberDataSource(series.Values, values);
        }
        // Shape, Smooth and Bubble3D close the sequence and are each emitted only when the
        // nullable holds a value.
        if (series.Shape.HasValue)
        {
            ShapeElement2 shape = new ShapeElement2();
            element.Append(new XmlNode[] { shape });
            WriteShapeType(series.Shape, shape);
        }
        if (series.Smooth.HasValue)
        {
            SmoothElement smooth = new SmoothElement();
            element.Append(new XmlNode[] { smooth });
            WriteBoolValue(series.Smooth, smooth);
        }
        // Because of this HasValue guard, WriteBubble3D never receives null from this method.
        if (series.Bubble3D.HasValue)
        {
            Bubble3DElement bubble3D = new Bubble3DElement();
            element.Append(new XmlNode[] { bubble3D });
            WriteBubble3D(series.Bubble3D, bubble3D);
        }
    }

    /// <summary>
    /// Fills a bar series from its children in any order, ignoring unknown names. Repeated dPt and
    /// trendline elements accumulate, while the other children overwrite. series.DataPoints and
    /// series.Trendlines must already be non-null, since they are only added to.
    /// </summary>
    public static void ReadBarChartSeries(BarSeriesElement element, BarChartSeries series, PictureProvider provider)
    {
        foreach (XmlNode current in element.GetChildren())
        {
            switch (current.Name())
            {
                case "dLbls":
                    series.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)current, series.DataLabels, provider);
                    break;
                case "dPt":
                    {
                        DataPoint dataPoint = new DataPoint();
                        ReadDataPoint((DataPointElement)current, dataPoint, provider);
                        series.DataPoints.Add(dataPoint);
                        break;
                    }
                case "smooth":
                    {
                        bool? smooth;
                        ReadBoolValue((SmoothElement)current, out smooth);
                        series.Smooth = smooth;
                        break;
                    }
                case "bubble3D":
                    {
                        bool? bubble3D;
                        ReadBubble3D((Bubble3DElement)current, out bubble3D);
                        series.Bubble3D = bubble3D;
                        break;
                    }
                case "errBars":
                    series.ErrorBars = new ErrorBars();
                    ReadErrorBars((ErrorBarsElement)current, series.ErrorBars, provider);
                    break;
                // A fresh AxisDataSource replaces any earlier one, so only the last cat element
                // counts.
                case "cat":
                    series.CategoryAxisData = new AxisDataSource();
                    ReadAxisDataSource((CategoryAxisDataElement)current, series.CategoryAxisData);
                    break;
                // The number source is read in full, but only its reference formula is kept. A val
                // element without a NumberReference leaves Values as it was before this child.
                case "val":
                    {
                        NumberDataSource numberDataSource = new NumberDataSource();
                        ReadNumberDataSource((ValuesElement)current, numberDataSource);
                        if (numberDataSource.NumberReference != null)
                        {
                            series.Values = numberDataSource.NumberReference.Formula;
                        }
                        break;
                    }
                case "shape":
                    {
                        Valrozo.Documents.Drawing.Charts.ShapeType? value;
                        ReadShapeType((ShapeElement2)current, out value);
                        series.Shape = value;
                        break;
                    }
                // The trendline is added to the list before it is filled; the list holds the same
                // object, so it ends up complete either way.
                case "trendline":
                    {
                        Trendline trendline = new Trendline();
                        series.Trendlines.Add(trendline);
                        ReadTrendline((TrendlineElement)current, trendline, provider);
                        break;
                    }
                case "spPr":
                    series.ChartShapeProperties = new ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)current, series.ChartShapeProperties, provider);
                    break;
                // idx and order are read independently, so a series may come back with one set and
                // the other null, which makes the chart writer renumber on the next save.
                case "idx":
                    {
                        int? index;
                        ReadIndex((SeriesIndexElement)current, out index);
                        series.Index = index;
                        break;
                    }
                case "invertIfNegative":
                    {
                        bool? invertIfNegative;
                        ReadOptionalBool((InvertIfNegativeElement)current, out invertIfNegative);
                        series.InvertIfNegative = invertIfNegative;
                        break;
                    }
                case "order":
                    {
                        int? order;
                        ReadSeriesIndex((SeriesOrderElement)current, out order);
                        series.Order = order;
                        break;
                    }
                // Picture options are read without the provider, unlike shape properties and data
                // labels.
                case "pictureOptions":
                    series.PictureOptions = new PictureOptions();
                    ReadPictureOptions((PictureOptionsElement)current, series.PictureOptions);
                    break;
                case "tx":
                    series.SeriesText = new SeriesText();
                    ReadSeriesText((SeriesTextElement)current, series.SeriesText);
                    break;
            }
        }
    }

    /// <summary>
    /// Converts by numeric cast, so BarDirectionType and BarDirection2 must keep matching
    /// underlying values. A null input leaves the element without a value.
    /// </summary>
    public static void WriteBarDirection(BarDirectionType? value, BarDirectionElement element)
    {
        if (value.HasValue)
        {
            element.SetValue(EnumConverter<BarDirection2>.ToValue((BarDirection2)value.Value));
        }
    }

    /// <summary>
    /// Returns null when the element has no value object or the value is unset; otherwise it casts
    /// the stored number back to BarDirectionType.
    /// </summary>
    public static void ReadBarDirection(BarDirectionElement element, out BarDirectionType? value)
    {
        value = null;
        if (element.GetValue() != null && element.GetValue().HasValue())
        {
            value = new BarDirectionType?((BarDirectionType)element.GetValue().GetInnerValue());
        }
    }

    /// <summary>
    /// Same numeric-cast rule as the bar direction: BarGroupingType and BarGroupingValue must share
    /// their underlying values.
    /// </summary>
    public static void WriteBarGrouping(BarGroupingType? value, BarGroupingElement element)
    {
        if (value.HasValue)
        {
            element.SetValue(EnumConverter<BarGroupingValue>.ToValue((BarGroupingValue)value.Value));
        }
    }

    /// <summary>
    /// Mirrors ReadBarDirection: null for an absent or unset value, otherwise a direct cast of the
    /// inner number.
    /// </summary>
    public static void ReadBarGrouping(BarGroupingElement element, out BarGroupingType? value)
    {
        value = null;
        if (element.GetValue() != null && element.GetValue().HasValue())
        {
            value = new BarGroupingType?((BarGroupingType)element.GetValue().GetInnerValue());
        }
    }

    /// <summary>
    /// Works on the base time-unit element type, so one converter serves every element that derives
    /// from it, again by numeric cast between TimeUnitType and TimeUnit.
    /// </summary>
    public static void WriteTimeUnit(TimeUnitType? value, BaseTimeUnitElement element)
    {
        if (value.HasValue)
        {
            element.SetValue(EnumConverter<TimeUnit>.ToValue((TimeUnit)value.Value));
        }
    }

    /// <summary>
    /// Null when no value is present; otherwise the inner number cast to TimeUnitType.
    /// </summary>
    public static void ReadTimeUnit(BaseTimeUnitElement element, out TimeUnitType? value)
    {
        value = null;
        if (element.GetValue() != null && element.GetValue().HasValue())
        {
            value = new TimeUnitType?((TimeUnitType)element.GetValue().GetInnerValue());
        }
    }

    /// <summary>
    /// Unlike the enum writers, a null input is not skipped: it calls SetValue with null, and a
    /// value is converted through BoolValue.FromBoolean.
    /// </summary>
    public static void WriteBubble3D(bool? value, Bubble3DElement element)
    {
        Bubble3DElement target = element;
        bool? nullable = value;
        BoolValue val;
        if (!nullable.HasValue)
        {
            val = null;
        }
        else
        {
            val = BoolValue.FromBoolean(nullable.GetValueOrDefault());
        }
        target.SetValue(val);
    }

    /// <summary>
    /// Assigns the out parameter on both paths, with null meaning the element exists but carries no
    /// boolean.
    /// </summary>
    public static void ReadBubble3D(Bubble3DElement element, out bool? value)
    {
        if (element.GetValue() != null && element.GetValue().HasValue())
        {
            value = new bool?(element.GetValue().GetInnerValue());
        }
        else
        {
            value = null;
        }
    }

    /// <summary>
    /// Writes varyColors, the series, dLbls, bubbleScale, showNegBubbles, sizeRepresents and then
    /// the axId children, in that order, each only when set. Series numbering follows the same
    /// all-or-nothing rule as the bar writers.
    /// </summary>
    public static void WriteBubbleChart(BubbleChart chart, BubbleChartElement element, WriteContext context)
    {
        if (chart.VaryColors.HasValue)
        {
            VaryColorsElement v = new VaryColorsElement();
            element.Append(new XmlNode[] { v });
            WriteFlag(chart.VaryColors, v);
        }
        // One series without Index or Order makes every bubble series take its position j as idx
        // or order, applied after that series is written.
        if (chart.Serieses != null && chart.Serieses.Count > 0)
        {
            bool flag = false;
            bool flag2 = false;
            for (int i = 0; i < chart.Serieses.Count; i++)
            {
                if (!chart.Serieses[i].Index.HasValue || !chart.Serieses[i].Index.HasValue)
                {
                    flag = true;
                }
                if (!chart.Serieses[i].Order.HasValue || !chart.Serieses[i].Order.HasValue)
                {
                    flag2 = true;
                }
            }
            for (int j = 0; j < chart.Serieses.Count; j++)
            {
                BubbleSeriesElement bubbleChartSeries = new BubbleSeriesElement();
                element.Append(new XmlNode[] { bubbleChartSeries });
                // Bubble series use WriteBubbleSeries rather than the bar series writer, but the
                // positional idx and order are patched on in the same way.
                WriteBubbleSeries(chart.Serieses[j], bubbleChartSeries, context);
                if (flag)
                {
                    SeriesIndexElement index = new SeriesIndexElement();
                    index.SetValue(new UIntValue((uint)j));
                    bubbleChartSeries.SetChild(index);
                }
                if (flag2)
                {
                    SeriesOrderElement order = new SeriesOrderElement();
                    order.SetValue(new UIntValue((uint)j));
                    bubbleChartSeries.SetChild(order);
                }
            }
        }
        if (chart.DataLabels != null)
        {
            DataLabelsElement2 dataLabels = new DataLabelsElement2();
            element.Append(new XmlNode[] { dataLabels });
            WriteDataLabels(chart.DataLabels, dataLabels, context);
        }
        // BubbleScale is written and read as a plain int, with no range check on either side.
        if (chart.BubbleScale.HasValue)
        {
            BubbleScaleElement bubbleScale = new BubbleScaleElement();
            element.Append(new XmlNode[] { bubbleScale });
            WriteIntValue(chart.BubbleScale, bubbleScale);
        }
        // Shares the generic boolean writer with the series' smooth flag, using the
        // BooleanValueNodeI element type for showNegBubbles.
        if (chart.ShowNegativeBubbles.HasValue)
        {
            BooleanValueNodeI showNegativeBubbles = new BooleanValueNodeI();
            element.Append(new XmlNode[] { showNegativeBubbles });
            WriteBoolValue(chart.ShowNegativeBubbles, showNegativeBubbles);
        }
        if (chart.SizeRepresents.HasValue)
        {
            SizeRepresentsElement sizeRepresents = new SizeRepresentsElement();
            element.Append(new XmlNode[] { sizeRepresents });
            WriteSizeRepresents(chart.SizeRepresents, sizeRepresents);
        }
        // As in the 3-D writer, only a null list is skipped; an empty one simply appends nothing.
        if (chart.AxisIds != null)
        {
            foreach (int value in chart.AxisIds)
            {
                AxisIdElement axisId = new AxisIdElement();
                element.Append(new XmlNode[] { axisId });
                WriteAxisId(new int?(value), axisId);
            }
        }
    }

    /// <summary>
    /// Fills a bubble chart from its children in any order and ignores unknown names. ser and axId
    /// accumulate, other children overwrite, and chart.Serieses and chart.AxisIds must already be
    /// non-null.
    /// </summary>
    public static void ReadBubbleChart(BubbleChartElement element, BubbleChart chart, PictureProvider provider)
    {
        foreach (XmlNode current in element.GetChildren())
        {
            switch (current.Name())
            {
                case "ser":
                    {
                        BubbleChartSeries bubbleChartSeries = new BubbleChartSeries();
                        ReadBubbleSeries((BubbleSeriesElement)current, bubbleChartSeries, provider);
                        chart.Serieses.Add(bubbleChartSeries);
                        break;
                    }
                // The enum is decoded by ReadSizeRepresents; an element without a value stores
                // null.
                case "sizeRepresents":
                    {
                        SizeRepresentsType? sizeRepresentsType;
                        ReadSizeRepresents((SizeRepresentsElement)current, out sizeRepresentsType);
                        chart.SizeRepresents = sizeRepresentsType;
                        break;
                    }
                case "showNegBubbles":
                    {
                        bool? showNegativeBubbles;
                        ReadBoolValue((BooleanValueNodeI)current, out showNegativeBubbles);
                        chart.ShowNegativeBubbles = showNegativeBubbles;
                        break;
                    }
                case "axId":
                    {
                        int? value;
                        ReadAxisId((AxisIdElement)current, out value);
                        if (value.HasValue)
                        {
                            chart.AxisIds.Add(value.Value);
                        }
                        break;
                    }
                case "dLbls":
                    chart.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)current, chart.DataLabels, provider);
                    break;
                // The int? from the element is stored as it is, matching the WriteIntValue call
                // used when writing.
                case "bubbleScale":
                    {
                        int? bubbleScale;
                        ReadIntValue((BubbleScaleElement)current, out bubbleScale);
                        chart.BubbleScale = bubbleScale;
                        break;
                    }
                case "varyColors":
                    {
                        bool? varyColors;
                        ReadFlag((VaryColorsElement)current, out varyColors);
                        chart.VaryColors = varyColors;
                        break;
                    }
            }
        }
    }
}

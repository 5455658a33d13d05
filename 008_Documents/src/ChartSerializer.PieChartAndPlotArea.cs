/*
 * Converts chart model objects to chart XML elements and back. The objects covered are pie and
 * radar charts, pie series, point formats, pivot formats, format references, the plot area, print
 * settings and protection. Each Write method appends a child element for every model property that
 * is non-null and hands it to a helper that fills it, so the order of the checks sets the child
 * order in the output. Each Read method walks the element's children by local name, ignores names
 * it does not handle, builds a fresh model object, fills it through the matching Read helper and
 * stores it. WriteContext and PictureProvider are only passed down to nested writers and readers,
 * except that WritePlotArea calls LinkAxes on the context first.
 */
using Valrozo.Documents.Spreadsheets;
using System;
using System.Collections.Generic;
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;
using Marker = Valrozo.Documents.Drawing.Charts.Marker;
using PageMargins = Valrozo.Documents.Drawing.Charts.PageMargins;
using PageSetup = Valrozo.Documents.Drawing.Charts.PageSetup;

internal partial class ChartSerializer
{
    /// <summary>
    /// Writes the children in the order varyColors, one ser per series, dLbls and firstSliceAng,
    /// and skips any property that is null. When Serieses is null, no ser element is written at
    /// all, and no positional numbering is applied.
    /// </summary>
    public static void WritePieChart(PieChart pieChart, PieChartElement openPieChart, WriteContext excel)
    {
        if (pieChart.VaryColors != null)
        {
            VaryColorsElement eVaryColors = new VaryColorsElement();
            openPieChart.Append(eVaryColors);
            WriteFlag(pieChart.VaryColors, eVaryColors);
        }

        if (pieChart.Serieses != null)
        {
            // One pre-pass decides whether the series need positional numbering, and it handles
            // Index and Order separately. If even one series lacks an Index, every series is given
            // an idx equal to its list position. For example, Index values 5, null and 7 set
            // bIdxNotDefined, so the series are written with idx 0, 1 and 2, and their Order
            // values are kept if all three are present.
            bool bIdxNotDefined = false, bOrderNotDefined = false;
            for (int i = 0; i < pieChart.Serieses.Count; i++)
            {
                if (pieChart.Serieses[i].Index == null || pieChart.Serieses[i].Index == null)
                    bIdxNotDefined = true;
                if (pieChart.Serieses[i].Order == null || pieChart.Serieses[i].Order == null)
                    bOrderNotDefined = true;
            }

            for (int i = 0; i < pieChart.Serieses.Count; i++)
            {
                PieSeriesElement eSeries = new PieSeriesElement();
                openPieChart.Append(eSeries);
                // The series body, including any idx or order it carries from the model, is
                // written before the positional values below. Those are then set through SetChild
                // instead of being appended, so they are placed on an element that already has
                // content.
                WritePieChartSeries(pieChart.Serieses[i], eSeries, excel);

                if (bIdxNotDefined == true)
                {
                    SeriesIndexElement eIndex = new SeriesIndexElement();
                    // i is a non-negative loop index, so the cast to uint keeps its value.
                    eIndex.SetValue(new UIntValue((uint)i));
                    eSeries.SetChild(eIndex);
                }

                if (bOrderNotDefined == true)
                {
                    SeriesOrderElement eOrder = new SeriesOrderElement();
                    eOrder.SetValue(new UIntValue((uint)i));
                    eSeries.SetChild(eOrder);
                }
            }
        }

        if (pieChart.DataLabels != null)
        {
            DataLabelsElement2 edlDataLabels = new DataLabelsElement2();
            openPieChart.Append(edlDataLabels);
            WriteDataLabels(pieChart.DataLabels, edlDataLabels, excel);
        }

        if (pieChart.FirstSliceAngle != null)
        {
            FirstSliceAngleElement eFirstSliceAngle = new FirstSliceAngleElement();
            openPieChart.Append(eFirstSliceAngle);
            WriteFirstSliceAngle(pieChart.FirstSliceAngle, eFirstSliceAngle);
        }
    }

    /// <summary>
    /// Children are read in document order. Each ser is added to pie.Serieses, which must already
    /// exist because it is never created here. dLbls, firstSliceAng and varyColors are assigned, so
    /// if one of them repeats, the last occurrence wins. Index and Order are kept exactly as read,
    /// and the positional renumbering done by WritePieChart is not undone.
    /// </summary>
    public static void ReadPieChart(PieChartElement openPieChart, PieChart pieChart, PictureProvider excel)
    {
        foreach (XmlNode r in openPieChart.ChildElements())
        {
            if (r.LocalName() == "dLbls")
            {
                pieChart.DataLabels = new DataLabels();
                ReadDataLabels((DataLabelsElement2)r, pieChart.DataLabels, excel);
            }
            else if (r.LocalName() == "firstSliceAng")
            {
                // nAngle comes back null when the element holds no value, and that null is stored
                // as is.
                ReadFirstSliceAngle((FirstSliceAngleElement)r, out int? nAngle);
                pieChart.FirstSliceAngle = nAngle;
            }
            else if (r.LocalName() == "ser")
            {
                PieChartSeries pieChartSeries = new PieChartSeries();
                ReadPieChartSeries((PieSeriesElement)r, pieChartSeries, excel);
                pieChart.Serieses.Add(pieChartSeries);
            }
            else if (r.LocalName() == "varyColors")
            {
                ReadFlag((VaryColorsElement)r, out bool? bVaryColors);
                pieChart.VaryColors = bVaryColors;
            }
        }
    }

    /// <summary>
    /// Children are written in the order idx, order, tx, spPr, explosion, dPt entries, dLbls, cat,
    /// val, bubble3D, smooth and pictureOptions, and each one is skipped when its property is null.
    /// Index goes through WriteIndex while Order goes through WriteSeriesIndex, although both are
    /// plain numbers on the model.
    /// </summary>
    public static void WritePieChartSeries(PieChartSeries pieChartSeries, PieSeriesElement openPieChartSeries, WriteContext excel)
    {
        if (pieChartSeries.Index != null)
        {
            SeriesIndexElement eIndex = new SeriesIndexElement();
            openPieChartSeries.Append(eIndex);
            WriteIndex(pieChartSeries.Index, eIndex);
        }

        if (pieChartSeries.Order != null)
        {
            SeriesOrderElement eOrder = new SeriesOrderElement();
            openPieChartSeries.Append(eOrder);
            WriteSeriesIndex(pieChartSeries.Order, eOrder);
        }

        if (pieChartSeries.SeriesText != null)
        {
            SeriesTextElement eSeriesText = new SeriesTextElement();
            openPieChartSeries.Append(eSeriesText);
            WriteSeriesText(pieChartSeries.SeriesText, eSeriesText);
        }

        if (pieChartSeries.ChartShapeProperties != null)
        {
            ShapePropertiesElement eChartShapeProperties = new ShapePropertiesElement();
            openPieChartSeries.Append(eChartShapeProperties);
            WriteShapeProperties(pieChartSeries.ChartShapeProperties, eChartShapeProperties, excel);
        }

        if (pieChartSeries.Explosion != null)
        {
            ExplosionElement eExplosion = new ExplosionElement();
            openPieChartSeries.Append(eExplosion);
            WriteUnsignedIntValue(pieChartSeries.Explosion, eExplosion);
        }

        // One dPt is appended per DataPoint in list order. An empty list writes no dPt elements,
        // and a null list is skipped.
        if (pieChartSeries.DataPoints != null)
        {
            foreach (DataPoint pDataPoint in pieChartSeries.DataPoints)
            {
                DataPointElement eDataPoint = new DataPointElement();
                openPieChartSeries.Append(eDataPoint);
                WriteDataPoint(pDataPoint, eDataPoint, excel);
            }
        }

        if (pieChartSeries.DataLabels != null)
        {
            DataLabelsElement2 edlDataLabels = new DataLabelsElement2();
            openPieChartSeries.Append(edlDataLabels);
            WriteDataLabels(pieChartSeries.DataLabels, edlDataLabels, excel);
        }

        if (pieChartSeries.CategoryAxisData != null)
        {
            CategoryAxisDataElement eCategoryAxisData = new CategoryAxisDataElement();
            openPieChartSeries.Append(eCategoryAxisData);
            WriteAxisDataSource(pieChartSeries.CategoryAxisData, eCategoryAxisData);
        }

        if (pieChartSeries.Values != null)
        {
            ValuesElement eValues = new ValuesElement();
            openPieChartSeries.Append(eValues);
            WriteNumberDataSource(pieChartSeries.Values, eValues);
        }

        if (pieChartSeries.Bubble3D != null)
        {
            Bubble3DElement eBubble3D = new Bubble3DElement();
            openPieChartSeries.Append(eBubble3D);
            WriteBubble3D(pieChartSeries.Bubble3D, eBubble3D);
        }
        if (pieChartSeries.Smooth != null)
        {
            SmoothElement eSmooth = new SmoothElement();
            openPieChartSeries.Append(eSmooth);
            WriteBoolValue(pieChartSeries.Smooth, eSmooth);
        }
        if (pieChartSeries.PictureOptions != null)
        {
            PictureOptionsElement ePictureOptions = new PictureOptionsElement();
            openPieChartSeries.Append(ePictureOptions);
            WritePictureOptions(pieChartSeries.PictureOptions, ePictureOptions);
        }
    }

    /// <summary>
    /// dPt children accumulate in pieChartSeries.DataPoints, which must already exist because it is
    /// never created here. Every other recognised child replaces the property it maps to, so a
    /// repeated element keeps only its last occurrence.
    /// </summary>
    public static void ReadPieChartSeries(PieSeriesElement openPieChartSeries, PieChartSeries pieChartSeries, PictureProvider excel)
    {
        foreach (XmlNode r in openPieChartSeries.ChildElements())
        {
            switch (r.LocalName())
            {
                case "dPt":
                    DataPoint dataPoint = new DataPoint();
                    ReadDataPoint((DataPointElement)r, dataPoint, excel);
                    pieChartSeries.DataPoints.Add(dataPoint);
                    break;
                case "dLbls":
                    pieChartSeries.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)r, pieChartSeries.DataLabels, excel);
                    break;
                case "val":
                    NumberDataSource numberDataSource = new NumberDataSource();
                    ReadNumberDataSource((ValuesElement)r, numberDataSource);
                    // Only the formula of the number reference is kept in Values. When the val
                    // element has no NumberReference, Values becomes null and everything else read
                    // into numberDataSource is discarded.
                    pieChartSeries.Values = numberDataSource.NumberReference != null ? numberDataSource.NumberReference.Formula : null;
                    break;
                case "bubble3D":
                    ReadBubble3D((Bubble3DElement)r, out bool? bData);
                    pieChartSeries.Bubble3D = bData;
                    break;
                case "smooth":
                    // bData was declared by the out variable in the bubble3D case. All switch
                    // sections share one scope, and the out argument assigns it here, so reusing
                    // it is legal and carries no value over from the other case.
                    ReadBoolValue((SmoothElement)r, out bData);
                    pieChartSeries.Smooth = bData;
                    break;
                case "cat":
                    pieChartSeries.CategoryAxisData = new AxisDataSource();
                    ReadAxisDataSource((CategoryAxisDataElement)r, pieChartSeries.CategoryAxisData);
                    break;
                case "spPr":
                    pieChartSeries.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)r, pieChartSeries.ChartShapeProperties, excel);
                    break;
                case "explosion":
                    // Explosion is read as a nullable int, so an element without a value leaves
                    // Explosion null.
                    ReadIntegerValue((ExplosionElement)r, out int? ibData);
                    pieChartSeries.Explosion = ibData;
                    break;
                case "idx":
                    ReadIndex((SeriesIndexElement)r, out int? nData);
                    pieChartSeries.Index = nData;
                    break;
                case "order":
                    // nData is the out variable declared in the idx case and reused here under the
                    // same shared switch scope.
                    ReadSeriesIndex((SeriesOrderElement)r, out nData);
                    pieChartSeries.Order = nData;
                    break;
                case "pictureOptions":
                    pieChartSeries.PictureOptions = new PictureOptions();
                    ReadPictureOptions((PictureOptionsElement)r, pieChartSeries.PictureOptions);
                    break;
                case "tx":
                    pieChartSeries.SeriesText = new SeriesText();
                    ReadSeriesText((SeriesTextElement)r, pieChartSeries.SeriesText);
                    break;
            }
        }
    }

    /// <summary>
    /// This overload takes a PointFormat and writes idx, spPr, marker and dLbl in that order, each
    /// only when its accessor returns non-null. WritePivotFormats calls it once per entry. The
    /// accessors are methods, so each one is called once for the check and again for the write.
    /// </summary>
    public static void WriteDataLabels(PointFormat pointFormat, DataLabelsElement openPointFormat, WriteContext excel)
    {
        if (pointFormat.Index() != null)
        {
            SeriesIndexElement eIndex = new SeriesIndexElement();
            openPointFormat.Append(eIndex);
            WriteIndex(pointFormat.Index(), eIndex);
        }

        if (pointFormat.Shape() != null)
        {
            ShapeElement eShape = new ShapeElement();
            openPointFormat.Append(eShape);
            WriteShapeProperties(pointFormat.Shape(), eShape, excel);
        }

        if (pointFormat.Marker() != null)
        {
            MarkerElement2 eMarker = new MarkerElement2();
            openPointFormat.Append(eMarker);
            WriteMarker(pointFormat.Marker(), eMarker, excel);
        }

        if (pointFormat.DataLabel() != null)
        {
            DataLabelElement eDataLabel = new DataLabelElement();
            openPointFormat.Append(eDataLabel);
            WriteDataLabel(pointFormat.DataLabel(), eDataLabel, excel);
        }
    }

    /// <summary>
    /// Each recognised child creates a new object, stores it through the setter and then fills it
    /// through the getter, so the getter must return the object just set. If dLbl, marker or spPr
    /// repeats, the last occurrence replaces the earlier ones.
    /// </summary>
    public static void ReadDataLabels(DataLabelsElement openPointFormat, PointFormat pointFormat, PictureProvider excel)
    {
        foreach (XmlNode r in openPointFormat.ChildElements())
        {
            switch (r.LocalName())
            {
                case "dLbl":
                    pointFormat.SetDataLabel(new DataLabel());
                    ReadDataLabel((DataLabelElement)r, pointFormat.DataLabel(), excel);
                    break;
                case "idx":
                    ReadIndex((SeriesIndexElement)r, out int? nData);
                    pointFormat.SetIndex(nData);
                    break;
                case "marker":
                    pointFormat.SetMarker(new Marker());
                    ReadMarker((MarkerElement2)r, pointFormat.Marker(), excel);
                    break;
                case "spPr":
                    pointFormat.SetShape(new Valrozo.Documents.Drawing.ShapeProperties());
                    ReadShapeProperties((ShapeElement)r, pointFormat.Shape(), excel);
                    break;
            }
        }
    }

    /// <summary>
    /// Writes one child per PointFormat in list order, each filled by WriteDataLabels. An empty
    /// list leaves the element without children.
    /// </summary>
    public static void WritePivotFormats(PointFormatList pointFormats, PivotFormatsElement openPivotFormats, WriteContext excel)
    {
        foreach (PointFormat pointFormat in pointFormats)
        {
            DataLabelsElement ePointFormat = new DataLabelsElement();
            openPivotFormats.Append(ePointFormat);
            WriteDataLabels(pointFormat, ePointFormat, excel);
        }
    }

    /// <summary>
    /// Only pivotFmt children are read, and all other names are skipped. Each one is cast to
    /// DataLabelsElement so that ReadDataLabels can reuse its idx, spPr, marker and dLbl handling,
    /// and the result is added to pointFormats in document order.
    /// </summary>
    public static void ReadPivotFormats(PivotFormatsElement openPivotFormats, PointFormatList pointFormats, PictureProvider excel)
    {
        foreach (XmlNode r in openPivotFormats.ChildElements())
        {
            if (r.LocalName() == "pivotFmt")
            {
                PointFormat pointFormat = new PointFormat();
                ReadDataLabels((DataLabelsElement)r, pointFormat, excel);
                pointFormats.Add(pointFormat);
            }
        }
    }

    /// <summary>
    /// Writes name first and then fmtId. Each one is written only when the entry's Target() or
    /// FormatId() returns non-null.
    /// </summary>
    public static void WriteFormatReference(SeriesEntry seriesEntry, FormatReferenceElement openFormatReference)
    {
        if (seriesEntry.Target() != null)
        {
            FormatReferenceValue eName = new FormatReferenceValue();
            openFormatReference.Append(eName);
            ApplyEmptyFormat(seriesEntry.Target(), eName);
        }

        if (seriesEntry.FormatId() != null)
        {
            FormatIdElement eFormatId = new FormatIdElement();
            openFormatReference.Append(eFormatId);
            // FormatId is written as an unsigned value, and ReadFormatReference reads it back as a
            // nullable uint.
            WriteUnsignedValue(seriesEntry.FormatId(), eFormatId);
        }
    }

    /// <summary>
    /// A name child always replaces Target with a new PlaceholderElement before
    /// ApplyEmptyFormatReference is called on it. A fmtId without a value sets FormatId to null.
    /// </summary>
    public static void ReadFormatReference(FormatReferenceElement openFormatReference, SeriesEntry seriesEntry)
    {
        foreach (XmlNode r in openFormatReference.ChildElements())
        {
            switch (r.LocalName())
            {
                case "fmtId":
                    ReadUnsignedValue((FormatIdElement)r, out uint? nData);
                    seriesEntry.SetFormatId(nData);
                    break;
                case "name":
                    seriesEntry.SetTarget(new PlaceholderElement());
                    ApplyEmptyFormatReference((FormatReferenceValue)r, seriesEntry.Target());
                    break;
            }
        }
    }

    public static void ApplyEmptyFormat(PlaceholderElement placeholder, FormatReferenceValue eName)
    {
    }

    public static void ApplyEmptyFormatReference(FormatReferenceValue eName, PlaceholderElement placeholder)
    {
    }

    /// <summary>
    /// LinkAxes receives the whole plot area before any child is written, so anything it sets up is
    /// in place for the axis writers below. Children then follow in the order layout, chart, valAx,
    /// secondary valAx, catAx, dateAx, serAx, dTable and spPr. Both value axes use the same element
    /// type, so on reading they are told apart only by position, which matches ReadPlotArea's
    /// first-then-later rule.
    /// </summary>
    public static void WritePlotArea(PlotArea plotArea, PlotAreaElement openPlotArea, WriteContext excel)
    {
        excel.LinkAxes(plotArea);

        if (plotArea.Layout != null)
        {
            LayoutElement eLayout = new LayoutElement();
            openPlotArea.Append(eLayout);
            WriteLayout(plotArea.Layout, eLayout);
        }

        if (plotArea.Chart != null)
        {
            // Unlike the other children, the chart builds its own element through ConvertTo with
            // the write context, and that element is appended directly.
            openPlotArea.Append(plotArea.Chart.ConvertTo(excel));
        }

        if (plotArea.ValueAxis != null)
        {
            ValueAxisElement eValueAxis = new ValueAxisElement();
            openPlotArea.Append(eValueAxis);
            WriteValueAxis(plotArea.ValueAxis, eValueAxis, excel);
        }

        if (plotArea.SecondaryValueAxis != null)
        {
            ValueAxisElement eValueAxis = new ValueAxisElement();
            openPlotArea.Append(eValueAxis);
            WriteValueAxis(plotArea.SecondaryValueAxis, eValueAxis, excel);
        }

        if (plotArea.CategoryAxis != null)
        {
            CategoryAxisContainer edCategoryAxis = new CategoryAxisContainer();
            openPlotArea.Append(edCategoryAxis);
            WriteCategoryAxis(plotArea.CategoryAxis, edCategoryAxis, excel);
        }

        if (plotArea.DateAxis != null)
        {
            DateAxisElement edDateAxis = new DateAxisElement();
            openPlotArea.Append(edDateAxis);
            WriteDateAxis(plotArea.DateAxis, edDateAxis, excel);
        }

        if (plotArea.SeriesAxis != null)
        {
            SeriesAxisElement edSeriesAxis = new SeriesAxisElement();
            openPlotArea.Append(edSeriesAxis);
            WriteSeriesAxis(plotArea.SeriesAxis, edSeriesAxis, excel);
        }

        if (plotArea.DataTable != null)
        {
            DataTableElement openDataTable = new DataTableElement();
            openPlotArea.Append(openDataTable);
            WriteDataTable(plotArea.DataTable, openDataTable, excel);
        }

        if (plotArea.ShapeProperties != null)
        {
            ShapeElement openChartShapeProperties = new ShapeElement();
            openPlotArea.Append(openChartShapeProperties);

            WriteShapeProperties(plotArea.ShapeProperties, openChartShapeProperties, excel);
        }
    }

    /// <summary>
    /// Only one Chart and one of each axis kind is kept. If several chart elements appear, the
    /// last one wins. The first valAx is read into ValueAxis and a later one into
    /// SecondaryValueAxis.
    /// </summary>
    public static void ReadPlotArea(PlotAreaElement openPlotArea, PlotArea plotArea, PictureProvider excel)
    {
        foreach (XmlNode r in openPlotArea.ChildElements())
        {
            switch (r.LocalName())
            {
                // Each axis case replaces the axis read before it, so only the last catAx, dateAx
                // or serAx is kept.
                case "catAx":
                    plotArea.CategoryAxis = new CategoryAxis();
                    ReadCategoryAxis((CategoryAxisContainer)r, plotArea.CategoryAxis, excel);
                    break;
                case "dateAx":
                    plotArea.DateAxis = new DateAxis();
                    ReadDateAxis((DateAxisElement)r, plotArea.DateAxis, excel);
                    break;
                case "serAx":
                    plotArea.SeriesAxis = new SeriesAxis();
                    ReadSeriesAxis((SeriesAxisElement)r, plotArea.SeriesAxis, excel);
                    break;
                case "dTable":
                    plotArea.DataTable = new DataTable();
                    ReadDataTable((DataTableElement)r, plotArea.DataTable, excel);
                    break;
                case "spPr":
                    plotArea.ShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapeElement)r, plotArea.ShapeProperties, excel);
                    break;
                case "stockChart":
                    StockChart stSeries = new StockChart();
                    // stockChart and ofPieChart are cast to more general element types than the
                    // other chart kinds, and then handled by their own readers.
                    ReadStockChart((ParentElement)r, stSeries, excel);
                    plotArea.Chart = stSeries;
                    break;
                case "ofPieChart":
                    OfPieChart ofPies = new OfPieChart();
                    ReadOfPieChart((ChartElementContainer)r, ofPies, excel);
                    plotArea.Chart = ofPies;
                    break;
                case "radarChart":
                    RadarChart radarChart = new RadarChart();
                    ReadRadarChart((RadarChartElement)r, radarChart, excel);
                    plotArea.Chart = radarChart;
                    break;
                case "scatterChart":
                    ScatterChart scatterChart = new ScatterChart();
                    ReadScatterChart((ScatterChartElement)r, scatterChart, excel);
                    plotArea.Chart = scatterChart;
                    break;
                case "pieChart":
                    PieChart pieChart = new PieChart();
                    ReadPieChart((PieChartElement)r, pieChart, excel);
                    plotArea.Chart = pieChart;
                    break;
                case "pie3DChart":
                    Pie3DChart pie3DChart = new Pie3DChart();
                    ReadPie3DChart((Pie3DChartElement)r, pie3DChart, excel);
                    plotArea.Chart = pie3DChart;
                    break;
                case "doughnutChart":
                    DoughnutChart doughnutChart = new DoughnutChart();
                    ReadDoughnutChart((DoughnutChartElement)r, doughnutChart, excel);
                    plotArea.Chart = doughnutChart;
                    break;
                case "barChart":
                    BarChart barChart = new BarChart();
                    ReadBarChart((BarChartElement)r, barChart, excel);
                    plotArea.Chart = barChart;
                    break;
                case "bar3DChart":
                    Bar3DChart bar3DChart = new Bar3DChart();
                    ReadBar3DChart((Bar3DChartElement)r, bar3DChart, excel);
                    plotArea.Chart = bar3DChart;
                    break;
                case "valAx":
                    ValueAxis valueAxis = new ValueAxis();
                    ReadValueAxis((ValueAxisElement)r, valueAxis, excel);
                    // Example: with three valAx children, the first fills ValueAxis, the second
                    // fills SecondaryValueAxis, and the third then overwrites SecondaryValueAxis.
                    if (plotArea.ValueAxis == null)
                        plotArea.ValueAxis = valueAxis;
                    else
                        plotArea.SecondaryValueAxis = valueAxis;
                    break;
                case "surfaceChart":
                    SurfaceChart surfaceChart = new SurfaceChart();
                    ReadSurfaceChart((SurfaceChartElement)r, surfaceChart, excel);
                    plotArea.Chart = surfaceChart;
                    break;
                case "surface3DChart":
                    Surface3DChart surface3DChart = new Surface3DChart();
                    ReadSurface3DChart((Surface3DChartElement)r, surface3DChart, excel);
                    plotArea.Chart = surface3DChart;
                    break;
                case "bubbleChart":
                    BubbleChart bubbleChart = new BubbleChart();
                    ReadBubbleChart((BubbleChartElement)r, bubbleChart, excel);
                    plotArea.Chart = bubbleChart;
                    break;
                case "areaChart":
                    AreaChart areaChart = new AreaChart();
                    ReadAreaChart((AreaChartElement)r, areaChart, excel);
                    plotArea.Chart = areaChart;
                    break;
                case "area3DChart":
                    Area3DChart area3DChart = new Area3DChart();
                    ReadArea3DChart((Area3DChartElement)r, area3DChart, excel);
                    plotArea.Chart = area3DChart;
                    break;
                case "lineChart":
                    LineChart lineChart = new LineChart();
                    ReadLineChart((LineChartElement)r, lineChart, excel);
                    plotArea.Chart = lineChart;
                    break;
                case "line3DChart":
                    Line3DChart line3DChart = new Line3DChart();
                    ReadLine3DChart((Line3DChartElement)r, line3DChart, excel);
                    plotArea.Chart = line3DChart;
                    break;
                case "layout":
                    plotArea.Layout = new Layout();
                    ReadLayout((LayoutElement)r, plotArea.Layout);
                    break;
            }
        }
    }

    /// <summary>
    /// The element is always updated. A null bSwitch passes a null BoolValue to SetValue, and any
    /// other value is wrapped with FromBoolean.
    /// </summary>
    public static void WriteBoolValue(bool? bSwitch, BoolElement cBooleanType)
    {
        BoolElement eBooleanType = cBooleanType;
        BoolValue cBooleanValue = bSwitch != null ? BoolValue.FromBoolean(bSwitch.GetValueOrDefault()) : null;
        eBooleanType.SetValue(cBooleanValue);
    }

    /// <summary>
    /// Reads back null when the element has no value object or when that object holds no value, so
    /// an absent value and an empty value look the same to callers.
    /// </summary>
    public static void ReadBoolValue(BoolElement cBooleanType, out bool? bSwitch)
    {
        if (cBooleanType.GetValue() != null && cBooleanType.GetValue().HasValue())
        {
            bSwitch = cBooleanType.GetValue().Value();
        }
        else
        {
            bSwitch = null;
        }
    }

    /// <summary>
    /// A thin wrapper that forwards to WriteNumberDataSourceContent with the same arguments.
    /// </summary>
    public static void WriteNumberDataSourceElement(NumberDataSource pData, NumberDataSourceElement NumberData)
    {
        WriteNumberDataSourceContent(pData, NumberData);
    }

    /// <summary>
    /// A thin wrapper that forwards to ReadNumberDataSourceContent.
    /// </summary>
    public static void ReadNumberDataSourceElement(NumberDataSourceElement NumberData, NumberDataSource pData)
    {
        ReadNumberDataSourceContent(NumberData, pData);
    }

    /// <summary>
    /// Same pattern as WriteBoolValue: a null input passes null to SetValue, and any other value is
    /// wrapped with FromUInt32.
    /// </summary>
    public static void WriteUIntValue(uint? nUInt32, PointCountElement cUInt32)
    {
        PointCountElement eUInt32 = cUInt32;
        UIntValue cUInt32Value = nUInt32 != null ? UIntValue.FromUInt32(nUInt32.GetValueOrDefault()) : null;
        eUInt32.SetValue(cUInt32Value);
    }

    /// <summary>
    /// Returns null unless the element has a value object that holds a value.
    /// </summary>
    public static void ReadUIntValue(PointCountElement openUInt32, out uint? nUInt32)
    {
        if (openUInt32.GetValue() != null && openUInt32.GetValue().HasValue())
        {
            nUInt32 = openUInt32.GetValue().Value();
        }
        else
        {
            nUInt32 = null;
        }
    }

    /// <summary>
    /// Unlike WriteBoolValue and WriteUIntValue, a null nByte leaves the element untouched instead
    /// of setting a null value. nParam is only a widened copy used for the null test.
    /// </summary>
    public static void WriteByteValue(byte? nByte, ByteElement eByte)
    {
        int? nParam = nByte != null ? (int)nByte.GetValueOrDefault() : (int?)null;
        if (nParam != null)
        {
            eByte.SetValue(ByteValue.FromByte(nByte.Value));
        }
    }

    /// <summary>
    /// nByte starts as null and is replaced only when the element holds a value.
    /// </summary>
    public static void ReadByteValue(ByteElement openByte, out byte? nByte)
    {
        nByte = null;
        if (openByte.GetValue() != null && openByte.GetValue().HasValue())
        {
            nByte = openByte.GetValue().Value();
        }
    }

    /// <summary>
    /// Writes headerFooter, pageMargins and pageSetup in that order, skipping any that are null.
    /// </summary>
    public static void WritePrintSettings(PrintSettings psPrintSettings, PrintSettingsElement cPrintSettings)
    {
        if (psPrintSettings.HeaderFooter != null)
        {
            ChartElementWriter2 cHeaderFooter = new ChartElementWriter2();
            cPrintSettings.Append(cHeaderFooter);
            WriteHeaderFooter(psPrintSettings.HeaderFooter, cHeaderFooter);
        }

        if (psPrintSettings.PageMargins != null)
        {
            PageMarginsElement cPageMargin = new PageMarginsElement();
            cPrintSettings.Append(cPageMargin);
            WritePageMargins(psPrintSettings.PageMargins, cPageMargin);
        }

        if (psPrintSettings.PageSetup != null)
        {
            PageSetupElement2 cPageSetup = new PageSetupElement2();
            cPrintSettings.Append(cPageSetup);
            WritePageSetup(psPrintSettings.PageSetup, cPageSetup);
        }
    }

    /// <summary>
    /// Each recognised child replaces the matching property with a new object filled by its reader.
    /// Unrecognised children are skipped.
    /// </summary>
    public static void ReadPrintSettings(PrintSettingsElement cPrintSettings, PrintSettings printSettings)
    {
        foreach (XmlNode r in cPrintSettings.ChildElements())
        {
            switch (r.LocalName())
            {
                case "headerFooter":
                    printSettings.HeaderFooter = new HeaderFooter();
                    ReadHeaderFooter((ChartElementWriter2)r, printSettings.HeaderFooter);
                    break;
                case "pageMargins":
                    printSettings.PageMargins = new PageMargins();
                    ReadPageMargins((PageMarginsElement)r, printSettings.PageMargins);
                    break;
                case "pageSetup":
                    printSettings.PageSetup = new PageSetup();
                    ReadPageSetup((PageSetupElement2)r, printSettings.PageSetup);
                    break;
            }
        }
    }

    /// <summary>
    /// Writes up to five flags in the order chartObject, data, formatting, selection and
    /// userInterface. Each flag has its own element type and writer, and each is written only when
    /// it is non-null. ReadProtection reads them back by local name.
    /// </summary>
    public static void WriteProtection(Protection protection, ProtectionElement2 cChartProtection)
    {
        if (protection.ChartObject != null)
        {
            BoolValueElement2 eChartObject = new BoolValueElement2();
            cChartProtection.Append(eChartObject);
            WriteBoolValue(protection.ChartObject, eChartObject);
        }

        if (protection.Data != null)
        {
            BoolDataElement eData = new BoolDataElement();
            cChartProtection.Append(eData);
            WriteBoolElement(protection.Data, eData);
        }

        if (protection.Formatting != null)
        {
            IBoolAttribute eFormatting = new IBoolAttribute();
            cChartProtection.Append(eFormatting);
            WriteBoolAttribute(protection.Formatting, eFormatting);
        }

        if (protection.Selection != null)
        {
            BooleanTagElement eSelection = new BooleanTagElement();
            cChartProtection.Append(eSelection);
            WriteBooleanTag(protection.Selection, eSelection);
        }

        if (protection.UserInterface != null)
        {
            BoolNode eUserInterface = new BoolNode();
            cChartProtection.Append(eUserInterface);
            WriteBool(protection.UserInterface, eUserInterface);
        }
    }

    /// <summary>
    /// All five cases share the bData variable declared in the chartObject case, and each case
    /// assigns it through its out argument before it is used.
    /// </summary>
    public static void ReadProtection(ProtectionElement2 cChartProtection, Protection protetction)
    {
        foreach (XmlNode r in cChartProtection.ChildElements())
        {
            switch (r.LocalName())
            {
                case "chartObject":
                    ReadBoolValue((BoolValueElement2)r, out bool? bData);
                    protetction.ChartObject = bData;
                    break;
                case "data":
                    ReadBoolElement((BoolDataElement)r, out bData);
                    protetction.Data = bData;
                    break;
                case "formatting":
                    ReadBoolAttribute((IBoolAttribute)r, out bData);
                    protetction.Formatting = bData;
                    break;
                case "selection":
                    ReadBooleanTag((BooleanTagElement)r, out bData);
                    protetction.Selection = bData;
                    break;
                case "userInterface":
                    ReadBool((BoolNode)r, out bData);
                    protetction.UserInterface = bData;
                    break;
            }
        }
    }

    /// <summary>
    /// Children are written in order: radarStyle, varyColors, ser, dLbls, axId. The series
    /// numbering rules are the same as for pie charts.
    /// </summary>
    public static void WriteRadarChart(RadarChart pRadarChart, RadarChartElement openRadarChart, WriteContext excel)
    {
        if (pRadarChart.RadarStyle != null)
        {
            RadarStyleElement eRadarStyle = new RadarStyleElement();
            openRadarChart.Append(eRadarStyle);
            WriteRadarStyle(pRadarChart.RadarStyle, eRadarStyle);
        }

        if (pRadarChart.VaryColors != null)
        {
            VaryColorsElement eVaryColors = new VaryColorsElement();
            openRadarChart.Append(eVaryColors);
            WriteFlag(pRadarChart.VaryColors, eVaryColors);
        }

        if (pRadarChart.Serieses != null)
        {
            // Example: two series where only the second has an Order set bOrderNotDefined, so both
            // series are written with order 0 and 1. Idx is numbered only if an Index is also
            // missing.
            bool bIdxNotDefined = false, bOrderNotDefined = false;
            for (int i = 0; i < pRadarChart.Serieses.Count; i++)
            {
                if (pRadarChart.Serieses[i].Index == null || pRadarChart.Serieses[i].Index == null)
                    bIdxNotDefined = true;
                if (pRadarChart.Serieses[i].Order == null || pRadarChart.Serieses[i].Order == null)
                    bOrderNotDefined = true;
            }

            for (int i = 0; i < pRadarChart.Serieses.Count; i++)
            {
                RadarSeriesElement eSeries = new RadarSeriesElement();
                openRadarChart.Append(eSeries);
                WriteRadarSeries(pRadarChart.Serieses[i], eSeries, excel);

                if (bIdxNotDefined == true)
                {
                    SeriesIndexElement eIndex = new SeriesIndexElement();
                    // i is a non-negative loop index, so the cast to uint keeps its value.
                    eIndex.SetValue(new UIntValue((uint)i));
                    eSeries.SetChild(eIndex);
                }

                if (bOrderNotDefined == true)
                {
                    SeriesOrderElement eOrder = new SeriesOrderElement();
                    eOrder.SetValue(new UIntValue((uint)i));
                    eSeries.SetChild(eOrder);
                }
            }
        }

        if (pRadarChart.DataLabels != null)
        {
            DataLabelsElement2 edlDataLabels = new DataLabelsElement2();

            openRadarChart.Append(edlDataLabels);
            WriteDataLabels(pRadarChart.DataLabels, edlDataLabels, excel);
        }

        if (pRadarChart.AxisIds != null)
        {
            // One axId is appended per entry in AxisIds, in list order. An empty list writes none.
            foreach (int pAxisId in pRadarChart.AxisIds)
            {
                AxisIdElement eAxisId = new AxisIdElement();
                openRadarChart.Append(eAxisId);
                WriteAxisId(pAxisId, eAxisId);
            }
        }
    }
}

/*
 * Converts chart models (stock, surface and 3-D surface charts, their series, string caches, text
 * bodies and several single-value settings) to and from XML element trees. Each Write method fills
 * an element the caller has already made: it adds one child per set member and hands that child to
 * a matching Write helper. Each Read method walks the element's children, switches on the child
 * name, casts the child to its expected element type and fills a new or existing model object.
 * Unknown child names are skipped, and the readers accept children in any order.
 */
using System;
using Valrozo.Documents.Drawing.Charts;
using Valrozo.Documents.Drawing;

internal partial class ChartSerializer {
    /// <summary>
    /// Writes nothing when the value is null, so the element's value stays unset. The value goes
    /// through the ValueFormat enum by its underlying number, not by member name, so the SplitType
    /// and ValueFormat members must match in number for a round trip with ReadSplitType.
    /// </summary>
    public static void WriteSplitType(System.Nullable<SplitType> value, ChartElementWriter element) {
        if (value.HasValue) {
            element.SetValue(EnumConverter<ValueFormat>.ToValue((ValueFormat)value.Value));
        }
    }
    /// <summary>
    /// Returns null both when the element has no value object and when that value is present but
    /// not set. Otherwise it casts the stored value straight to SplitType.
    /// </summary>
    public static void ReadSplitType(ChartElementWriter element, out System.Nullable<SplitType> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = (SplitType)element.GetValue().Get();
        }
    }
    /// <summary>
    /// Writes children in a fixed sequence: series, data labels, drop lines, high-low lines,
    /// up-down bars, axis ids, then varyColors. A member that is null, or a nullable with no value,
    /// adds no child. The readers do not depend on this order.
    /// </summary>
    public static void WriteStockChart(StockChart chart, ParentElement element, WriteContext context) {
        if (chart.Serieses != null) {
            // A first pass over all series checks whether any one lacks an Index or an Order. The
            // second pass needs that answer before it writes the first series.
            bool missingIndex = false;
            bool missingOrder = false;
            for (int i = 0; i < chart.Serieses.Count; i++) {
                if (!chart.Serieses[i].Index.HasValue) {
                    missingIndex = true;
                }
                if (!chart.Serieses[i].Order.HasValue) {
                    missingOrder = true;
                }
            }
            // When any series lacks an Index, every series gets idx set to its list position, even
            // series that have their own Index. For example, Index values 5, null, 7 lead to
            // SetChild calls with 0, 1 and 2. Order is handled the same way, on its own flag.
            for (int i = 0; i < chart.Serieses.Count; i++) {
                LineChartSeriesElement seriesElement = new LineChartSeriesElement();
                element.AddChildren(new XmlNode[] {
                            seriesElement
                        });
                WriteLineChartSeries(chart.Serieses[i], seriesElement, context);
                // SetChild is called only after WriteLineChartSeries has filled the series
                // element, so the positional value is applied last.
                if (missingIndex) {
                    SeriesIndexElement indexElement = new SeriesIndexElement();
                    indexElement.SetValue(new UIntValue((uint)i));
                    seriesElement.SetChild(indexElement);
                }
                if (missingOrder) {
                    SeriesOrderElement orderElement = new SeriesOrderElement();
                    orderElement.SetValue(new UIntValue((uint)i));
                    seriesElement.SetChild(orderElement);
                }
            }
        }
        // Data labels, drop lines, high-low lines and up-down bars each get a fresh child element.
        // That child is attached to the parent before the helper fills it.
        if (chart.DataLabels != null) {
            DataLabelsElement2 labelsElement = new DataLabelsElement2();
            element.AddChildren(new XmlNode[] {
                        labelsElement
                    });
            WriteDataLabels(chart.DataLabels, labelsElement, context);
        }
        if (chart.DropLines != null) {
            DropLinesNode dropLinesElement = new DropLinesNode();
            element.AddChildren(new XmlNode[] {
                        dropLinesElement
                    });
            WriteChartLines(chart.DropLines, dropLinesElement, context);
        }
        if (chart.HighLowLines != null) {
            HighLowLinesElement highLowElement = new HighLowLinesElement();
            element.AddChildren(new XmlNode[] {
                        highLowElement
                    });
            WriteHighLowLines(chart.HighLowLines, highLowElement, context);
        }
        if (chart.UpDownBars != null) {
            UpDownBarsElement barsElement = new UpDownBarsElement();
            element.AddChildren(new XmlNode[] {
                        barsElement
                    });
            WriteUpDownBars(chart.UpDownBars, barsElement, context);
        }
        // One axId child is written per entry, in list order. Duplicate ids are written as many
        // times as they occur.
        if (chart.AxisIds != null) {
            foreach (int axisId in chart.AxisIds) {
                AxisIdElement axisElement = new AxisIdElement();
                element.AddChildren(new XmlNode[] {
                            axisElement
                        });
                WriteAxisId(new System.Nullable<int>(axisId), axisElement);
            }
        }
        // varyColors is written only when it has a value. A null leaves the element out entirely
        // rather than writing false.
        if (chart.VaryColors.HasValue) {
            VaryColorsElement varyElement = new VaryColorsElement();
            element.AddChildren(new XmlNode[] {
                        varyElement
                    });
            WriteFlag(chart.VaryColors, varyElement);
        }
    }
    /// <summary>
    /// Series and axis ids are appended to chart.Serieses and chart.AxisIds without a null check,
    /// so both collections must exist already. Reading into a chart that already holds series adds
    /// to them rather than replacing them.
    /// </summary>
    public static void ReadStockChart(ParentElement element, StockChart chart, PictureProvider pictures) {
        foreach (XmlNode child in element.GetChildren()) {
            string name = child.GetName();
            // Each case casts the child to the element type that goes with its name. A child
            // carrying a known name but a different type throws InvalidCastException.
            switch (name) {
            case "varyColors":
                System.Nullable<bool> varyColors;
                ReadFlag((VaryColorsElement)child, out varyColors);
                chart.VaryColors = varyColors;
                break;
            case "ser":
                LineChartSeries series = new LineChartSeries();
                ReadLineChartSeries((LineChartSeriesElement)child, series, pictures);
                // Series are added in document order, so a series' list position comes from where
                // its element appears in the XML, not from its idx value.
                chart.Serieses.Add(series);
                break;
            // Single-valued members such as data labels get a new object each time their name
            // appears. A repeated element therefore replaces the earlier one.
            case "dLbls":
                chart.DataLabels = new DataLabels();
                ReadDataLabels((DataLabelsElement2)child, chart.DataLabels, pictures);
                break;
            case "dropLines":
                chart.DropLines = new ChartLines();
                ReadChartLines((DropLinesNode)child, chart.DropLines, pictures);
                break;
            case "hiLowLines":
                chart.HighLowLines = new ChartLines();
                ReadHighLowLines((HighLowLinesElement)child, chart.HighLowLines, pictures);
                break;
            case "upDownBars":
                chart.UpDownBars = new UpDownBars();
                ReadUpDownBars((UpDownBarsElement)child, chart.UpDownBars, pictures);
                break;
            // An axId whose value is missing or unset reads as null and is skipped, so
            // chart.AxisIds holds only present ids.
            case "axId":
                System.Nullable<int> axisId;
                ReadAxisId((AxisIdElement)child, out axisId);
                if (axisId.HasValue) {
                    chart.AxisIds.Add(axisId.Value);
                }
                break;
            }
        }
    }
    /// <summary>
    /// StringCacheElement is passed where a StringPointContainer2 is expected, so the cache and the
    /// literal form share one point writer.
    /// </summary>
    public static void WriteStringCache(StringData data, StringCacheElement element) {
        WriteStringPoints(data, element);
    }
    public static void ReadStringCache(StringCacheElement element, StringData data) {
        ReadStringPoints(element, data);
    }
    /// <summary>
    /// For three points, this writes ptCount with value 3 followed by three pt children in
    /// enumeration order.
    /// </summary>
    public static void WriteStringPoints(StringData data, StringPointContainer2 element) {
        // Empty data writes nothing at all, not even a zero ptCount. Reading the element back then
        // yields empty data.
        if (data.Count > 0) {
            PointCountElement countElement = new PointCountElement();
            countElement.SetValue(UIntValue.Create((uint)data.Count));
            element.AddChildren(new XmlNode[] {
                        countElement
                    });
            // Points are written in the order StringData enumerates them. Each one gets its own pt
            // element.
            foreach (StringPoint point in data) {
                StringPointElement pointElement = new StringPointElement();
                element.AddChildren(new XmlNode[] {
                            pointElement
                        });
                WriteStringPoint(point, pointElement);
            }
        }
    }
    /// <summary>
    /// The reader ignores ptCount and adds one point per pt child. The count of read points
    /// therefore comes only from the pt elements present, and other children are skipped.
    /// </summary>
    public static void ReadStringPoints(StringPointContainer2 element, StringData data) {
        foreach (XmlNode child in element.GetChildren()) {
            if (child.GetName() == "pt") {
                StringPoint point = new StringPoint();
                ReadStringPoint((StringPointElement)child, point);
                data.Add(point);
            }
        }
    }
    /// <summary>
    /// This wrapper passes the literal node through to the shared point writer, as WriteStringCache
    /// does for the cache element.
    /// </summary>
    public static void WriteStringPointsAlt(StringData data, StringLiteralNode element) {
        WriteStringPoints(data, element);
    }
    public static void ReadStringPointsAlt(StringLiteralNode element, StringData data) {
        ReadStringPoints(element, data);
    }
    /// <summary>
    /// The index attribute is set only when the point has an Index. It goes out as an unsigned
    /// value, so the Index is cast to uint first.
    /// </summary>
    public static void WriteStringPoint(StringPoint point, StringPointElement element) {
        if (point.Index.HasValue) {
            element.SetIndex(UIntValue.Create((uint)point.Index.Value));
        }
        // The point text goes into a child v element. A null NumericValue writes no v child, while
        // an empty string still writes one.
        if (point.NumericValue != null) {
            NumericValueElement valueElement = new NumericValueElement();
            element.AddChildren(new XmlNode[] {
                        valueElement
                    });
            SetValueText(point.NumericValue, valueElement);
        }
    }
    /// <summary>
    /// The index is read back to int through a cast from the stored value. A point without a set
    /// index keeps its Index unchanged.
    /// </summary>
    public static void ReadStringPoint(StringPointElement element, StringPoint point) {
        if (element.GetIndex() != null && element.GetIndex().IsSet()) {
            point.Index = new System.Nullable<int>((int)element.GetIndex().Get());
        }
        // When several v children are present, each one overwrites NumericValue, so the last one
        // wins.
        foreach (XmlNode child in element.GetChildren()) {
            if (child.GetName() == "v") {
                string text;
                GetValueText((NumericValueElement)child, out text);
                point.NumericValue = text;
            }
        }
    }
    /// <summary>
    /// Writes the formula child first, then the string cache. Either one is left out when its
    /// member is null.
    /// </summary>
    public static void WriteStringReference(StringReference reference, StringReferenceElement element) {
        if (reference.Formula != null) {
            FormulaElement2 formulaElement = new FormulaElement2();
            element.AddChildren(new XmlNode[] {
                        formulaElement
                    });
            WriteStringElement(reference.Formula, formulaElement);
        }
        if (reference.StringCache != null) {
            StringCacheElement cacheElement = new StringCacheElement();
            element.AddChildren(new XmlNode[] {
                        cacheElement
                    });
            WriteStringCache(reference.StringCache, cacheElement);
        }
    }
    /// <summary>
    /// An f child sets Formula, and each strCache child replaces StringCache with a freshly filled
    /// StringData.
    /// </summary>
    public static void ReadStringReference(StringReferenceElement element, StringReference reference) {
        foreach (XmlNode child in element.GetChildren()) {
            switch (child.GetName()) {
            case "f":
                string formula;
                ReadStringElement((FormulaElement2)child, out formula);
                reference.Formula = formula;
                break;
            case "strCache":
                reference.StringCache = new StringData();
                ReadStringCache((StringCacheElement)child, reference.StringCache);
                break;
            }
        }
    }
    /// <summary>
    /// A null byte leaves the element's value unset. ReadByteValue turns that absence back into
    /// null.
    /// </summary>
    public static void WriteByteValue(System.Nullable<byte> value, ByteValueElement element) {
        if (value.HasValue) {
            element.SetValue(ByteValue.Create(value.Value));
        }
    }
    /// <summary>
    /// The value is taken only when the value object exists and is set; otherwise the result stays
    /// null.
    /// </summary>
    public static void ReadByteValue(ByteValueElement element, out System.Nullable<byte> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = element.GetValue().Get();
        }
    }
    /// <summary>
    /// Unlike the stock chart, wireframe is written first, ahead of the series. After that come
    /// band formats, axis ids and varyColors.
    /// </summary>
    public static void WriteSurface3DChart(Surface3DChart chart, Surface3DChartElement element, WriteContext context) {
        if (chart.Wireframe.HasValue) {
            BoolValueHolder wireframeElement = new BoolValueHolder();
            element.AddChildren(new XmlNode[] {
                        wireframeElement
                    });
            WriteBool(chart.Wireframe, wireframeElement);
        }
        // Uses the same two-pass rule as the stock chart. If any series lacks Index or Order,
        // every series gets its list position for that field.
        if (chart.Serieses != null) {
            bool missingIndex = false;
            bool missingOrder = false;
            for (int i = 0; i < chart.Serieses.Count; i++) {
                if (!chart.Serieses[i].Index.HasValue) {
                    missingIndex = true;
                }
                if (!chart.Serieses[i].Order.HasValue) {
                    missingOrder = true;
                }
            }
            // For example, two series with Order 4 and null get order children 0 and 1. A series
            // list with every Index and Order set is written as given.
            for (int i = 0; i < chart.Serieses.Count; i++) {
                SurfaceSeriesElement seriesElement = new SurfaceSeriesElement();
                element.AddChildren(new XmlNode[] {
                            seriesElement
                        });
                WriteSurfaceSeries(chart.Serieses[i], seriesElement, context);
                if (missingIndex) {
                    SeriesIndexElement indexElement = new SeriesIndexElement();
                    indexElement.SetValue(new UIntValue((uint)i));
                    seriesElement.SetChild(indexElement);
                }
                if (missingOrder) {
                    SeriesOrderElement orderElement = new SeriesOrderElement();
                    orderElement.SetValue(new UIntValue((uint)i));
                    seriesElement.SetChild(orderElement);
                }
            }
        }
        // Band formats are written as one bandFmts child, filled by WriteBandFormats.
        if (chart.BandFormats != null) {
            BandFormatsElement bandsElement = new BandFormatsElement();
            element.AddChildren(new XmlNode[] {
                        bandsElement
                    });
            WriteBandFormats(chart.BandFormats, bandsElement, context);
        }
        if (chart.AxisIds != null) {
            foreach (int axisId in chart.AxisIds) {
                AxisIdElement axisElement = new AxisIdElement();
                element.AddChildren(new XmlNode[] {
                            axisElement
                        });
                WriteAxisId(new System.Nullable<int>(axisId), axisElement);
            }
        }
        if (chart.VaryColors.HasValue) {
            VaryColorsElement varyElement = new VaryColorsElement();
            element.AddChildren(new XmlNode[] {
                        varyElement
                    });
            WriteFlag(chart.VaryColors, varyElement);
        }
    }
    /// <summary>
    /// Surface series and axis ids are appended to existing collections, so chart.Serieses and
    /// chart.AxisIds must not be null. Children can appear in any order.
    /// </summary>
    public static void ReadSurface3DChart(Surface3DChartElement element, Surface3DChart chart, PictureProvider pictures) {
        foreach (XmlNode child in element.GetChildren()) {
            switch (child.GetName()) {
            case "ser":
                SurfaceChartSeries series = new SurfaceChartSeries();
                ReadSurfaceSeries((SurfaceSeriesElement)child, series, pictures);
                chart.Serieses.Add(series);
                break;
            case "bandFmts":
                chart.BandFormats = new BandFormats();
                ReadBandFormats((BandFormatsElement)child, chart.BandFormats, pictures);
                break;
            case "axId":
                System.Nullable<int> axisId;
                ReadAxisId((AxisIdElement)child, out axisId);
                if (axisId.HasValue) {
                    chart.AxisIds.Add(axisId.Value);
                }
                break;
            case "varyColors":
                System.Nullable<bool> varyColors;
                ReadFlag((VaryColorsElement)child, out varyColors);
                chart.VaryColors = varyColors;
                break;
            case "wireframe":
                System.Nullable<bool> wireframe;
                ReadBool((BoolValueHolder)child, out wireframe);
                chart.Wireframe = wireframe;
                break;
            }
        }
    }
    /// <summary>
    /// Writes a surface chart with the same steps and child order as WriteSurface3DChart; only the
    /// chart and element types differ.
    /// </summary>
    public static void WriteSurfaceChart(SurfaceChart chart, SurfaceChartElement element, WriteContext context) {
        if (chart.Wireframe.HasValue) {
            BoolValueHolder wireframeElement = new BoolValueHolder();
            element.AddChildren(new XmlNode[] {
                        wireframeElement
                    });
            WriteBool(chart.Wireframe, wireframeElement);
        }
        // If even one series lacks Index or Order, every series has that field replaced by its
        // position in the list.
        if (chart.Serieses != null) {
            bool missingIndex = false;
            bool missingOrder = false;
            for (int i = 0; i < chart.Serieses.Count; i++) {
                if (!chart.Serieses[i].Index.HasValue) {
                    missingIndex = true;
                }
                if (!chart.Serieses[i].Order.HasValue) {
                    missingOrder = true;
                }
            }
            for (int i = 0; i < chart.Serieses.Count; i++) {
                SurfaceSeriesElement seriesElement = new SurfaceSeriesElement();
                element.AddChildren(new XmlNode[] {
                            seriesElement
                        });
                WriteSurfaceSeries(chart.Serieses[i], seriesElement, context);
                if (missingIndex) {
                    SeriesIndexElement indexElement = new SeriesIndexElement();
                    indexElement.SetValue(new UIntValue((uint)i));
                    seriesElement.SetChild(indexElement);
                }
                if (missingOrder) {
                    SeriesOrderElement orderElement = new SeriesOrderElement();
                    orderElement.SetValue(new UIntValue((uint)i));
                    seriesElement.SetChild(orderElement);
                }
            }
        }
        if (chart.BandFormats != null) {
            BandFormatsElement bandsElement = new BandFormatsElement();
            element.AddChildren(new XmlNode[] {
                        bandsElement
                    });
            WriteBandFormats(chart.BandFormats, bandsElement, context);
        }
        if (chart.AxisIds != null) {
            foreach (int axisId in chart.AxisIds) {
                AxisIdElement axisElement = new AxisIdElement();
                element.AddChildren(new XmlNode[] {
                            axisElement
                        });
                WriteAxisId(new System.Nullable<int>(axisId), axisElement);
            }
        }
        if (chart.VaryColors.HasValue) {
            VaryColorsElement varyElement = new VaryColorsElement();
            element.AddChildren(new XmlNode[] {
                        varyElement
                    });
            WriteFlag(chart.VaryColors, varyElement);
        }
    }
    /// <summary>
    /// Reads the same children as ReadSurface3DChart. The case order here has no effect, since each
    /// child is matched by name.
    /// </summary>
    public static void ReadSurfaceChart(SurfaceChartElement element, SurfaceChart chart, PictureProvider pictures) {
        foreach (XmlNode child in element.GetChildren()) {
            switch (child.GetName()) {
            case "bandFmts":
                chart.BandFormats = new BandFormats();
                ReadBandFormats((BandFormatsElement)child, chart.BandFormats, pictures);
                break;
            case "varyColors":
                System.Nullable<bool> varyColors;
                ReadFlag((VaryColorsElement)child, out varyColors);
                chart.VaryColors = varyColors;
                break;
            case "axId":
                System.Nullable<int> axisId;
                ReadAxisId((AxisIdElement)child, out axisId);
                if (axisId.HasValue) {
                    chart.AxisIds.Add(axisId.Value);
                }
                break;
            case "ser":
                SurfaceChartSeries series = new SurfaceChartSeries();
                ReadSurfaceSeries((SurfaceSeriesElement)child, series, pictures);
                chart.Serieses.Add(series);
                break;
            case "wireframe":
                System.Nullable<bool> wireframe;
                ReadBool((BoolValueHolder)child, out wireframe);
                chart.Wireframe = wireframe;
                break;
            }
        }
    }
    /// <summary>
    /// Writes idx, order, tx, spPr, pictureOptions, cat, val and bubble3D in that order, skipping
    /// any member that is null.
    /// </summary>
    public static void WriteSurfaceSeries(SurfaceChartSeries series, SurfaceSeriesElement element, WriteContext context) {
        if (series.Index.HasValue) {
            SeriesIndexElement indexElement = new SeriesIndexElement();
            element.AddChildren(new XmlNode[] {
                        indexElement
                    });
            WriteIndex(series.Index, indexElement);
        }
        // Order goes out through WriteSeriesIndex, while Index goes out through WriteIndex.
        // ReadSurfaceSeries pairs ReadSeriesIndex with order in the same way.
        if (series.Order.HasValue) {
            SeriesOrderElement orderElement = new SeriesOrderElement();
            element.AddChildren(new XmlNode[] {
                        orderElement
                    });
            WriteSeriesIndex(series.Order, orderElement);
        }
        if (series.SeriesText != null) {
            SeriesTextElement textElement = new SeriesTextElement();
            element.AddChildren(new XmlNode[] {
                        textElement
                    });
            WriteSeriesText(series.SeriesText, textElement);
        }
        if (series.ChartShapeProperties != null) {
            ShapePropertiesElement shapeElement = new ShapePropertiesElement();
            element.AddChildren(new XmlNode[] {
                        shapeElement
                    });
            WriteShapeProperties(series.ChartShapeProperties, shapeElement, context);
        }
        if (series.PictureOptions != null) {
            PictureOptionsElement pictureElement = new PictureOptionsElement();
            element.AddChildren(new XmlNode[] {
                        pictureElement
                    });
            WritePictureOptions(series.PictureOptions, pictureElement);
        }
        if (series.CategoryAxisData != null) {
            CategoryAxisDataElement categoryElement = new CategoryAxisDataElement();
            element.AddChildren(new XmlNode[] {
                        categoryElement
                    });
            WriteAxisDataSource(series.CategoryAxisData, categoryElement);
        }
        if (series.Values != null) {
            ValuesElement valuesElement = new ValuesElement();
            element.AddChildren(new XmlNode[] {
                        valuesElement
                    });
            WriteNumberDataSource(series.Values, valuesElement);
        }
        // bubble3D is written only when Bubble3D has a value, true or false.
        if (series.Bubble3D.HasValue) {
            Bubble3DElement bubbleElement = new Bubble3DElement();
            element.AddChildren(new XmlNode[] {
                        bubbleElement
                    });
            WriteBubble3D(series.Bubble3D, bubbleElement);
        }
    }
    /// <summary>
    /// Each known child replaces the matching series member. Reference-type members get a fresh
    /// object before their reader fills them.
    /// </summary>
    public static void ReadSurfaceSeries(SurfaceSeriesElement element, SurfaceChartSeries series, PictureProvider pictures) {
        foreach (XmlNode child in element.GetChildren()) {
            switch (child.GetName()) {
            case "bubble3D":
                System.Nullable<bool> bubble3D;
                ReadBubble3D((Bubble3DElement)child, out bubble3D);
                series.Bubble3D = bubble3D;
                break;
            case "cat":
                series.CategoryAxisData = new AxisDataSource();
                ReadAxisDataSource((CategoryAxisDataElement)child, series.CategoryAxisData);
                break;
            case "spPr":
                series.ChartShapeProperties = new ShapeProperties();
                ReadShapeProperties((ShapePropertiesElement)child, series.ChartShapeProperties, pictures);
                break;
            case "idx":
                System.Nullable<int> index;
                ReadIndex((SeriesIndexElement)child, out index);
                series.Index = index;
                break;
            case "order":
                System.Nullable<int> order;
                ReadSeriesIndex((SeriesOrderElement)child, out order);
                series.Order = order;
                break;
            case "pictureOptions":
                series.PictureOptions = new PictureOptions();
                ReadPictureOptions((PictureOptionsElement)child, series.PictureOptions);
                break;
            case "tx":
                series.SeriesText = new SeriesText();
                ReadSeriesText((SeriesTextElement)child, series.SeriesText);
                break;
            // The values element is read into a scratch NumberDataSource. Only its number
            // reference formula is copied to the series.
            case "val":
                NumberDataSource values = new NumberDataSource();
                ReadNumberDataSource((ValuesElement)child, values);
                // When the val element has no number reference, Values keeps whatever it held
                // before this call.
                if (values.NumberReference != null) {
                    series.Values = values.NumberReference.Formula;
                }
                break;
            }
        }
    }
    /// <summary>
    /// Writes thickness, then spPr, then pictureOptions, each only when set. ReadSurface reads the
    /// spPr child as ShapeElement to match.
    /// </summary>
    public static void WriteSurface(Surface surface, SurfaceBase element, WriteContext context) {
        if (surface.Thickness.HasValue) {
            ThicknessElement thicknessElement = new ThicknessElement();
            element.AddChildren(new XmlNode[] {
                        thicknessElement
                    });
            WriteThickness(surface.Thickness, thicknessElement);
        }
        if (surface.ShapeProperties != null) {
            ShapeElement shapeElement = new ShapeElement();
            element.AddChildren(new XmlNode[] {
                        shapeElement
                    });
            WriteShapeProperties(surface.ShapeProperties, shapeElement, context);
        }
        if (surface.PictureOptions != null) {
            PictureOptionsElement pictureElement = new PictureOptionsElement();
            element.AddChildren(new XmlNode[] {
                        pictureElement
                    });
            WritePictureOptions(surface.PictureOptions, pictureElement);
        }
    }
    /// <summary>
    /// Each child replaces the matching member of the surface. Members with no matching child keep
    /// their earlier values.
    /// </summary>
    public static void ReadSurface(SurfaceBase element, Surface surface, PictureProvider pictures) {
        foreach (XmlNode child in element.GetChildren()) {
            switch (child.GetName()) {
            case "pictureOptions":
                surface.PictureOptions = new PictureOptions();
                ReadPictureOptions((PictureOptionsElement)child, surface.PictureOptions);
                break;
            case "spPr":
                surface.ShapeProperties = new ShapeProperties();
                ReadShapeProperties((ShapeElement)child, surface.ShapeProperties, pictures);
                break;
            case "thickness":
                System.Nullable<byte> thickness;
                ReadThickness((ThicknessElement)child, out thickness);
                surface.Thickness = thickness;
                break;
            }
        }
    }
    /// <summary>
    /// Maps MarkerStyleType to MarkerSymbol by underlying number before the enum converter turns it
    /// into the stored value. A null writes nothing.
    /// </summary>
    public static void WriteMarkerStyle(System.Nullable<MarkerStyleType> value, MarkerStyleElement element) {
        if (value.HasValue) {
            element.SetValue(EnumConverter<MarkerSymbol>.ToValue((MarkerSymbol)value.Value));
        }
    }
    /// <summary>
    /// Casts the stored value straight to MarkerStyleType. A missing or unset value yields null.
    /// </summary>
    public static void ReadMarkerStyle(MarkerStyleElement element, out System.Nullable<MarkerStyleType> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = (MarkerStyleType)element.GetValue().Get();
        }
    }
    /// <summary>
    /// Writes bodyPr and lstStyle first, then one p child per paragraph. The work itself is
    /// delegated to DrawingMapper.
    /// </summary>
    public static void WriteTextBody(TextBody textBody, TextBodyBase element, WriteContext context) {
        if (textBody.BodyProperties != null) {
            BodyPropertiesElement bodyElement = new BodyPropertiesElement();
            element.AddChildren(new XmlNode[] {
                        bodyElement
                    });
            DrawingMapper.WriteBodyProperties(textBody.BodyProperties, bodyElement);
        }
        if (textBody.ListStyle != null) {
            ListStyleElement listElement = new ListStyleElement();
            element.AddChildren(new XmlNode[] {
                        listElement
                    });
            DrawingMapper.WriteListStyle(textBody.ListStyle, listElement, context);
        }
        // textBody.Paragraphs is enumerated without a null check, so it must exist. Null entries
        // are skipped, so a list of 3 with one null writes 2 paragraphs.
        foreach (Paragraph paragraph in textBody.Paragraphs) {
            if (paragraph != null) {
                ParagraphElement paragraphElement = new ParagraphElement();
                element.AddChildren(new XmlNode[] {
                            paragraphElement
                        });
                DrawingMapper.WriteParagraph(paragraph, paragraphElement, context);
            }
        }
    }
    /// <summary>
    /// Paragraphs are appended in document order to the existing Paragraphs list. bodyPr and
    /// lstStyle each replace the matching member with a new object.
    /// </summary>
    public static void ReadTextBody(TextBodyBase element, TextBody textBody, PictureProvider pictures) {
        foreach (XmlNode child in element.GetChildren()) {
            switch (child.GetName()) {
            // A paragraph is added even when DrawingMapper leaves it empty, so every p child
            // yields one list entry.
            case "p":
                Paragraph paragraph = new Paragraph();
                DrawingMapper.ReadParagraph((ParagraphElement)child, paragraph, pictures);
                textBody.Paragraphs.Add(paragraph);
                break;
            case "bodyPr":
                textBody.BodyProperties = new BodyProperties();
                DrawingMapper.CopyBodyProperties((BodyPropertiesElement)child, textBody.BodyProperties);
                break;
            case "lstStyle":
                textBody.ListStyle = new ListStyle();
                DrawingMapper.ReadListStyle((ListStyleElement)child, textBody.ListStyle, pictures);
                break;
            }
        }
    }
    /// <summary>
    /// TextBodyElement2 is handed on as a TextBodyBase, so both element kinds share one writer and
    /// one reader.
    /// </summary>
    public static void WriteTextBodyAlt(TextBody textBody, TextBodyElement2 element, WriteContext context) {
        WriteTextBody(textBody, element, context);
    }
    public static void ReadTextBodyAlt(TextBodyElement2 element, TextBody textBody, PictureProvider pictures) {
        ReadTextBody(element, textBody, pictures);
    }
    /// <summary>
    /// A null thickness leaves the element value unset. Otherwise the byte is stored as given.
    /// </summary>
    public static void WriteThickness(System.Nullable<byte> value, ThicknessElement element) {
        if (value.HasValue) {
            element.SetValue(ByteValue.Create(value.Value));
        }
    }
    public static void ReadThickness(ThicknessElement element, out System.Nullable<byte> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = element.GetValue().Get();
        }
    }
    /// <summary>
    /// Maps TickLabelPositionType to LabelPosition by underlying number before conversion. Reading
    /// casts the stored value back the other way.
    /// </summary>
    public static void WriteTickLabelPosition(System.Nullable<TickLabelPositionType> value, TickLabelPositionElement element) {
        if (value.HasValue) {
            element.SetValue(EnumConverter<LabelPosition>.ToValue((LabelPosition)value.Value));
        }
    }
    public static void ReadTickLabelPosition(TickLabelPositionElement element, out System.Nullable<TickLabelPositionType> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = (TickLabelPositionType)element.GetValue().Get();
        }
    }
    /// <summary>
    /// Stores the bool as an integer: true becomes 1 and false becomes 0.
    /// </summary>
    public static void WriteBoolValue(System.Nullable<bool> value, TickLabelSkipElement element) {
        if (value.HasValue) {
            element.SetValue(IntConverter.Create(value.Value ? 1 : 0));
        }
    }
    /// <summary>
    /// Any stored value above zero reads as true, and zero or a negative value reads as false. A
    /// stored 3 reads as true and is written back as 1.
    /// </summary>
    public static void ReadBoolValue(TickLabelSkipElement element, out System.Nullable<bool> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = element.GetValue().Get() > 0;
        }
    }
    /// <summary>
    /// Uses the same 1/0 encoding as WriteBoolValue, applied to the tick mark skip element.
    /// </summary>
    public static void WriteBoolValueAlt(System.Nullable<bool> value, TickMarkSkipElement element) {
        if (value.HasValue) {
            element.SetValue(IntConverter.Create(value.Value ? 1 : 0));
        }
    }
    /// <summary>
    /// Reads the same way as ReadBoolValue: a value greater than zero is true, and an absent or
    /// unset value gives null.
    /// </summary>
    public static void ReadBoolValueAlt(TickMarkSkipElement element, out System.Nullable<bool> value) {
        value = null;
        if (element.GetValue() != null && element.GetValue().IsSet()) {
            value = element.GetValue().Get() > 0;
        }
    }
}

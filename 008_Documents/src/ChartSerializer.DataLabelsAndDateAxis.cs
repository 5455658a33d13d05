/*
 * Converts chart data labels, data points, data tables and date axes between the in-memory chart
 * model and their XML element wrappers, in both directions. Each Write method checks the model's
 * nullable properties. For each one that is set, it creates the matching child element, attaches
 * it with SetChild and passes the value to a small Write helper; unset properties produce no
 * child. Each Read method walks the element's child nodes once, switches on the node's name, casts
 * the node to the element type bound to that name and stores the helper's result on the model
 * object the caller supplies. Read and Write for the same property must use paired helpers and the
 * same element type, or a written value will not read back unchanged.
 */
using System;
using System.Linq;
using Valrozo.Documents.Drawing.Charts;

internal partial class ChartSerializer
{
    /// <summary>
    /// Fills the caller-supplied DataLabel from the children of one dLbl element. Children are
    /// handled in document order and names not listed are skipped. When a name appears twice, the
    /// later child wins, because every case assigns rather than merges. The provider is only passed
    /// on to the text, shape and text-body readers.
    /// </summary>
    static public void ReadDataLabel(DataLabelElement element, DataLabel dataLabel, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildNodes())
        {
            switch (node.Name())
            {
                // Each case casts the node to the concrete type bound to its name; a node with
                // this name but another runtime type makes the cast throw InvalidCastException
                // instead of being skipped.
                case "showBubbleSize":
                    bool? showBubbleSize;
                    ReadBoolValue((BooleanValueNodeA)node, out showBubbleSize);
                    // The helper hands back a nullable result, and it is assigned even when null,
                    // so an unreadable flag clears the property rather than keeping a value the
                    // label already had.
                    dataLabel.ShowBubbleSize = showBubbleSize;
                    break;
                case "tx":
                    // A new ChartText is created before reading, so a second tx child replaces the
                    // first instead of adding to it.
                    dataLabel.ChartText = new ChartText();
                    ReadChartText((ChartTextElement)node, dataLabel.ChartText, provider);
                    break;
                case "dLblPos":
                    DataLabelPositionType? dataLabelPosition;
                    ReadDataLabelPosition((DataLabelPositionElement)node, out dataLabelPosition);
                    dataLabel.DataLabelPosition = dataLabelPosition;
                    break;
                case "separator":
                    string separator;
                    ReadTextHolder((SeparatorElement)node, out separator);
                    dataLabel.Separator = separator;
                    break;
                case "delete":
                    bool? delete;
                    ReadDeleteFlag((DeleteElement)node, out delete);
                    dataLabel.Delete = delete;
                    break;
                case "layout":
                    // Layout is likewise rebuilt per node; the reader fills the new object in
                    // place.
                    dataLabel.Layout = new Layout();
                    ReadLayout((LayoutElement)node, dataLabel.Layout);
                    break;
                case "numFmt":
                    string numberingFormat;
                    ReadFormatCode((NumberFormatElement)node, out numberingFormat);
                    dataLabel.NumberingFormat = numberingFormat;
                    break;
                case "spPr":
                    // The fully qualified Drawing.ShapeProperties type is used for the chart's
                    // shape properties, and the shared reader fills it in place.
                    dataLabel.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, dataLabel.ChartShapeProperties, provider);
                    break;
                case "txPr":
                    dataLabel.TextProperties = new Valrozo.Documents.Drawing.TextBody();
                    // Text properties go through ReadTextBodyAlt with TextBodyElement2; the write
                    // side in this file uses WriteTextBodyAlt with the same element type, and the
                    // two must stay matched.
                    ReadTextBodyAlt((TextBodyElement2)node, dataLabel.TextProperties, provider);
                    break;
                case "showLegendKey":
                    bool? showLegendKey;
                    ReadBoolValue((BooleanValueNodeG)node, out showLegendKey);
                    dataLabel.ShowLegendKey = showLegendKey;
                    break;
                case "showVal":
                    bool? showValue;
                    ReadBoolValue((BooleanValueNodeM)node, out showValue);
                    dataLabel.ShowValue = showValue;
                    break;
                case "showCatName":
                    bool? showCatName;
                    ReadBoolValue((BooleanValueNodeB)node, out showCatName);
                    dataLabel.ShowCategoryName = showCatName;
                    break;
                case "showSerName":
                    bool? showSerName;
                    ReadBoolValue((BooleanValueNodeL)node, out showSerName);
                    dataLabel.ShowSeriesName = showSerName;
                    break;
                case "showPercent":
                    bool? showPercent;
                    ReadBoolValue((BooleanValueNodeK)node, out showPercent);
                    dataLabel.ShowPercent = showPercent;
                    break;
                case "idx":
                    int? index;
                    // The index is read into a nullable int; a missing or unreadable idx leaves
                    // Index null rather than zero.
                    ReadIndex((SeriesIndexElement)node, out index);
                    dataLabel.Index = index;
                    break;
            }
        }
    }
    /// <summary>
    /// The enum-to-enum cast keeps the underlying number, so DataLabelPositionType and
    /// DataLabelPosition2 must give each position the same numeric value. ReadDataLabelPosition
    /// casts back the same way, so a mismatch would make a written position read back as a
    /// different one. With a null position the element is left without a value; the callers in this
    /// file only call it when a value is set.
    /// </summary>
    static public void WriteDataLabelPosition(DataLabelPositionType? position, DataLabelPositionElement element)
    {
        if (position.HasValue)
            element.SetVal(EnumConverter<DataLabelPosition2>.ToXmlValue((DataLabelPosition2)position.Value));
    }
    static public void ReadDataLabelPosition(DataLabelPositionElement element, out DataLabelPositionType? position)
    {
        // Starting from null guarantees the out parameter is assigned on every path.
        position = null;
        // Both checks are needed: a missing val and a val that fails IsValid, such as an
        // unrecognised token, both leave the result null instead of casting garbage.
        if (element.GetVal() != null && element.GetVal().IsValid())
            position = (DataLabelPositionType)element.GetVal().GetValue();
    }
    /// <summary>
    /// Writes the individual labels first, one DataLabelElement per entry in enumeration order,
    /// then the group-wide settings. Example: a group holding two labels with only ShowValue = true
    /// gives two dLbl children followed by one showVal child and nothing else. The blocks run in a
    /// fixed sequence; reordering them changes the order in which children are handed to the
    /// element.
    /// </summary>
    static public void WriteDataLabels(DataLabels dataLabels, DataLabelsElement2 element, WriteContext context)
    {
        foreach (DataLabel dataLabel in dataLabels)
        {
            DataLabelElement dataLabelElement = new DataLabelElement();
            // Each label element is attached before WriteDataLabel fills it, so the per-label
            // writer always works on an element that is already a child.
            element.SetChild(dataLabelElement);
            WriteDataLabel(dataLabel, dataLabelElement, context);
        }
        // Every group-level block below follows one rule: a null model value means the child is
        // omitted entirely, so on read an absent child and a null property are equivalent.
        if (dataLabels.Delete != null)
        {
            DeleteElement delete = new DeleteElement();
            element.SetChild(delete);
            WriteDeleteFlag(dataLabels.Delete, delete);
        }
        // NumberingFormat is checked only for null, so an empty string is still written as a
        // numFmt child.
        if (dataLabels.NumberingFormat != null)
        {
            NumberFormatElement numFmt = new NumberFormatElement();
            element.SetChild(numFmt);
            WriteFormatCode(dataLabels.NumberingFormat, numFmt);
        }
        if (dataLabels.ChartShapeProperties != null)
        {
            ShapePropertiesElement spPr = new ShapePropertiesElement();
            element.SetChild(spPr);
            WriteShapeProperties(dataLabels.ChartShapeProperties, spPr, context);
        }
        if (dataLabels.TextProperties != null)
        {
            TextBodyElement2 txPr = new TextBodyElement2();
            element.SetChild(txPr);
            WriteTextBodyAlt(dataLabels.TextProperties, txPr, context);
        }
        if (dataLabels.DataLabelPosition != null)
        {
            DataLabelPositionElement dLblPos = new DataLabelPositionElement();
            element.SetChild(dLblPos);
            WriteDataLabelPosition(dataLabels.DataLabelPosition, dLblPos);
        }
        // The flag element types here must match the casts in ReadDataLabels for the same names,
        // for example showLegendKey with BooleanValueNodeG and showVal with BooleanValueNodeM.
        if (dataLabels.ShowLegendKey != null)
        {
            BooleanValueNodeG showLegendKey = new BooleanValueNodeG();
            element.SetChild(showLegendKey);
            WriteBoolValue(dataLabels.ShowLegendKey, showLegendKey);
        }
        if (dataLabels.ShowValue != null)
        {
            BooleanValueNodeM showVal = new BooleanValueNodeM();
            element.SetChild(showVal);
            WriteBoolValue(dataLabels.ShowValue, showVal);
        }
        if (dataLabels.ShowCategoryName != null)
        {
            BooleanValueNodeB showCatName = new BooleanValueNodeB();
            element.SetChild(showCatName);
            WriteBoolValue(dataLabels.ShowCategoryName, showCatName);
        }
        if (dataLabels.ShowSeriesName != null)
        {
            BooleanValueNodeL showSerName = new BooleanValueNodeL();
            element.SetChild(showSerName);
            WriteBoolValue(dataLabels.ShowSeriesName, showSerName);
        }
        if (dataLabels.ShowPercent != null)
        {
            BooleanValueNodeK showPercent = new BooleanValueNodeK();
            element.SetChild(showPercent);
            WriteBoolValue(dataLabels.ShowPercent, showPercent);
        }
        if (dataLabels.ShowBubbleSize != null)
        {
            BooleanValueNodeA showBubbleSize = new BooleanValueNodeA();
            element.SetChild(showBubbleSize);
            WriteBoolValue(dataLabels.ShowBubbleSize, showBubbleSize);
        }
        if (dataLabels.Separator != null)
        {
            SeparatorElement separator = new SeparatorElement();
            element.SetChild(separator);
            WriteTextHolder(dataLabels.Separator, separator);
        }
        // ShowLeaderLines and LeaderLines are tested separately, so the flag can be written
        // without line formatting and the reverse.
        if (dataLabels.ShowLeaderLines != null)
        {
            BooleanValueNodeF showLeaderLines = new BooleanValueNodeF();
            element.SetChild(showLeaderLines);
            WriteBoolValue(dataLabels.ShowLeaderLines, showLeaderLines);
        }
        if (dataLabels.LeaderLines != null)
        {
            ChartLinesElement leaderLines = new ChartLinesElement();
            element.SetChild(leaderLines);
            WriteChartLinesElement(dataLabels.LeaderLines, leaderLines, context);
        }
    }
    /// <summary>
    /// Reads a group element back into the caller's DataLabels. The scalar settings are overwritten
    /// by the last matching child. Each dLbl child, however, is appended with Add, so labels build
    /// up in document order and are never replaced. Nothing clears the collection first, so labels
    /// it already holds are kept. Example: children dLbl, showVal, dLbl yield two labels in that
    /// order plus ShowValue set.
    /// </summary>
    static public void ReadDataLabels(DataLabelsElement2 element, DataLabels dataLabels, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildNodes())
        {
            switch (node.Name())
            {
                case "showCatName":
                    bool? showCatName;
                    ReadBoolValue((BooleanValueNodeB)node, out showCatName);
                    dataLabels.ShowCategoryName = showCatName;
                    break;
                case "showLeaderLines":
                    bool? showLeaderLines;
                    ReadBoolValue((BooleanValueNodeF)node, out showLeaderLines);
                    dataLabels.ShowLeaderLines = showLeaderLines;
                    break;
                case "leaderLines":
                    // Leader line formatting gets a fresh ChartLines per node, filled through
                    // ReadChartLinesElement with the same provider.
                    dataLabels.LeaderLines = new ChartLines();
                    ReadChartLinesElement((ChartLinesElement)node, dataLabels.LeaderLines, provider);
                    break;
                case "showBubbleSize":
                    bool? showBubbleSize;
                    ReadBoolValue((BooleanValueNodeA)node, out showBubbleSize);
                    dataLabels.ShowBubbleSize = showBubbleSize;
                    break;
                case "dLblPos":
                    DataLabelPositionType? dataLabelPosition;
                    ReadDataLabelPosition((DataLabelPositionElement)node, out dataLabelPosition);
                    dataLabels.DataLabelPosition = dataLabelPosition;
                    break;
                case "showLegendKey":
                    bool? showLegendKey;
                    ReadBoolValue((BooleanValueNodeG)node, out showLegendKey);
                    dataLabels.ShowLegendKey = showLegendKey;
                    break;
                case "delete":
                    bool? delete;
                    ReadDeleteFlag((DeleteElement)node, out delete);
                    dataLabels.Delete = delete;
                    break;
                case "dLbl":
                    // Each label is a new object that is fully read before Add, so the collection
                    // never holds a half-filled label.
                    DataLabel dataLabel = new DataLabel();
                    ReadDataLabel((DataLabelElement)node, dataLabel, provider);
                    dataLabels.Add(dataLabel);
                    break;
                case "numFmt":
                    string numberingFormat;
                    ReadFormatCode((NumberFormatElement)node, out numberingFormat);
                    dataLabels.NumberingFormat = numberingFormat;
                    break;
                case "spPr":
                    dataLabels.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, dataLabels.ChartShapeProperties, provider);
                    break;
                case "txPr":
                    dataLabels.TextProperties = new Valrozo.Documents.Drawing.TextBody();
                    ReadTextBodyAlt((TextBodyElement2)node, dataLabels.TextProperties, provider);
                    break;
                case "showVal":
                    bool? showValue;
                    ReadBoolValue((BooleanValueNodeM)node, out showValue);
                    dataLabels.ShowValue = showValue;
                    break;
                case "showSerName":
                    bool? showSerName;
                    ReadBoolValue((BooleanValueNodeL)node, out showSerName);
                    dataLabels.ShowSeriesName = showSerName;
                    break;
                case "showPercent":
                    bool? showPercent;
                    ReadBoolValue((BooleanValueNodeK)node, out showPercent);
                    dataLabels.ShowPercent = showPercent;
                    break;
                case "separator":
                    string separator;
                    ReadTextHolder((SeparatorElement)node, out separator);
                    dataLabels.Separator = separator;
                    break;
            }
        }
    }
    /// <summary>
    /// Writes only the set properties of one data point, in a fixed sequence starting with idx.
    /// Explosion is an int? in the model but goes out through WriteUnsignedIntValue and comes back
    /// through ReadIntegerValue, so those two helpers form the pair for this property.
    /// </summary>
    static public void WriteDataPoint(DataPoint dataPoint, DataPointElement element, WriteContext context)
    {
        if (dataPoint.Index != null)
        {
            SeriesIndexElement idx = new SeriesIndexElement();
            element.SetChild(idx);
            WriteIndex(dataPoint.Index, idx);
        }
        if (dataPoint.InvertIfNegative != null)
        {
            // InvertIfNegative uses the optional-bool helper pair rather than WriteBoolValue,
            // matching ReadOptionalBool in ReadDataPoint.
            InvertIfNegativeElement invertIfNegative = new InvertIfNegativeElement();
            element.SetChild(invertIfNegative);
            WriteOptionalBool(dataPoint.InvertIfNegative, invertIfNegative);
        }
        if (dataPoint.Marker != null)
        {
            MarkerElement2 marker = new MarkerElement2();
            element.SetChild(marker);
            WriteMarker(dataPoint.Marker, marker, context);
        }
        if (dataPoint.Bubble3D != null)
        {
            Bubble3DElement bubble3D = new Bubble3DElement();
            element.SetChild(bubble3D);
            WriteBubble3D(dataPoint.Bubble3D, bubble3D);
        }
        if (dataPoint.Explosion != null)
        {
            ExplosionElement explosion = new ExplosionElement();
            element.SetChild(explosion);
            WriteUnsignedIntValue(dataPoint.Explosion, explosion);
        }
        if (dataPoint.ChartShapeProperties != null)
        {
            ShapePropertiesElement spPr = new ShapePropertiesElement();
            element.SetChild(spPr);
            WriteShapeProperties(dataPoint.ChartShapeProperties, spPr, context);
        }
        // Picture options need no context, unlike marker and shape properties, whose writers
        // receive the WriteContext.
        if (dataPoint.PictureOptions != null)
        {
            PictureOptionsElement pictureOptions = new PictureOptionsElement();
            element.SetChild(pictureOptions);
            WritePictureOptions(dataPoint.PictureOptions, pictureOptions);
        }
    }
    /// <summary>
    /// Uses the same dispatch pattern as ReadDataLabel. Marker and PictureOptions get new objects
    /// before being filled, so a repeated child discards the earlier one, and scalar fields take
    /// the last occurrence.
    /// </summary>
    static public void ReadDataPoint(DataPointElement element, DataPoint dataPoint, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildNodes())
        {
            switch (node.Name())
            {
                case "bubble3D":
                    bool? bubble3D;
                    ReadBubble3D((Bubble3DElement)node, out bubble3D);
                    dataPoint.Bubble3D = bubble3D;
                    break;
                case "spPr":
                    dataPoint.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, dataPoint.ChartShapeProperties, provider);
                    break;
                case "explosion":
                    int? explosion;
                    // The explosion value is read as a nullable int; absent or unreadable input
                    // leaves Explosion null.
                    ReadIntegerValue((ExplosionElement)node, out explosion);
                    dataPoint.Explosion = explosion;
                    break;
                case "idx":
                    int? idx;
                    ReadIndex((SeriesIndexElement)node, out idx);
                    dataPoint.Index = idx;
                    break;
                case "invertIfNegative":
                    bool? invertIfNegative;
                    ReadOptionalBool((InvertIfNegativeElement)node, out invertIfNegative);
                    dataPoint.InvertIfNegative = invertIfNegative;
                    break;
                case "marker":
                    dataPoint.Marker = new Marker();
                    ReadMarker((MarkerElement2)node, dataPoint.Marker, provider);
                    break;
                case "pictureOptions":
                    dataPoint.PictureOptions = new PictureOptions();
                    ReadPictureOptions((PictureOptionsElement)node, dataPoint.PictureOptions);
                    break;
            }
        }
    }
    /// <summary>
    /// Each border and key flag has its own element type. The mapping must match the cases in
    /// ReadDataTable: horizontal to BooleanValueNodeD, vertical to BooleanValueNodeN, outline to
    /// BooleanValueNodeJ and keys to BooleanValueNodeE. Swapping two of them would make the flags
    /// trade places on read.
    /// </summary>
    static public void WriteDataTable(DataTable dataTable, DataTableElement element, WriteContext context)
    {
        if (dataTable.ShowHorizontalBorder != null)
        {
            BooleanValueNodeD showHorzBorder = new BooleanValueNodeD();
            element.SetChild(showHorzBorder);
            WriteBoolValue(dataTable.ShowHorizontalBorder, showHorzBorder);
        }
        if (dataTable.ShowVerticalBorder != null)
        {
            BooleanValueNodeN showVertBorder = new BooleanValueNodeN();
            element.SetChild(showVertBorder);
            WriteBoolValue(dataTable.ShowVerticalBorder, showVertBorder);
        }
        if (dataTable.ShowOutlineBorder != null)
        {
            BooleanValueNodeJ showOutline = new BooleanValueNodeJ();
            element.SetChild(showOutline);
            WriteBoolValue(dataTable.ShowOutlineBorder, showOutline);
        }
        if (dataTable.ShowKeys != null)
        {
            BooleanValueNodeE showKeys = new BooleanValueNodeE();
            element.SetChild(showKeys);
            WriteBoolValue(dataTable.ShowKeys, showKeys);
        }
        // Shape and text properties come after the four flags and are written only when the table
        // holds them.
        if (dataTable.ChartShapeProperties != null)
        {
            ShapePropertiesElement spPr = new ShapePropertiesElement();
            element.SetChild(spPr);
            WriteShapeProperties(dataTable.ChartShapeProperties, spPr, context);
        }
        if (dataTable.TextProperties != null)
        {
            TextBodyElement2 txPr = new TextBodyElement2();
            element.SetChild(txPr);
            WriteTextBodyAlt(dataTable.TextProperties, txPr, context);
        }
    }
    static public void ReadDataTable(DataTableElement element, DataTable dataTable, PictureProvider provider)
    {
        // Child order in the element does not matter on read; each name sets one property, and
        // names not listed are ignored.
        foreach (XmlNode node in element.GetChildNodes())
        {
            switch (node.Name())
            {
                case "spPr":
                    dataTable.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, dataTable.ChartShapeProperties, provider);
                    break;
                case "showHorzBorder":
                    bool? showHorzBorder;
                    ReadBoolValue((BooleanValueNodeD)node, out showHorzBorder);
                    dataTable.ShowHorizontalBorder = showHorzBorder;
                    break;
                case "showKeys":
                    bool? showKeys;
                    ReadBoolValue((BooleanValueNodeE)node, out showKeys);
                    dataTable.ShowKeys = showKeys;
                    break;
                case "showOutline":
                    bool? showOutline;
                    ReadBoolValue((BooleanValueNodeJ)node, out showOutline);
                    dataTable.ShowOutlineBorder = showOutline;
                    break;
                case "showVertBorder":
                    bool? showVertBorder;
                    ReadBoolValue((BooleanValueNodeN)node, out showVertBorder);
                    dataTable.ShowVerticalBorder = showVertBorder;
                    break;
                case "txPr":
                    dataTable.TextProperties = new Valrozo.Documents.Drawing.TextBody();
                    ReadTextBodyAlt((TextBodyElement2)node, dataTable.TextProperties, provider);
                    break;
            }
        }
    }

    /// <summary>
    /// Null becomes SetVal(null) rather than false, so an unset flag clears any value the element
    /// held, while true or false becomes a BoolValue.
    /// </summary>
    static public void WriteBoolElement(bool? value, BoolValueElement element)
    {
        element.SetVal(value == null ? null : BoolValue.Create(value.Value));
    }

    static public void ReadBoolElement(BoolValueElement element, out bool? value)
    {
        // Mirrors WriteBoolElement: a missing val, or one that fails IsValid, reads as null rather
        // than false, keeping "absent" and "false" distinct.
        if (element.GetVal() != null && element.GetVal().IsValid())
            value = element.GetVal().GetValue();
        else
            value = null;
    }
    /// <summary>
    /// Writes a date axis in one fixed sequence from axId through noMultiLvlLbl, skipping unset
    /// properties. Several properties use helpers whose names differ from the property.
    /// MajorGridlines goes through WriteHighLowLines and MinorGridlines through WriteDropLines, and
    /// ReadDateAxis pairs them with ReadHighLowLines and ReadDropLines; changing one side requires
    /// changing the other.
    /// </summary>
    static public void WriteDateAxis(DateAxis dateAxis, DateAxisElement element, WriteContext context)
    {
        if (dateAxis.AxisId != null)
        {
            AxisIdElement axId = new AxisIdElement();
            element.SetChild(axId);
            WriteAxisId(dateAxis.AxisId, axId);
        }
        // Scaling is written without the context, since its writer needs only the model values.
        if (dateAxis.Scaling != null)
        {
            ScalingElement scaling = new ScalingElement();
            element.SetChild(scaling);
            WriteScaling(dateAxis.Scaling, scaling);
        }
        if (dateAxis.Delete != null)
        {
            DeleteElement delete = new DeleteElement();
            element.SetChild(delete);
            WriteDeleteFlag(dateAxis.Delete, delete);
        }
        if (dateAxis.AxisPosition != null)
        {
            AxisPositionElement axPos = new AxisPositionElement();
            element.SetChild(axPos);
            WriteAxisPosition(dateAxis.AxisPosition, axPos);
        }
        if (dateAxis.MajorGridlines != null)
        {
            MajorGridlinesElement majorGridlines = new MajorGridlinesElement();
            element.SetChild(majorGridlines);
            WriteHighLowLines(dateAxis.MajorGridlines, majorGridlines, context);
        }
        if (dateAxis.MinorGridlines != null)
        {
            MinorGridlinesElement minorGridlines = new MinorGridlinesElement();
            element.SetChild(minorGridlines);
            WriteDropLines(dateAxis.MinorGridlines, minorGridlines, context);
        }
        if (dateAxis.Title != null)
        {
            TitleElement title = new TitleElement();
            element.SetChild(title);
            WriteTitle(dateAxis.Title, title, context);
        }
        if (dateAxis.NumberingFormat != null)
        {
            NumberFormatElement numFmt = new NumberFormatElement();
            element.SetChild(numFmt);
            WriteFormatCode(dateAxis.NumberingFormat, numFmt);
        }
        // Major and minor tick marks use different helpers, WriteTickMarkAttribute and
        // WriteTickMarkNode, each paired with the matching reader in ReadDateAxis.
        if (dateAxis.MajorTickMark != null)
        {
            MajorTickMarkElement majorTickMark = new MajorTickMarkElement();
            element.SetChild(majorTickMark);
            WriteTickMarkAttribute(dateAxis.MajorTickMark, majorTickMark);
        }
        if (dateAxis.MinorTickMark != null)
        {
            MinorTickMarkElement minorTickMark = new MinorTickMarkElement();
            element.SetChild(minorTickMark);
            WriteTickMarkNode(dateAxis.MinorTickMark, minorTickMark);
        }
        if (dateAxis.TickLabelPosition != null)
        {
            TickLabelPositionElement tickLblPos = new TickLabelPositionElement();
            element.SetChild(tickLblPos);
            WriteTickLabelPosition(dateAxis.TickLabelPosition, tickLblPos);
        }
        if (dateAxis.ChartShapeProperties != null)
        {
            ShapePropertiesElement spPr = new ShapePropertiesElement();
            element.SetChild(spPr);
            WriteShapeProperties(dateAxis.ChartShapeProperties, spPr, context);
        }
        if (dateAxis.TextProperties != null)
        {
            TextBodyElement2 txPr = new TextBodyElement2();
            element.SetChild(txPr);
            WriteTextBodyAlt(dateAxis.TextProperties, txPr, context);
        }
        // CrossingAxis is written as a plain int; nothing here checks that it matches the AxisId
        // of another axis.
        if (dateAxis.CrossingAxis != null)
        {
            CrossingAxisElement crossAx = new CrossingAxisElement();
            element.SetChild(crossAx);
            WriteIntElement(dateAxis.CrossingAxis, crossAx);
        }
        // CrossesAt and Crosses are tested separately, so both children are written when both are
        // set.
        if (dateAxis.CrossesAt != null)
        {
            CrossesAtElement crossesAt = new CrossesAtElement();
            element.SetChild(crossesAt);
            WriteDoubleElement(dateAxis.CrossesAt, crossesAt);
        }
        if (dateAxis.Crosses != null)
        {
            CrossesElement crosses = new CrossesElement();
            element.SetChild(crosses);
            WriteCrosses(dateAxis.Crosses, crosses);
        }
        // AutoLabeled is written through WriteOptionalBool and read back with ReadOptionalBool
        // under the name auto.
        if (dateAxis.AutoLabeled != null)
        {
            AutoLabeledElement auto = new AutoLabeledElement();
            element.SetChild(auto);
            WriteOptionalBool(dateAxis.AutoLabeled, auto);
        }
        // LabelOffset is held as int? but is written through WriteUnsignedShort and read back with
        // ReadUnsignedShort.
        if (dateAxis.LabelOffset != null)
        {
            LabelOffsetElement lblOffset = new LabelOffsetElement();
            element.SetChild(lblOffset);
            WriteUnsignedShort(dateAxis.LabelOffset, lblOffset);
        }
        // The base, major and minor time units each use their own helper and element type
        // (WriteTimeUnit, WriteTimeUnitAttribute, WriteTimeUnitNode), all mapping the same
        // TimeUnitType.
        if (dateAxis.BaseTimeUnit != null)
        {
            BaseTimeUnitElement baseTimeUnit = new BaseTimeUnitElement();
            element.SetChild(baseTimeUnit);
            WriteTimeUnit(dateAxis.BaseTimeUnit, baseTimeUnit);
        }
        // MajorUnit and MinorUnit use different element types and helpers: DoubleNode2 with
        // WriteDoubleNode, and DoubleProperty with WriteDoubleProperty. Each must stay paired with
        // its reader.
        if (dateAxis.MajorUnit != null)
        {
            DoubleNode2 majorUnit = new DoubleNode2();
            element.SetChild(majorUnit);
            WriteDoubleNode(dateAxis.MajorUnit, majorUnit);
        }
        if (dateAxis.MajorTimeUnit != null)
        {
            MajorTimeUnitElement majorTimeUnit = new MajorTimeUnitElement();
            element.SetChild(majorTimeUnit);
            WriteTimeUnitAttribute(dateAxis.MajorTimeUnit, majorTimeUnit);
        }
        if (dateAxis.MinorUnit != null)
        {
            DoubleProperty minorUnit = new DoubleProperty();
            element.SetChild(minorUnit);
            WriteDoubleProperty(dateAxis.MinorUnit, minorUnit);
        }
        if (dateAxis.MinorTimeUnit != null)
        {
            MinorTimeUnitElement minorTimeUnit = new MinorTimeUnitElement();
            element.SetChild(minorTimeUnit);
            WriteTimeUnitNode(dateAxis.MinorTimeUnit, minorTimeUnit);
        }
        // NoMultiLevelLabels goes through WriteBoolNode; ReadBoolNode is its counterpart on the
        // read side.
        if (dateAxis.NoMultiLevelLabels != null)
        {
            NoMultiLevelLabelsElement noMultiLvlLbl = new NoMultiLevelLabelsElement();
            element.SetChild(noMultiLvlLbl);
            WriteBoolNode(dateAxis.NoMultiLevelLabels, noMultiLvlLbl);
        }
    }
    /// <summary>
    /// Reads a date axis in document order, whatever sequence WriteDateAxis uses, so the order of
    /// cases has no effect on the result. Child objects such as scaling, title, gridlines, shape
    /// and text properties are created new for each node, so a repeated child replaces the earlier
    /// one, and scalar fields take the last occurrence.
    /// </summary>
    static public void ReadDateAxis(DateAxisElement element, DateAxis dateAxis, PictureProvider provider)
    {
        foreach (XmlNode node in element.GetChildNodes())
        {
            switch (node.Name())
            {
                case "minorUnit":
                    double? minorUnit;
                    ReadDoubleProperty((DoubleProperty)node, out minorUnit);
                    dateAxis.MinorUnit = minorUnit;
                    break;
                case "crosses":
                    CrossesType? crosses;
                    ReadCrosses((CrossesElement)node, out crosses);
                    dateAxis.Crosses = crosses;
                    break;
                case "majorUnit":
                    double? majorUnit;
                    ReadDoubleNode((DoubleNode2)node, out majorUnit);
                    dateAxis.MajorUnit = majorUnit;
                    break;
                case "majorTimeUnit":
                    TimeUnitType? majorTimeUnit;
                    ReadTimeUnitAttribute((MajorTimeUnitElement)node, out majorTimeUnit);
                    dateAxis.MajorTimeUnit = majorTimeUnit;
                    break;
                case "minorTimeUnit":
                    TimeUnitType? minorTimeUnit;
                    ReadTimeUnitNode((MinorTimeUnitElement)node, out minorTimeUnit);
                    dateAxis.MinorTimeUnit = minorTimeUnit;
                    break;
                case "noMultiLvlLbl":
                    bool? noMultiLvlLbl;
                    ReadBoolNode((NoMultiLevelLabelsElement)node, out noMultiLvlLbl);
                    dateAxis.NoMultiLevelLabels = noMultiLvlLbl;
                    break;
                case "crossesAt":
                    double? crossesAt;
                    ReadDoubleElement((CrossesAtElement)node, out crossesAt);
                    dateAxis.CrossesAt = crossesAt;
                    break;
                case "auto":
                    bool? auto;
                    ReadOptionalBool((AutoLabeledElement)node, out auto);
                    dateAxis.AutoLabeled = auto;
                    break;
                // The label offset arrives as a nullable int even though it travels as an unsigned
                // short in the element.
                case "lblOffset":
                    int? lblOffset;
                    ReadUnsignedShort((LabelOffsetElement)node, out lblOffset);
                    dateAxis.LabelOffset = lblOffset;
                    break;
                case "baseTimeUnit":
                    TimeUnitType? baseTimeUnit;
                    ReadTimeUnit((BaseTimeUnitElement)node, out baseTimeUnit);
                    dateAxis.BaseTimeUnit = baseTimeUnit;
                    break;
                case "axId":
                    // AxisId and CrossingAxis are both plain ints read independently; any
                    // cross-reference between axes is left to the caller.
                    int? axisId;
                    ReadAxisId((AxisIdElement)node, out axisId);
                    dateAxis.AxisId = axisId;
                    break;
                case "axPos":
                    AxisPositionType? axisPosition;
                    ReadAxisPosition((AxisPositionElement)node, out axisPosition);
                    dateAxis.AxisPosition = axisPosition;
                    break;
                case "spPr":
                    dateAxis.ChartShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)node, dateAxis.ChartShapeProperties, provider);
                    break;
                case "crossAx":
                    int? crossAx;
                    ReadIntElement((CrossingAxisElement)node, out crossAx);
                    dateAxis.CrossingAxis = crossAx;
                    break;
                case "delete":
                    bool? delete;
                    ReadDeleteFlag((DeleteElement)node, out delete);
                    dateAxis.Delete = delete;
                    break;
                // Both gridline kinds are read into ChartLines, even though their element types
                // and helpers differ.
                case "majorGridlines":
                    dateAxis.MajorGridlines = new ChartLines();
                    ReadHighLowLines((MajorGridlinesElement)node, dateAxis.MajorGridlines, provider);
                    break;
                case "majorTickMark":
                    TickMarkType? majorTickMark;
                    ReadTickMarkAttribute((MajorTickMarkElement)node, out majorTickMark);
                    dateAxis.MajorTickMark = majorTickMark;
                    break;
                case "minorGridlines":
                    dateAxis.MinorGridlines = new ChartLines();
                    ReadDropLines((MinorGridlinesElement)node, dateAxis.MinorGridlines, provider);
                    break;
                case "minorTickMark":
                    TickMarkType? minorTickMark;
                    ReadTickMarkNode((MinorTickMarkElement)node, out minorTickMark);
                    dateAxis.MinorTickMark = minorTickMark;
                    break;
                case "numFmt":
                    string numberingFormat;
                    ReadFormatCode((NumberFormatElement)node, out numberingFormat);
                    dateAxis.NumberingFormat = numberingFormat;
                    break;
                case "scaling":
                    // Scaling is read without the provider, since its reader takes only the
                    // element and the target.
                    dateAxis.Scaling = new Scaling();
                    ReadScaling((ScalingElement)node, dateAxis.Scaling);
                    break;
                case "txPr":
                    dateAxis.TextProperties = new Valrozo.Documents.Drawing.TextBody();
                    ReadTextBodyAlt((TextBodyElement2)node, dateAxis.TextProperties, provider);
                    break;
                case "tickLblPos":
                    TickLabelPositionType? tickLabelPosition;
                    ReadTickLabelPosition((TickLabelPositionElement)node, out tickLabelPosition);
                    dateAxis.TickLabelPosition = tickLabelPosition;
                    break;
                // The title gets a new Title and the provider, which ReadTitle receives for any
                // nested content it reads.
                case "title":
                    dateAxis.Title = new Title();
                    ReadTitle((TitleElement)node, dateAxis.Title, provider);
                    break;
            }
        }
    }
    /// <summary>
    /// Applies the WriteBoolElement mapping to DeleteElement: null clears the value, and true or
    /// false becomes a BoolValue. Data labels, label groups and date axes in this file all use it
    /// for their delete flag.
    /// </summary>
    static public void WriteDeleteFlag(bool? value, DeleteElement element)
    {
        element.SetVal(value == null ? null : BoolValue.Create(value.Value));
    }
    /// <summary>
    /// Example: a val of true reads as true; no val, or a val that fails IsValid, reads as null,
    /// which callers store as an unset Delete.
    /// </summary>
    static public void ReadDeleteFlag(DeleteElement element, out bool? value)
    {
        if (element.GetVal() != null && element.GetVal().IsValid())
            value = element.GetVal().GetValue();
        else
            value = null;
    }
}

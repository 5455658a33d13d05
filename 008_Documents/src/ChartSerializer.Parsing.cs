/*
 * Converts chart model objects to and from their XML element nodes. Composite writers create each
 * child element, append it to the target, and then hand it to a smaller writer, so the tree is
 * built top-down in a fixed child order. Composite readers loop over the element's children,
 * switch on the element name, allocate the matching model object and call the paired reader, so
 * they accept children in any order. The value-based scalar readers yield null when the element
 * has no value. The scalar writers either skip a null input or clear the element's value,
 * depending on the method. Model enums and XML enums are exchanged by numeric casts.
 */
using Valrozo.Documents.Drawing.Charts;
using D = Valrozo.Documents.Drawing;

internal partial class ChartSerializer
{
    /// <summary>
    /// A null source leaves the element's existing value untouched. An int is narrowed to ushort
    /// before it is wrapped, so for example 100 is stored as a 16-bit value.
    /// </summary>
    public static void WriteUShortValue(int? source, DepthPercentElement target)
    {
        if (source.HasValue)
        {
            target.SetVal(UShortConverter.Create((ushort)source.Value));
        }
    }

    public static void ReadUShortValue(DepthPercentElement source, out int? target)
    {
        // Defaults to null, so a missing val object and a val object without a value both read as
        // not set.
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            // Widens the stored ushort back to int for the model, so a stored 150 reads back as
            // 150.
            target = (int)source.Val().Value();
        }
    }

    public static void WriteDisplayBlanksAs(DisplayBlanksAsType? source, DisplayBlanksAsElement target)
    {
        if (source.HasValue)
        {
            // The cast between DisplayBlanksAsType and EmptyCellMode goes through the underlying
            // integer, so the two enums must have matching members with matching numeric values.
            target.SetVal(EnumConverter<EmptyCellMode>.Create((EmptyCellMode)source.Value));
        }
    }

    public static void ReadDisplayBlanksAs(DisplayBlanksAsElement source, out DisplayBlanksAsType? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (DisplayBlanksAsType)source.Val().Value();
        }
    }

    public static void WriteBooleanFlag(bool? source, DisplayEquationNode target)
    {
        // Unlike the ushort writers above, a null source calls SetVal(null), which replaces any
        // value already on the element instead of leaving it.
        target.SetVal(source.HasValue ? BoolValue.Create(source.GetValueOrDefault()) : null);
    }

    public static void ReadBooleanFlag(DisplayEquationNode source, out bool? target)
    {
        // Both checks are needed because the val object can be absent, or present but empty.
        // Either case falls through to the null assignment below.
        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
            return;
        }

        target = null;
    }

    public static void WriteBooleanValue(bool? source, DisplayRSquaredNode target)
    {
        // Follows the same pattern as the equation flag writer: a set value is wrapped, and null
        // is passed through to the element.
        target.SetVal(source.HasValue ? BoolValue.Create(source.GetValueOrDefault()) : null);
    }

    public static void ReadBooleanValue(DisplayRSquaredNode source, out bool? target)
    {
        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
            return;
        }

        target = null;
    }

    /// <summary>
    /// Each optional part becomes a child only when it is set. Children are always emitted in the
    /// order built-in unit, custom unit, label. Each child is appended to the target before its own
    /// writer fills it.
    /// </summary>
    public static void WriteDisplayUnits(DisplayUnits source, DisplayUnitsNode target, WriteContext context)
    {
        if (source.BuiltInUnit.HasValue)
        {
            var builtInUnit = new BuiltInUnitElement();
            target.Append(new XmlNode[] { builtInUnit });
            WriteUnitType(source.BuiltInUnit, builtInUnit);
        }

        if (source.CustomDisplayUnit.HasValue)
        {
            var customDisplayUnit = new CustomUnitElement();
            target.Append(new XmlNode[] { customDisplayUnit });
            WriteNullableDouble(source.CustomDisplayUnit, customDisplayUnit);
        }

        if (source.DisplayUnitsLabel != null)
        {
            var unitsLabel = new DisplayUnitsLabelParent();
            target.Append(new XmlNode[] { unitsLabel });
            WriteDisplayUnitsLabel(source.DisplayUnitsLabel, unitsLabel, context);
        }
    }

    /// <summary>
    /// Children are matched by element name in any order, and unrecognised names are skipped. If an
    /// element repeats, the later occurrence overwrites the earlier one, so the last one wins.
    /// </summary>
    public static void ReadDisplayUnits(DisplayUnitsNode source, DisplayUnits target, PictureProvider context)
    {
        foreach (XmlNode element in source.Children())
        {
            switch (element.Name())
            {
                case "builtInUnit":
                    ReadUnitType((BuiltInUnitElement)element, out BuiltInUnitType? builtInUnit);
                    target.BuiltInUnit = builtInUnit;
                    break;

                case "dispUnitsLbl":
                    // A fresh label object is created before reading, so the reader fills a new
                    // instance instead of merging into a label that was already there.
                    target.DisplayUnitsLabel = new DisplayUnitsLabel();
                    ReadDisplayUnitsLabel((DisplayUnitsLabelParent)element, target.DisplayUnitsLabel, context);
                    break;

                case "custUnit":
                    ReadNullableDouble((CustomUnitElement)element, out double? customDisplayUnit);
                    target.CustomDisplayUnit = customDisplayUnit;
                    break;
            }
        }
    }

    /// <summary>
    /// Writes layout, text, shape properties and text properties in that fixed order. Any part that
    /// is null gets no child element.
    /// </summary>
    public static void WriteDisplayUnitsLabel(DisplayUnitsLabel source, DisplayUnitsLabelParent target, WriteContext context)
    {
        if (source.Layout != null)
        {
            var layout = new LayoutElement();
            target.Append(new XmlNode[] { layout });
            WriteLayout(source.Layout, layout);
        }

        if (source.ChartText != null)
        {
            var chartText = new ChartTextElement();
            target.Append(new XmlNode[] { chartText });
            WriteChartText(source.ChartText, chartText, context);
        }

        if (source.ChartShapeProperties != null)
        {
            var shapeProperties = new ShapePropertiesElement();
            target.Append(new XmlNode[] { shapeProperties });
            WriteShapeProperties(source.ChartShapeProperties, shapeProperties, context);
        }

        if (source.TextProperties != null)
        {
            var textProperties = new TextBodyElement2();
            target.Append(new XmlNode[] { textProperties });
            WriteTextBodyAlt(source.TextProperties, textProperties, context);
        }
    }

    /// <summary>
    /// Mirrors the label writer but accepts the four children in any order. A repeated child
    /// replaces the earlier model object with a new one.
    /// </summary>
    public static void ReadDisplayUnitsLabel(DisplayUnitsLabelParent source, DisplayUnitsLabel target, PictureProvider context)
    {
        foreach (XmlNode element in source.Children())
        {
            switch (element.Name())
            {
                case "layout":
                    target.Layout = new Layout();
                    ReadLayout((LayoutElement)element, target.Layout);
                    // Using continue here has the same effect as break, because the switch is the
                    // last statement in the loop body.
                    continue;
                case "tx":
                    target.ChartText = new ChartText();
                    ReadChartText((ChartTextElement)element, target.ChartText, context);
                    continue;
                case "spPr":
                    target.ChartShapeProperties = new D.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)element, target.ChartShapeProperties, context);
                    continue;
                case "txPr":
                    target.TextProperties = new D.TextBody();
                    ReadTextBodyAlt((TextBodyElement2)element, target.TextProperties, context);
                    continue;
            }
        }
    }

    /// <summary>
    /// Emits vary colors, series, data labels, first slice angle and hole size in that order. Each
    /// unset or null part produces no element.
    /// </summary>
    public static void WriteDoughnutChart(DoughnutChart source, DoughnutChartElement target, WriteContext context)
    {
        if (source.VaryColors.HasValue)
        {
            var varyColors = new VaryColorsElement();
            target.Append(new XmlNode[] { varyColors });
            WriteFlag(source.VaryColors, varyColors);
        }

        // An empty series list is handled like a null one, and no ser elements are written.
        if (source.Serieses != null && source.Serieses.Count > 0)
        {
            bool hasNonNullIndex = false, hasNonNullOrder = false;

            for (var index = 0; index < source.Serieses.Count; index++)
            {
                if (source.Serieses[index].Index == null || source.Serieses[index].Index == null)
                {
                    hasNonNullIndex = true;
                }

                if (source.Serieses[index].Order == null || source.Serieses[index].Order == null)
                {
                    hasNonNullOrder = true;
                }
            }

            // Each series is written by its own writer first. Afterwards, depending on the two
            // flags computed above, it is given idx and order children holding its zero-based
            // position. For example, the third series gets 2 for both.
            for (var index = 0; index < source.Serieses.Count; index++)
            {
                var serie = new PieSeriesElement();
                target.Append(new XmlNode[] { serie });
                WritePieChartSeries(source.Serieses[index], serie, context);

                if (hasNonNullIndex)
                {
                    var serieIndex = new SeriesIndexElement();
                    // The loop counter is the value used here, not the series' own Index, so the
                    // numbering always runs 0, 1, 2 in list order.
                    serieIndex.SetVal(new UIntValue((uint)index));
                    serie.SetChild(serieIndex);
                }

                if (hasNonNullOrder)
                {
                    var serieOrder = new SeriesOrderElement();
                    serieOrder.SetVal(new UIntValue((uint)index));
                    serie.SetChild(serieOrder);
                }
            }
        }

        if (source.DataLabels != null)
        {
            var dataLabels = new DataLabelsElement2();
            target.Append(new XmlNode[] { dataLabels });
            WriteDataLabels(source.DataLabels, dataLabels, context);
        }

        if (source.FirstSliceAngle.HasValue)
        {
            var firstSliceAngle = new FirstSliceAngleElement();
            target.Append(new XmlNode[] { firstSliceAngle });
            WriteFirstSliceAngle(source.FirstSliceAngle, firstSliceAngle);
        }

        if (source.HoleSize.HasValue)
        {
            // Hole size goes through a generic byte node, so the value it can carry is limited to
            // a byte.
            var holeSize = new ByteNode();
            target.Append(new XmlNode[] { holeSize });
            WriteOptionalByte(source.HoleSize, holeSize);
        }
    }

    /// <summary>
    /// Series are appended to target.Serieses in document order, so that list must already exist
    /// before this is called. The other children overwrite earlier values of the same kind.
    /// </summary>
    public static void ReadDoughnutChart(DoughnutChartElement source, DoughnutChart target, PictureProvider context)
    {
        foreach (XmlNode element in source.Children())
        {
            switch (element.Name())
            {
                case "dLbls":
                    target.DataLabels = new DataLabels();
                    ReadDataLabels((DataLabelsElement2)element, target.DataLabels, context);
                    break;
                case "ser":
                    var pieChartSeries = new PieChartSeries();
                    ReadPieChartSeries((PieSeriesElement)element, pieChartSeries, context);
                    // The series is fully read before it is added, so the list only ever receives
                    // populated entries.
                    target.Serieses.Add(pieChartSeries);
                    break;
                case "firstSliceAng":
                    ReadFirstSliceAngle((FirstSliceAngleElement)element, out int? firstSliceAngle);
                    target.FirstSliceAngle = firstSliceAngle;
                    break;
                case "holeSize":
                    ReadOptionalByte((ByteNode)element, out byte? holeSize);
                    target.HoleSize = holeSize;
                    break;
                case "varyColors":
                    ReadFlag((VaryColorsElement)element, out bool? varyColors);
                    target.VaryColors = varyColors;
                    break;
            }
        }
    }

    public static void WriteUpDownBars(UpDownBar source, DownBarNode target, WriteContext context)
    {
        // The cast to the shared base node type lets one base writer serve both up and down bar
        // elements.
        WriteUpDownBarBase(source, (UpDownBarBaseNode)target, context);
    }

    public static void ReadUpDownBars(DownBarNode source, UpDownBar target, PictureProvider context)
    {
        ReadUpDownBarBase((UpDownBarBaseNode)source, target, context);
    }

    public static void WriteChartLines(ChartLines source, DropLinesNode target, WriteContext context)
    {
        // The cast to ChartLinesBase selects the base-typed overload. Without the cast, this call
        // would resolve to this same method and recurse without end.
        WriteChartLines(source, (ChartLinesBase)target, context);
    }

    public static void ReadChartLines(DropLinesNode source, ChartLines target, PictureProvider context)
    {
        // The cast to ChartLinesBase selects the base-typed reader. Without it, the call would
        // resolve back to this method.
        ReadChartLines((ChartLinesBase)source, target, context);
    }

    /// <summary>
    /// Works through the IStringSink interface, so one pair of methods serves any string-valued
    /// element. A null string leaves the element unchanged.
    /// </summary>
    public static void WriteStringValue(string source, IStringSink target)
    {
        if (source != null)
        {
            target.SetVal(StringValue.Create(source));
        }
    }

    public static void ReadStringValue(IStringSink source, out string target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
        }
    }

    /// <summary>
    /// Children are written in the order direction, bar type, value type, value, no end cap, plus,
    /// minus, shape properties. Each one is emitted only when its model value is set.
    /// </summary>
    public static void WriteErrorBars(ErrorBars source, ErrorBarsElement target, WriteContext context)
    {
        if (source.ErrorDirection.HasValue)
        {
            var errorDirection = new ErrorDirectionElement();
            target.Append(new XmlNode[] { errorDirection });
            WriteErrorDirection(source.ErrorDirection, errorDirection);
        }

        if (source.ErrorBarType.HasValue)
        {
            var errorBarType = new ErrorBarTypeElement();
            target.Append(new XmlNode[] { errorBarType });
            WriteErrorBarType(source.ErrorBarType, errorBarType);
        }

        if (source.ErrorBarValueType.HasValue)
        {
            var errorBarValueType = new ErrorTypeElement();
            target.Append(new XmlNode[] { errorBarValueType });
            WriteErrorType(source.ErrorBarValueType, errorBarValueType);
        }

        if (source.ErrorBarValue.HasValue)
        {
            var errorBarValue = new ErrorValueElement();
            target.Append(new XmlNode[] { errorBarValue });
            WriteDoubleValue(source.ErrorBarValue, errorBarValue);
        }

        if (source.NoEndCap.HasValue)
        {
            var noEndCap = new BoolAttribute();
            target.Append(new XmlNode[] { noEndCap });
            WriteBoolAttribute(source.NoEndCap, noEndCap);
        }

        if (source.Plus != null)
        {
            var plus = new NumberDataSourceElement();
            target.Append(new XmlNode[] { plus });
            WriteNumberDataSourceElement(source.Plus, plus);
        }

        if (source.Minus != null)
        {
            var minus = new MinusElement();
            target.Append(new XmlNode[] { minus });
            WriteNumberDataSourceElement(source.Minus, minus);
        }

        if (source.ChartShapeProperties != null)
        {
            var shapeProperties = new ShapePropertiesElement();
            target.Append(new XmlNode[] { shapeProperties });
            WriteShapeProperties(source.ChartShapeProperties, shapeProperties, context);
        }
    }

    /// <summary>
    /// Accepts the same children in any order. Names it does not recognise are ignored, and a
    /// repeated child overwrites the earlier value.
    /// </summary>
    public static void ReadErrorBars(ErrorBarsElement source, ErrorBars target, PictureProvider context)
    {
        foreach (XmlNode element in source.Children())
        {
            switch (element.Name())
            {
                case "spPr":
                    target.ChartShapeProperties = new D.ShapeProperties();
                    ReadShapeProperties((ShapePropertiesElement)element, target.ChartShapeProperties, context);
                    break;

                case "errBarType":
                    ReadErrorBarType((ErrorBarTypeElement)element, out ErrorBarType? errorBarType);
                    target.ErrorBarType = errorBarType;
                    break;

                case "val":
                    ReadDoubleValue((ErrorValueElement)element, out double? errorBarValue);
                    target.ErrorBarValue = errorBarValue;
                    break;

                case "errValType":
                    ReadErrorType((ErrorTypeElement)element, out ErrorType? errorBarValueType);
                    target.ErrorBarValueType = errorBarValueType;
                    break;

                case "errDir":
                    ReadErrorDirection((ErrorDirectionElement)element, out ErrorBarDirectionType? errorDirection);
                    target.ErrorDirection = errorDirection;
                    break;

                case "minus":
                    // Plus and minus each get their own NumberDataSource instance. Both are filled
                    // by the shared data source reader.
                    target.Minus = new NumberDataSource();
                    ReadNumberDataSourceElement((MinusElement)element, target.Minus);
                    break;

                case "noEndCap":
                    ReadBoolAttribute((BoolAttribute)element, out bool? noEndCap);
                    target.NoEndCap = noEndCap;
                    break;

                case "plus":
                    target.Plus = new NumberDataSource();
                    ReadNumberDataSourceElement((NumberDataSourceElement)element, target.Plus);
                    break;
            }
        }
    }

    public static void WriteErrorBarType(ErrorBarType? source, ErrorBarTypeElement target)
    {
        if (source.HasValue)
        {
            // ErrorBarType and ErrorBarTypeValue are exchanged by numeric cast, so both enums must
            // keep matching member values.
            target.SetVal(EnumConverter<ErrorBarTypeValue>.Create((ErrorBarTypeValue)source.Value));
        }
    }

    public static void ReadErrorBarType(ErrorBarTypeElement source, out ErrorBarType? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (ErrorBarType)source.Val().Value();
        }
    }

    public static void WriteDoubleValue(double? source, ErrorValueElement target)
    {
        // A null value clears the element's value through SetVal(null) instead of skipping the
        // element.
        target.SetVal(source.HasValue ? DoubleValue2.Create(source.GetValueOrDefault()) : null);
    }

    public static void ReadDoubleValue(ErrorValueElement source, out double? target)
    {
        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
            return;
        }

        target = null;
    }

    public static void WriteErrorType(ErrorType? source, ErrorTypeElement target)
    {
        if (source.HasValue)
        {
            // ErrorType maps onto ErrorBarType2 by underlying integer value. The read direction
            // relies on the same correspondence in reverse.
            target.SetVal(EnumConverter<ErrorBarType2>.Create((ErrorBarType2)source.Value));
        }
    }

    public static void ReadErrorType(ErrorTypeElement source, out ErrorType? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (ErrorType)source.Val().Value();
        }
    }

    public static void WriteErrorDirection(ErrorBarDirectionType? source, ErrorDirectionElement target)
    {
        if (source.HasValue)
        {
            // ErrorBarDirectionType is cast to AxisKind by numeric value, so each direction member
            // must share its number with the matching axis kind member.
            target.SetVal(EnumConverter<AxisKind>.Create((AxisKind)source.Value));
        }
    }

    public static void ReadErrorDirection(ErrorDirectionElement source, out ErrorBarDirectionType? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (ErrorBarDirectionType)source.Val().Value();
        }
    }

    public static void WriteStringContent(string source, EvenFooterPart target)
    {
        // The string is stored directly as the element's text. This method makes no null check of
        // its own.
        target.SetText(source);
    }

    public static void ReadStringContent(EvenFooterPart source, out string target)
    {
        // Returns the element's text exactly as stored, without converting it.
        target = source.Text();
    }

    public static void WriteTextContent(string source, EvenHeaderPart target)
    {
        target.SetText(source);
    }

    public static void ReadTextContent(EvenHeaderPart source, out string target)
    {
        target = source.Text();
    }

    public static void WriteUnsignedIntValue(int? source, ExplosionElement target)
    {
        target.SetVal(UIntValue.Create((uint)source.Value));
    }

    public static void ReadIntegerValue(ExplosionElement source, out int? target)
    {
        if (source.Val() != null && source.Val().HasValue())
        {
            // The stored unsigned value is converted to int for the model. For example, a stored
            // 25 reads back as 25.
            target = (int)source.Val().Value();
            return;
        }

        target = null;
    }

    /// <summary>
    /// The id goes into the element's own val, and the enabled flag goes into an autoUpdate child.
    /// That child is omitted when the flag has no value.
    /// </summary>
    public static void WriteExternalDataReference(TextOptions source, ExternalDataElement target)
    {
        if (source.Id() != null)
        {
            target.SetVal(StringValue.Create(source.Id()));
        }

        if (source.Enabled().HasValue)
        {
            var autoUpdate = new AutoUpdateElement();
            target.Append(new XmlNode[] { autoUpdate });
            WriteOptionalBool(source.Enabled(), autoUpdate);
        }
    }

    public static void ReadExternalDataReference(ExternalDataElement source, TextOptions target)
    {
        // The target's id is only set when the element carries one. Otherwise the target keeps its
        // previous id.
        if (source.Val() != null && source.Val().HasValue())
        {
            target.SetId(source.Val().Value());
        }

        // Only autoUpdate children are read. Any other child element is passed over.
        foreach (XmlNode element in source.Children())
        {
            if (element.Name() == "autoUpdate")
            {
                ReadOptionalBool((AutoUpdateElement)element, out bool? autoUpdate);
                target.SetEnabled(autoUpdate);
            }
        }
    }

    public static void WriteRelationshipId(string source, FirstFooterPart target)
    {
        target.SetText(source);
    }

    public static void ReadRelationshipId(FirstFooterPart source, out string target)
    {
        target = source.Text();
    }

    public static void WriteNameValue(string source, FirstHeaderPart target)
    {
        target.SetText(source);
    }

    public static void ReadNameValue(FirstHeaderPart source, out string target)
    {
        target = source.Text();
    }

    public static void WriteFirstSliceAngle(int? source, FirstSliceAngleElement target)
    {
        if (source.HasValue)
        {
            // An int angle is narrowed to ushort on the way in, and the reader below widens it
            // back to int.
            target.SetVal(UShortConverter.Create((ushort)source.Value));
        }
    }

    public static void ReadFirstSliceAngle(FirstSliceAngleElement source, out int? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (int)source.Val().Value();
        }
    }

    public static void WriteSurface(Surface source, FloorElement target, WriteContext context)
    {
        // The cast to SurfaceBase routes the call to the base-typed overload that does the work.
        // Without it, the call would resolve to this method again.
        WriteSurface(source, (SurfaceBase)target, context);
    }

    public static void ReadSurface(FloorElement source, Surface target, PictureProvider context)
    {
        // The same base-type cast as in the writer, so the floor shares its reading logic with the
        // base surface reader.
        ReadSurface((SurfaceBase)source, target, context);
    }

    public static void WriteStringAttribute(string source, FormatCodeElement target)
    {
        target.SetText(source);
    }

    public static void ReadStringAttribute(FormatCodeElement source, out string target)
    {
        target = source.Text();
    }

    public static void WriteUnsignedValue(uint? source, FormatIdElement target)
    {
        // A null source clears the element's value. A set value is wrapped without any narrowing.
        target.SetVal(source.HasValue ? UIntValue.Create(source.GetValueOrDefault()) : null);
    }

    public static void ReadUnsignedValue(FormatIdElement source, out uint? target)
    {
        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
            return;
        }

        target = null;
    }

    /// <summary>
    /// Any element implementing IBoolAttribute can use this one pair of methods. A null input
    /// clears the value instead of leaving it.
    /// </summary>
    public static void WriteBoolAttribute(bool? source, IBoolAttribute target)
    {
        target.SetVal(source.HasValue ? BoolValue.Create(source.GetValueOrDefault()) : null);
    }

    public static void ReadBoolAttribute(IBoolAttribute source, out bool? target)
    {
        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
            return;
        }

        target = null;
    }

    public static void WriteStringElement(string source, FormulaElement2 target)
    {
        target.SetText(source);
    }

    public static void ReadStringElement(FormulaElement2 source, out string target)
    {
        target = source.Text();
    }

    public static void WriteDoubleAttribute(double? source, ForwardNode target)
    {
        // A null source clears the value, matching the other double writer's handling of null.
        target.SetVal(source.HasValue ? DoubleValue2.Create(source.GetValueOrDefault()) : null);
    }

    public static void ReadDoubleAttribute(ForwardNode source, out double? target)
    {
        if (source.Val() != null && source.Val().HasValue())
        {
            target = source.Val().Value();
            return;
        }

        target = null;
    }

    /// <summary>
    /// Takes a ushort directly, so unlike the int-based writers no narrowing cast is needed.
    /// </summary>
    public static void WriteOptionalUShort(ushort? source, GapDepthBase target)
    {
        if (source.HasValue)
        {
            target.SetVal(UShortConverter.Create(source.Value));
        }
    }

    public static void ReadOptionalUShort(GapDepthBase source, out ushort? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            // The value is copied as ushort without widening, because the model field is also
            // ushort.
            target = source.Val().Value();
        }
    }

    public static void WriteIntValue(int? source, GapDepthNode target)
    {
        if (source.HasValue)
        {
            // Same int-to-ushort narrowing as the depth percent writer. A null source leaves the
            // element untouched.
            target.SetVal(UShortConverter.Create((ushort)source.Value));
        }
    }

    public static void ReadIntValue(GapDepthNode source, out int? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (int)source.Val().Value();
        }
    }

    public static void WriteIndexValue(int? source, GapWidthElement target)
    {
        if (source.HasValue)
        {
            // The gap width travels as a ushort in the element and as an int in the model.
            target.SetVal(UShortConverter.Create((ushort)source.Value));
        }
    }

    public static void ReadIndexValue(GapWidthElement source, out int? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            target = (int)source.Val().Value();
        }
    }

    public static void WriteGroupingType(GroupingType? source, GroupingNode target)
    {
        if (source.HasValue)
        {
            // GroupingType and ChartGrouping are exchanged by numeric cast, so both enums must
            // have matching members with matching numbers.
            target.SetVal(EnumConverter<ChartGrouping>.Create((ChartGrouping)source.Value));
        }
    }

    public static void ReadGroupingType(GroupingNode source, out GroupingType? target)
    {
        target = null;

        if (source.Val() != null && source.Val().HasValue())
        {
            // Casts back from the XML enum to the model enum by the same underlying integer that
            // the writer used.
            target = (GroupingType)source.Val().Value();
        }
    }
}

/*
 * Converts between chart model objects (number references, numeric points, of-pie and 3D pie
 * charts, picture options, page margins and page setup) and their XML element wrappers, in both
 * directions. Write methods either set a value directly on the target element or, for nested
 * content, create a child element, pass it to the parent's a method and then fill it through a
 * matching Write helper. Read methods are the inverse: they walk ChildNodeArray and dispatch on
 * each child's local name, or they read accessor objects guarded by HasValueCore. No state is kept
 * between calls; the WriteContext and PictureProvider are only passed through to the series, data
 * label and line serializers. Writers emit children in a fixed order, while the readers that walk
 * child nodes accept them in any order and ignore names they do not handle.
 */
using System;
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal partial class ChartSerializer
{
    // Метод упаковывает объект NumberReference.
    public static void WriteTextElement(string A_0, ChildContainer A_1)
    {
        // A null string produces no child element at all, so an absent formula leaves no empty
        // formula element behind.
        if (A_0 != null)
        {
            // The element is passed to A_1.a before its text is written; WriteNumberReference
            // below follows the same create, pass, fill order.
            FormulaElement2 @px = new FormulaElement2();
            A_1.a(@px);
            WriteStringElement(A_0, @px);
        }
    }

    // Метод упаковывает объект NumberReference.
    public static void WriteNumberReference(NumberReference A_0, ChildContainer A_1)
    {
        // Проверяем формулу.
        if (A_0.Formula != null)
        {
            // The formula and the cached numbers are handled independently: a reference with both
            // null yields no children, and when both are set the formula element comes first.
            FormulaElement2 @px = new FormulaElement2();
            A_1.a(@px);
            WriteStringElement(A_0.Formula, @px);
        }

        // Проверяем данные.
        if (A_0.NumberingCache != null)
        {
            // The cache content is produced by WriteNumberDataElement, which ReadNumberDataElement
            // reverses when reading.
            NumberDataElement @pf = new NumberDataElement();
            A_1.a(@pf);
            WriteNumberDataElement(A_0.NumberingCache, @pf);
        }
    }

    // Метод распаковывает объект NumberReference.
    public static void ReadNumberReference(ChildContainer A_0, NumberReference A_1)
    {
        // Children are matched by local name, so their order in the XML does not matter; a
        // repeated "f" or "numCache" overwrites the value read earlier.
        foreach (XmlNode current in A_0.ChildNodeArray())
        {
            string text;
            // Nodes for which ElementLocalName returns null are skipped before the switch is
            // reached.
            if ((text = current.ElementLocalName()) != null)
            {
                string formula;
                switch (text)
                {
                case "f":
                    // The cast assumes any child named "f" is a FormulaElement2; a node of another
                    // type with that name would throw InvalidCastException.
                    ReadStringElement((FormulaElement2)current, out formula);
                    A_1.Formula = formula;
                    break;
                case "numCache":
                    // A fresh NumberData replaces any existing cache on A_1 before it is filled,
                    // so earlier cache contents are discarded.
                    A_1.NumberingCache = new NumberData();
                    ReadNumberDataElement((NumberDataElement)current, A_1.NumberingCache);
                    break;
                default:
                    // Unrecognised children are ignored rather than rejected.
                    continue;
                }
            }
        }
    }

    // Метод упаковывает объект NumericPoint.
    public static void WriteNumericPoint(NumericPoint A_0, NumericPointElement A_1)
    {
        // Проверяем строку формата.
        if (A_0.FormatCode != null)
        {
            // FormatCode is set on the point element itself, not in a child, unlike NumericValue
            // below.
            A_1.a(StringValue.a(A_0.FormatCode));
        }

        if (A_0.Index != null)
        {
            // The int index is cast to uint, so it is expected to be non-negative; for example
            // Index 3 is stored as 3u.
            A_1.a(UIntValue.a((uint)A_0.Index.Value));
        }

        if (A_0.NumericValue != null)
        {
            // The value string becomes the text of a separate child element, which
            // ReadNumericPoint reads back from a child named "v".
            NumericValueElement @re = new NumericValueElement();
            A_1.a(@re);
            SetValueText(A_0.NumericValue, @re);
        }
    }

    // Метод распаковывает объект NumericPoint.
    public static void ReadNumericPoint(NumericPointElement A_0, NumericPoint A_1)
    {
        // Проверяем формат.
        if (A_0.b() != null && A_0.b().HasValueCore() == true)
        {
            // A_1 changes only when the accessor object exists and HasValueCore returns true;
            // otherwise FormatCode keeps whatever it already held.
            A_1.FormatCode = A_0.b().a();
        }

        // Проверяем позицию.
        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            // The stored unsigned index is narrowed back to int, the reverse of the uint cast in
            // WriteNumericPoint.
            A_1.Index = (int)A_0.a().a();
        }

        foreach (XmlNode current in A_0.ChildNodeArray())
        {
            string text;

            // Only children named "v" are read; if several are present, the last one's text wins.
            if ((text = current.ElementLocalName()) != null && text == "v")
            {
                string value;

                GetValueText((NumericValueElement)current, out value);

                A_1.NumericValue = value;
            }
        }
    }

    // Метод упаковывает значение.
    public static void SetValueText(string A_0, NumericValueElement A_1)
    {
        // Each Set/Get pair in this group works the same way and differs only in the element type
        // it accepts.
        A_1.SetText(A_0);
    }

    // Метод распаковывает значение.
    public static void GetValueText(NumericValueElement A_0, out string A_1)
    {
        // The out value is exactly what Text returns, with no trimming or number parsing here.
        A_1 = A_0.Text();
    }

    // Метод упаковывает значение.
    public static void SetCacheText(string A_0, CacheTextElement A_1)
    {
        A_1.SetText(A_0);
    }

    // Метод распаковывает значение.
    public static void GetCacheText(CacheTextElement A_0, out string A_1)
    {
        A_1 = A_0.Text();
    }

    // Метод упаковывает значение.
    public static void SetTextContent(string A_0, OddHeaderPart A_1)
    {
        A_1.SetText(A_0);
    }

    // Метод распаковывает значение.
    public static void GetTextContent(OddHeaderPart A_0, out string A_1)
    {
        A_1 = A_0.Text();
    }

    // Метод упаковывает объект OfPieChart.
    public static void WriteOfPieChart(OfPieChart A_0, ChartElementContainer A_1, WriteContext A_2)
    {
        // Children are written in a fixed sequence: pie type, vary colors, series, data labels,
        // gap width, split type, split position, custom split, second pie size and series lines;
        // ReadOfPieChart does not depend on this order.
        if (A_0.OfPieType != null)
        {
            PieTypeElement @element = new PieTypeElement();
            A_1.a(@element);
            // The outer null check means a pie type element is only created when there is a value
            // to put in it.
            WritePieType(A_0.OfPieType, @element);
        }

        if (A_0.VaryColors != null)
        {
            VaryColorsElement @element = new VaryColorsElement();

            A_1.a(@element);
            WriteFlag(A_0.VaryColors, @element);
        }

        // Сохраняем серии.
        if (A_0.Serieses != null)
        {
            // A first pass scans every series; if even one lacks an Index or an Order, the
            // matching flag makes the second pass number all series by position.
            bool needIndex = false;
            bool needOrder = false;

            for (int i = 0; i < A_0.Serieses.Count; i++)
            {
                if (A_0.Serieses[i].Index == null)
                {
                    needIndex = true;
                }

                if (A_0.Serieses[i].Order == null)
                {
                    needOrder = true;
                }
            }

            // Example: with three series where only the second has a null Order, needOrder is true
            // and every series element gets an order element with values 0, 1 and 2; if all series
            // have both Index and Order, nothing is added here.
            for (int i = 0; i < A_0.Serieses.Count; i++)
            {
                PieSeriesElement @element = new PieSeriesElement();

                A_1.a(@element);
                // The series body is written first, and only afterwards are the index and order
                // elements passed to the series element's a method.
                WritePieChartSeries(A_0.Serieses[i], @element, A_2);

                if (needIndex == true)
                {
                    SeriesIndexElement index = new SeriesIndexElement();
                    // The loop position i becomes the value, so numbering follows list order
                    // starting at zero.
                    index.a(new UIntValue((uint)i));
                    @element.a(index);
                }

                if (needOrder == true)
                {
                    SeriesOrderElement order = new SeriesOrderElement();
                    order.a(new UIntValue((uint)i));
                    @element.a(order);
                }
            }
        }

        if (A_0.DataLabels != null)
        {
            DataLabelsElement2 @element = new DataLabelsElement2();

            A_1.a(@element);
            WriteDataLabels(A_0.DataLabels, @element, A_2);
        }

        if (A_0.GapWidth != null)
        {
            GapWidthElement @element = new GapWidthElement();

            A_1.a(@element);
            WriteIndexValue(A_0.GapWidth, @element);
        }

        // Сохраняем тип разделения.
        if (A_0.SplitType != null)
        {
            // The split type is written through a ChartElementWriter element, which ReadOfPieChart
            // reads back under the name "splitType".
            ChartElementWriter @element = new ChartElementWriter();

            A_1.a(@element);
            WriteSplitType(A_0.SplitType, @element);
        }

        // Сохраняем позицию разделения.
        if (A_0.SplitPosition != null)
        {
            DoubleValueNode @element = new DoubleValueNode();

            A_1.a(@element);
            WriteDoubleValue(A_0.SplitPosition, @element);
        }

        if (A_0.CustomSplit != null)
        {
            CustomSplitElement @element = new CustomSplitElement();

            A_1.a(@element);
            WriteSecondPiePoint(A_0.CustomSplit, @element);
        }

        // Сохраняем размер второй части.
        if (A_0.SecondPieSize != null)
        {
            SecondPieSizeElement @element = new SecondPieSizeElement();

            A_1.a(@element);
            WriteUShortElement(A_0.SecondPieSize, @element);
        }

        // Сохраняем линии серии.
        if (A_0.SeriesLines != null)
        {
            SeriesLinesElement @element = new SeriesLinesElement();

            A_1.a(@element);
            WriteChartLines(A_0.SeriesLines, @element, A_2);
        }
    }

    // Метод распаковывает объект OfPieChart.
    public static void ReadOfPieChart(ChartElementContainer A_0, OfPieChart A_1, PictureProvider A_2)
    {
        // Перебираем все элементы.
        foreach (XmlNode current in A_0.ChildNodeArray())
        {
            // Dispatch is by local name only; each case casts to the element type the writer used
            // for that value, so a node with a known name but another type throws
            // InvalidCastException.
            switch (current.ElementLocalName())
            {
            case "splitPos":
                double? splitPosition;
                ReadDoubleValue((DoubleValueNode)current, out splitPosition);
                A_1.SplitPosition = splitPosition;
                break;

            case "custSplit":
                int? customSplit;
                ReadSecondPiePoint((CustomSplitElement)current, out customSplit);
                A_1.CustomSplit = customSplit;
                break;

            case "secondPieSize":
                int? secondPieSize;
                ReadUShortElement((SecondPieSizeElement)current, out secondPieSize);
                A_1.SecondPieSize = secondPieSize;
                break;

            case "serLines":
                // A new ChartLines replaces any existing one, so a repeated "serLines" element
                // keeps only the last.
                A_1.SeriesLines = new ChartLines();
                ReadChartLines((SeriesLinesElement)current, A_1.SeriesLines, A_2);
                break;

            case "dLbls":
                // As with series lines, a fresh DataLabels object is created for every "dLbls"
                // child, so the last one read is kept.
                A_1.DataLabels = new DataLabels();
                ReadDataLabels((DataLabelsElement2)current, A_1.DataLabels, A_2);
                break;

            case "ser":
                PieChartSeries item = new PieChartSeries();
                ReadPieChartSeries((PieSeriesElement)current, item, A_2);
                // Series are appended in document order; A_1.Serieses must already be non-null,
                // because it is not created here.
                A_1.Serieses.Add(item);
                break;

            case "splitType":
                SplitType? splitType;
                ReadSplitType((ChartElementWriter)current, out splitType);
                A_1.SplitType = splitType;
                break;

            case "gapWidth":
                int? gapWidth;
                ReadIndexValue((GapWidthElement)current, out gapWidth);
                A_1.GapWidth = gapWidth;
                break;

            case "ofPieType":
                OfPieType? ofPieType;
                ReadPieType((PieTypeElement)current, out ofPieType);
                // ReadPieType sets its out value to null first, so an ofPieType element without a
                // usable value clears OfPieType rather than keeping the old value.
                A_1.OfPieType = ofPieType;
                break;

            case "varyColors":
                bool? varyColors;
                ReadFlag((VaryColorsElement)current, out varyColors);
                A_1.VaryColors = varyColors;
                break;

            default:
            {
                // Unknown children are ignored.
                break;
            }
            }
        }
    }

    // Метод упаковывает целое значение.
    public static void WritePieType(OfPieType? A_0, PieTypeElement A_1)
    {
        if (A_0 != null)
        {
            // The value is cast to ChartKind2 by its underlying number before conversion, and
            // ReadPieType casts the read value back to OfPieType.
            A_1.a(EnumConverter<ChartKind2>.b((ChartKind2)A_0.Value));
        }
    }

    // Метод распаковывает целое значение.
    public static void ReadPieType(PieTypeElement A_0, out OfPieType? A_1)
    {
        // Starting from null means a missing accessor or one without a value always yields null.
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = (OfPieType)A_0.a().a();
        }
    }

    // Метод упаковывает целое значение.
    public static void WriteSeriesIndex(int? A_0, SeriesOrderElement A_1)
    {
        // Value is read without a null check, so the caller must pass a non-null value, since null
        // throws InvalidOperationException; the int is also expected to be non-negative for the
        // uint cast.
        A_1.a(UIntValue.a((uint)A_0.Value));
    }

    // Метод распаковывает целое значение.
    public static void ReadSeriesIndex(SeriesOrderElement A_0, out int? A_1)
    {
        // Both branches assign the out parameter, giving the same null-when-absent result as the
        // readers that clear first.
        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = (int)A_0.a().a();
        }
        else
        {
            A_1 = null;
        }
    }

    // Метод упаковывает целое значение.
    public static void WriteOrientation(OrientationType? A_0, OrientationElement A_1)
    {
        if (A_0 != null)
        {
            // The orientation is passed through MinMaxOrder by numeric value, and ReadOrientation
            // casts the read value back to OrientationType.
            A_1.a(EnumConverter<MinMaxOrder>.b((MinMaxOrder)A_0.Value));
        }
    }

    // Метод распаковывает целое значение.
    public static void ReadOrientation(OrientationElement A_0, out OrientationType? A_1)
    {
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = (OrientationType)A_0.a().a();
        }
    }

    // Метод упаковывает целое значение.
    public static void WriteShortValue(short? A_0, OverlapElement A_1)
    {
        if (A_0 != null)
        {
            // The short is narrowed to sbyte, so it is expected to lie between -128 and 127; for
            // example an overlap of -50 fits, while 200 does not.
            A_1.a(SByteConverter.a((sbyte)A_0.Value));
        }
    }

    // Метод распаковывает целое значение.
    public static void ReadShortValue(OverlapElement A_0, out short? A_1)
    {
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            // The read value is widened back to short, so any sbyte value fits.
            A_1 = (short)A_0.a().a();
        }
    }

    // Метод упаковывает логическое значение.
    public static void WriteBoolValue(bool? A_0, BoolValueElement3 A_1)
    {
        // Unlike the other writers, a null input is not skipped: null is passed to a, otherwise
        // the value goes through BoolValue.a.
        A_1.a(A_0 != null ? BoolValue.a(A_0.Value) : null);
    }

    // Метод распаковывает логическое значение.
    public static void ReadBoolValue(BoolValueElement3 A_0, out bool? A_1)
    {
        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = A_0.a().a();
        }
        else
        {
            A_1 = null;
        }
    }

    // Метод упаковывает размер поля.
    public static void WritePageMargins(PageMargins A_0, PageMarginsElement A_1)
    {
        // Проверяем низ.
        if (A_0.Bottom != null)
        {
            // Each margin is written only when set, so null margins leave nothing on the element.
            A_1.c(DoubleValue2.a(A_0.Bottom.Value));
        }

        if (A_0.Footer != null)
        {
            A_1.a(DoubleValue2.a(A_0.Footer.Value));
        }

        if (A_0.Header != null)
        {
            A_1.b(DoubleValue2.a(A_0.Header.Value));
        }

        // Проверяем левый.
        if (A_0.Left != null)
        {
            A_1.d(DoubleValue2.a(A_0.Left.Value));
        }

        // Проверяем правый.
        if (A_0.Right != null)
        {
            A_1.f(DoubleValue2.a(A_0.Right.Value));
        }

        if (A_0.Top != null)
        {
            A_1.e(DoubleValue2.a(A_0.Top.Value));
        }
    }

    // Метод распаковывает размер поля.
    public static void ReadPageMargins(PageMarginsElement A_0, PageMargins A_1)
    {
        // Проверяем низ.
        if (A_0.j() != null && A_0.j().HasValueCore() == true)
        {
            // Absent margins leave the target property untouched rather than setting it to null,
            // so reading into a PageMargins that already has values merges the two.
            A_1.Bottom = A_0.j().a();
        }

        if (A_0.c() != null && A_0.c().HasValueCore() == true)
        {
            A_1.Footer = A_0.c().a();
        }

        if (A_0.g() != null && A_0.g().HasValueCore() == true)
        {
            A_1.Header = A_0.g().a();
        }

        // Проверяем левый.
        if (A_0.b() != null && A_0.b().HasValueCore() == true)
        {
            A_1.Left = A_0.b().a();
        }

        // Проверяем правый.
        if (A_0.n() != null && A_0.n().HasValueCore() == true)
        {
            A_1.Right = A_0.n().a();
        }

        // Проверяем верхний.
        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1.Top = A_0.a().a();
        }
    }

    // Метод упаковывает параметры страницы.
    public static void WritePageSetup(PageSetup A_0, PageSetupElement2 A_1)
    {
        // Проверяем черно-белый.
        if (A_0.BlackAndWhite != null)
        {
            // Only non-null settings are written, each through the converter matching its type.
            A_1.a(BoolValue.a(A_0.BlackAndWhite.Value));
        }

        // Проверяем копии.
        if (A_0.Copies != null)
        {
            // Copies and PaperSize are ints stored as uint, so they are expected to be
            // non-negative; FirstPageNumber and both DPI values go through IntConverter and keep
            // their sign.
            A_1.a(UIntValue.a((uint)A_0.Copies.Value));
        }

        // Проверяем черновое качество.
        if (A_0.Draft != null)
        {
            A_1.c(BoolValue.a(A_0.Draft.Value));
        }

        // Проверяем номер первой страницы.
        if (A_0.FirstPageNumber != null)
        {
            A_1.a(IntConverter.a(A_0.FirstPageNumber.Value));
        }

        // Проверка количества пикселей по горизонтали на дюйм.
        if (A_0.HorizontalDpi != null)
        {
            A_1.c(IntConverter.a(A_0.HorizontalDpi.Value));
        }

        // Проверка ориентации.
        if (A_0.Orientation != null)
        {
            // Orientation is cast to PageOrientation before conversion, while ReadPageSetup casts
            // the read value to PageSetupOrientationType.
            A_1.a(EnumConverter<PageOrientation>.b((PageOrientation)A_0.Orientation.Value));
        }

        // Проверка размера страницы.
        if (A_0.PaperSize != null)
        {
            A_1.b(UIntValue.a((uint)A_0.PaperSize.Value));
        }

        // Проверка разрешения печати первой страницы.
        if (A_0.UseFirstPageNumber != null)
        {
            A_1.b(BoolValue.a(A_0.UseFirstPageNumber.Value));
        }

        // Проверка количества пикселей по вертикали на дюйм.
        if (A_0.VerticalDpi != null)
        {
            A_1.b(IntConverter.a(A_0.VerticalDpi.Value));
        }
    }

    // Метод распаковывает параметры страницы.
    public static void ReadPageSetup(PageSetupElement2 A_0, PageSetup A_1)
    {
        // Проверяем черно-белый.
        if (A_0.p() != null && A_0.p().HasValueCore() == true)
        {
            // As in ReadPageMargins, settings without a value keep their previous contents on A_1.
            A_1.BlackAndWhite = A_0.p().a();
        }

        // Проверяем копии.
        if (A_0.j() != null && A_0.j().HasValueCore() == true)
        {
            // The unsigned value is narrowed back to int here, and again for PaperSize below.
            A_1.Copies = (int)A_0.j().a();
        }

        // Проверяем черновое качество.
        if (A_0.g() != null && A_0.g().HasValueCore() == true)
        {
            A_1.Draft = A_0.g().a();
        }

        // Проверяем номер первой страницы.
        if (A_0.n() != null && A_0.n().HasValueCore() == true)
        {
            A_1.FirstPageNumber = A_0.n().a();
        }

        // Проверка количества пикселей по горизонтали на дюйм.
        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1.HorizontalDpi = A_0.a().a();
        }

        // Проверка ориентации.
        if (A_0.o() != null && A_0.o().HasValueCore() == true)
        {
            A_1.Orientation = (PageSetupOrientationType)A_0.o().a();
        }

        // Проверка размера страницы.
        if (A_0.c() != null && A_0.c().HasValueCore() == true)
        {
            A_1.PaperSize = (int)A_0.c().a();
        }

        // Проверка разрешения печати первой страницы.
        if (A_0.b() != null && A_0.b().HasValueCore() == true)
        {
            A_1.UseFirstPageNumber = A_0.b().a();
        }

        // Проверка количества пикселей по вертикали на дюйм.
        if (A_0.q() != null && A_0.q().HasValueCore() == true)
        {
            A_1.VerticalDpi = A_0.q().a();
        }
    }

    // Метод упаковывает идентификатор ссылки.
    public static void WriteIntValue(int? A_0, IntValueElement A_1)
    {
        if (A_0 != null)
        {
            // The int is stored as uint, so it is expected to be non-negative, for example 5 is
            // written as 5u.
            A_1.a(UIntValue.a((uint)A_0.Value));
        }
    }

    // Метод распаковывает идентификатор ссылки.
    public static void ReadIntValue(IntValueElement A_0, out int? A_1)
    {
        // Cleared first, so an element without a value gives null.
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = (int)A_0.a().a();
        }
    }

    // Метод упаковывает целое без знака.
    public static void WriteByteValue(byte? A_0, ByteValueElement2 A_1)
    {
        if (A_0 != null)
        {
            // The byte goes through ByteValue.a as is, with no range change, because both sides
            // are unsigned 8-bit.
            A_1.a(ByteValue.a(A_0.Value));
        }
    }

    // Метод распаковывает целое без знака.
    public static void ReadByteValue(ByteValueElement2 A_0, out byte? A_1)
    {
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = A_0.a().a();
        }
    }

    // Метод упаковывает целое значение.
    public static void WritePictureFormat(PictureFormatType? A_0, PictureFormatElement A_1)
    {
        if (A_0 != null)
        {
            // PictureFormatType is passed through ScaleMode by numeric value, and
            // ReadPictureFormat casts the read value back.
            A_1.a(EnumConverter<ScaleMode>.b((ScaleMode)A_0.Value));
        }
    }

    // Метод распаковывает целое значение.
    public static void ReadPictureFormat(PictureFormatElement A_0, out PictureFormatType? A_1)
    {
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = (PictureFormatType)A_0.a().a();
        }
    }

    // Метод упаковывает формат изображений.
    public static void WritePictureOptions(PictureOptions A_0, PictureOptionsElement A_1)
    {
        // Проверяем элемент ApplyToFront.
        if (A_0.ApplyToFront != null)
        {
            // Each flag gets its own child element type, written in the order front, sides, end,
            // picture format and stack unit; ReadPictureOptions matches them by name in any order.
            ApplyToFrontElement @element = new ApplyToFrontElement();

            A_1.a(@element);
            WriteOptionalBool(A_0.ApplyToFront, @element);
        }

        // Проверяем элемент ApplyToSides.
        if (A_0.ApplyToSides != null)
        {
            ApplyToSidesElement @element = new ApplyToSidesElement();

            A_1.a(@element);
            WriteOptionalBool(A_0.ApplyToSides, @element);
        }

        // Проверяем элемент ApplyToEnd.
        if (A_0.ApplyToEnd != null)
        {
            ApplyToEndElement @element = new ApplyToEndElement();

            A_1.a(@element);
            WriteOptionalBool(A_0.ApplyToEnd, @element);
        }

        // Проверяем элемент PictureFormatType.
        if (A_0.PictureFormat != null)
        {
            PictureFormatElement @element = new PictureFormatElement();

            A_1.a(@element);
            WritePictureFormat(A_0.PictureFormat, @element);
        }

        if (A_0.PictureStackUnit != null)
        {
            // The stack unit goes through WriteDoubleValue, which checks for null again and stores
            // the value with DoubleValue2.a.
            DoubleValueElement @element = new DoubleValueElement();

            A_1.a(@element);
            WriteDoubleValue(A_0.PictureStackUnit, @element);
        }
    }

    // Метод распаковывает формат изображений.
    public static void ReadPictureOptions(PictureOptionsElement A_0, PictureOptions A_1)
    {
        // Перебираем все элементы.
        foreach (XmlNode current in A_0.ChildNodeArray())
        {
            // Each known name overwrites its property, so a repeated child keeps the last value,
            // and unknown names fall to the default case.
            switch (current.ElementLocalName())
            {
            case "applyToEnd":
                bool? applyToEnd;
                ReadOptionalBool((ApplyToEndElement)current, out applyToEnd);
                A_1.ApplyToEnd = applyToEnd;
                break;

            case "applyToFront":
                bool? applyToFront;
                ReadOptionalBool((ApplyToFrontElement)current, out applyToFront);
                A_1.ApplyToFront = applyToFront;
                break;

            case "applyToSides":
                bool? applyToSides;
                ReadOptionalBool((ApplyToSidesElement)current, out applyToSides);
                A_1.ApplyToSides = applyToSides;
                break;

            case "pictureFormat":
                PictureFormatType? pictureFormat;
                ReadPictureFormat((PictureFormatElement)current, out pictureFormat);
                A_1.PictureFormat = pictureFormat;
                break;

            case "pictureStackUnit":
                double? pictureStackUnit;
                ReadDoubleValue((DoubleValueElement)current, out pictureStackUnit);
                A_1.PictureStackUnit = pictureStackUnit;
                break;

            default:
            {
                break;
            }
            }
        }
    }

    // Метод упаковывает положительное десятичное.
    public static void WriteDoubleValue(double? A_0, DoubleValueElement A_1)
    {
        // A null value leaves the element without a value, which ReadDoubleValue turns back into
        // null.
        if (A_0 != null)
        {
            A_1.a(DoubleValue2.a(A_0.Value));
        }
    }

    // Метод распаковывает положительное десятичное.
    public static void ReadDoubleValue(DoubleValueElement A_0, out double? A_1)
    {
        // Cleared first, so a missing or empty value reads back as null.
        A_1 = null;

        if (A_0.a() != null && A_0.a().HasValueCore() == true)
        {
            A_1 = A_0.a().a();
        }
    }

    // Метод упаковывает объект Pie3DChart.
    public static void WritePie3DChart(Pie3DChart A_0, Pie3DChartElement A_1, WriteContext A_2)
    {
        // Проверяем изменение цветов.
        if (A_0.VaryColors != null)
        {
            VaryColorsElement @element = new VaryColorsElement();

            A_1.a(@element);
            WriteFlag(A_0.VaryColors, @element);
        }

        // Сохраняем серии.
        if (A_0.Serieses != null)
        {
            // The numbering rule from WriteOfPieChart applies here too: if any series lacks Index
            // or Order, every series gets position-based values starting at zero.
            bool needIndex = false;
            bool needOrder = false;

            for (int i = 0; i < A_0.Serieses.Count; i++)
            {
                if (A_0.Serieses[i].Index == null)
                {
                    needIndex = true;
                }

                if (A_0.Serieses[i].Order == null)
                {
                    needOrder = true;
                }
            }

            for (int i = 0; i < A_0.Serieses.Count; i++)
            {
                // As in WriteOfPieChart, the series body is written before the index and order
                // elements are added to it.
                PieSeriesElement @element = new PieSeriesElement();

                A_1.a(@element);
                WritePieChartSeries(A_0.Serieses[i], @element, A_2);

                if (needIndex == true)
                {
                    SeriesIndexElement index = new SeriesIndexElement();
                    index.a(new UIntValue((uint)i));
                    @element.a(index);
                }

                if (needOrder == true)
                {
                    SeriesOrderElement order = new SeriesOrderElement();
                    order.a(new UIntValue((uint)i));
                    @element.a(order);
                }
            }
        }

        if (A_0.DataLabels != null)
        {
            DataLabelsElement2 @element = new DataLabelsElement2();

            A_1.a(@element);
            WriteDataLabels(A_0.DataLabels, @element, A_2);
        }
    }

    // Метод распаковывает объект Pie3DChart.
    public static void ReadPie3DChart(Pie3DChartElement A_0, Pie3DChart A_1, PictureProvider A_2)
    {
        // Перебираем все элементы.
        foreach (XmlNode current in A_0.ChildNodeArray())
        {
            // Only data labels, series and vary colors are recognised here; each is cast to the
            // element type the writer used.
            switch (current.ElementLocalName())
            {
            case "dLbls":
                A_1.DataLabels = new DataLabels();
                ReadDataLabels((DataLabelsElement2)current, A_1.DataLabels, A_2);
                break;

            case "ser":
                PieChartSeries pieChartSeries = new PieChartSeries();
                ReadPieChartSeries((PieSeriesElement)current, pieChartSeries, A_2);
                // Series are appended in document order, so A_1.Serieses must already exist.
                A_1.Serieses.Add(pieChartSeries);
                break;

            case "varyColors":
                bool? varyColors;
                ReadFlag((VaryColorsElement)current, out varyColors);
                A_1.VaryColors = varyColors;
                break;

            default:
            {
                // Any other child name is skipped without error.
                break;
            }
            }
        }
    }
}

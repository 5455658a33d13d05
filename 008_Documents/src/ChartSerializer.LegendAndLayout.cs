/*
 * Converts chart model objects to and from their XML element counterparts. It covers header and
 * footer settings, legends and legend entries, layouts, chart lines, string caches, line and 3-D
 * line charts, and many single nullable values. The composite WriteX methods create a child
 * element only for model members that are set, hand it to the parent, and then fill it through a
 * more specific WriteX helper, so writing walks down the model tree. The composite ReadX methods
 * walk an element's child nodes, choose a branch by each node's local name, build a new model
 * object and fill it through the matching ReadX helper. Write and read helpers come in pairs, so a
 * change on one side usually needs the same change on the other, and WriteContext or
 * PictureProvider is passed down to the shape and text helpers.
 */
using Valrozo.Documents.Spreadsheets;
using System;
using Valrozo.Documents.Drawing.Charts;
using Valrozo.Documents.Drawing;

internal partial class ChartSerializer
{
    /// <summary>
    /// Copies a HeaderFooter model into its element: first the three layout flags, then up to six
    /// header and footer texts, each through its own element type and helper.
    /// </summary>
    public static void WriteHeaderFooter(HeaderFooter A_0, ChartElementWriter2 A_1)
    {
        // Each of the three nullable flags is passed on only when it has a value, so an unset flag
        // is never turned into an explicit false.
        bool? alignWithMargins = A_0.AlignWithMargins;
        if (alignWithMargins.HasValue)
        {
            A_1.a(BoolValue.a(A_0.AlignWithMargins.Value));
        }
        alignWithMargins = A_0.DifferentFirst;
        if (alignWithMargins.HasValue)
        {
            A_1.b(BoolValue.a(A_0.DifferentFirst.Value));
        }
        alignWithMargins = A_0.DifferentOddEven;
        if (alignWithMargins.HasValue)
        {
            A_1.c(BoolValue.a(A_0.DifferentOddEven.Value));
        }
        // A text gets a part element only when it is non-null, so an empty string still counts as
        // set and is written. The helper for each text is paired with one reader in
        // ReadHeaderFooter: SetTextContent with GetTextContent, SetCacheText with GetCacheText,
        // WriteTextContent with ReadTextContent, WriteStringContent with ReadStringContent,
        // WriteNameValue with ReadNameValue, and WriteRelationshipId with ReadRelationshipId.
        if (A_0.OddHeader != null)
        {
            OddHeaderPart oddHeaderPart = new OddHeaderPart();
            // The new part is handed to A_1 before its content is filled, which is the same order
            // used for every child element in this file.
            A_1.a(oddHeaderPart);
            ChartSerializer.SetTextContent(A_0.OddHeader, oddHeaderPart);
        }
        if (A_0.OddFooter != null)
        {
            // The odd footer uses CacheTextElement rather than a footer-specific part type, and
            // ReadHeaderFooter casts the oddFooter node to that same type, so the two sides must
            // change together.
            CacheTextElement oddFooterPart = new CacheTextElement();
            A_1.a(oddFooterPart);
            ChartSerializer.SetCacheText(A_0.OddFooter, oddFooterPart);
        }
        if (A_0.EvenHeader != null)
        {
            EvenHeaderPart evenHeaderPart = new EvenHeaderPart();
            A_1.a(evenHeaderPart);
            ChartSerializer.WriteTextContent(A_0.EvenHeader, evenHeaderPart);
        }
        if (A_0.EvenFooter != null)
        {
            EvenFooterPart evenFooterPart = new EvenFooterPart();
            A_1.a(evenFooterPart);
            ChartSerializer.WriteStringContent(A_0.EvenFooter, evenFooterPart);
        }
        if (A_0.FirstHeader != null)
        {
            FirstHeaderPart firstHeaderPart = new FirstHeaderPart();
            A_1.a(firstHeaderPart);
            ChartSerializer.WriteNameValue(A_0.FirstHeader, firstHeaderPart);
        }
        if (A_0.FirstFooter != null)
        {
            FirstFooterPart firstFooterPart = new FirstFooterPart();
            A_1.a(firstFooterPart);
            ChartSerializer.WriteRelationshipId(A_0.FirstFooter, firstFooterPart);
        }
    }
    /// <summary>
    /// Fills an existing HeaderFooter from A_0: the three flags come from the element's own values
    /// and the six texts come from its child nodes.
    /// </summary>
    public static void ReadHeaderFooter(ChartElementWriter2 A_0, HeaderFooter A_1)
    {
        // A flag is copied only when its value object exists and HasValueCore reports a value;
        // otherwise the model property keeps whatever it held before the call.
        if (A_0.b() != null && A_0.b().HasValueCore())
        {
            A_1.AlignWithMargins = new bool?(A_0.b().a());
        }
        if (A_0.c() != null && A_0.c().HasValueCore())
        {
            A_1.DifferentFirst = new bool?(A_0.c().a());
        }
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1.DifferentOddEven = new bool?(A_0.a().a());
        }
        // Children are matched by local name. Unknown names are skipped, and if a name appears
        // twice, the later child overwrites the text taken from the earlier one.
        foreach (XmlNode node in A_0.ChildNodeArray())
        {
            string text = node.ElementLocalName();
            if (text != null)
            {
                switch (text)
                {
                    case "evenFooter":
                        {
                            string evenFooter;
                            // The cast assumes that a node named evenFooter is an EvenFooterPart;
                            // a node of any other type throws InvalidCastException here, and the
                            // same holds for every case below.
                            ChartSerializer.ReadStringContent((EvenFooterPart)node, out evenFooter);
                            A_1.EvenFooter = evenFooter;
                            break;
                        }
                    case "evenHeader":
                        {
                            string evenHeader;
                            ChartSerializer.ReadTextContent((EvenHeaderPart)node, out evenHeader);
                            A_1.EvenHeader = evenHeader;
                            break;
                        }
                    case "firstFooter":
                        {
                            string firstFooter;
                            ChartSerializer.ReadRelationshipId((FirstFooterPart)node, out firstFooter);
                            A_1.FirstFooter = firstFooter;
                            break;
                        }
                    case "firstHeader":
                        {
                            string firstHeader;
                            ChartSerializer.ReadNameValue((FirstHeaderPart)node, out firstHeader);
                            A_1.FirstHeader = firstHeader;
                            break;
                        }
                    case "oddFooter":
                        {
                            string oddFooter;
                            ChartSerializer.GetCacheText((CacheTextElement)node, out oddFooter);
                            A_1.OddFooter = oddFooter;
                            break;
                        }
                    case "oddHeader":
                        {
                            string oddHeader;
                            ChartSerializer.GetTextContent((OddHeaderPart)node, out oddHeader);
                            A_1.OddHeader = oddHeader;
                            break;
                        }
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Unlike WriteOptionalByte, a missing value does not skip the call: null is passed to A_1.a in
    /// place of a DoubleValue2. For 2.5 the node receives DoubleValue2.a(2.5).
    /// </summary>
    public static void WriteOptionalDouble(double? A_0, DoubleNode4 A_1)
    {
        A_1.a(A_0.HasValue ? DoubleValue2.a(A_0.GetValueOrDefault()) : null);
    }
    /// <summary>
    /// Both checks are needed because the value object can be present and still report no value; in
    /// either case the result is null, otherwise the stored number is wrapped in a double?.
    /// </summary>
    public static void ReadOptionalDouble(DoubleNode4 A_0, out double? A_1)
    {
        if (A_0.a() == null || !A_0.a().HasValueCore())
        {
            A_1 = null;
        }
        else
        {
            A_1 = new double?(A_0.a().a());
        }
    }
    /// <summary>
    /// The model enum is cast to ScaleType by its underlying number, so LayoutModeType and
    /// ScaleType must keep matching numeric values: a member numbered 1 becomes the ScaleType
    /// numbered 1. A null leaves A_1 untouched.
    /// </summary>
    public static void WriteLayoutMode(LayoutModeType? A_0, HeightModeElement A_1)
    {
        if (A_0 != null)
        {
            A_1.a(EnumConverter<ScaleType>.b((ScaleType)A_0.Value));
        }
    }
    /// <summary>
    /// Reverses WriteLayoutMode with the same number-for-number cast. A_1 starts as null, so a
    /// missing or empty value reads back as null.
    /// </summary>
    public static void ReadLayoutMode(HeightModeElement A_0, out LayoutModeType? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new LayoutModeType?((LayoutModeType)A_0.a().a());
        }
    }
    /// <summary>
    /// The value must lie in 0..65535 to survive the ushort cast. In an unchecked context, 70000
    /// would be written as 4464 and -1 as 65535.
    /// </summary>
    public static void WriteOptionalInt(int? A_0, HeightPercentElement A_1)
    {
        if (A_0 != null)
        {
            A_1.a(UShortConverter.a((ushort)A_0.Value));
        }
    }
    /// <summary>
    /// Widens the stored value back to int, and gives null when the element carries no value.
    /// </summary>
    public static void ReadOptionalInt(HeightPercentElement A_0, out int? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new int?((int)A_0.a().a());
        }
    }
    /// <summary>
    /// The cast lets high-low lines share the single WriteChartLines writer with the other
    /// chart-line elements in this file.
    /// </summary>
    public static void WriteHighLowLines(ChartLines A_0, HighLowLinesElement A_1, WriteContext A_2)
    {
        ChartSerializer.WriteChartLines(A_0, (ChartLinesBase)A_1, A_2);
    }
    public static void ReadHighLowLines(HighLowLinesElement A_0, ChartLines A_1, PictureProvider A_2)
    {
        ChartSerializer.ReadChartLines((ChartLinesBase)A_0, A_1, A_2);
    }
    /// <summary>
    /// Nothing is passed when the byte is unset, and any byte from 0 to 255 is written as is.
    /// </summary>
    public static void WriteOptionalByte(byte? A_0, ByteNode A_1)
    {
        if (A_0.HasValue)
        {
            A_1.a(ByteValue.a(A_0.Value));
        }
    }
    /// <summary>
    /// Gives null unless the node holds a value object that reports a value.
    /// </summary>
    public static void ReadOptionalByte(ByteNode A_0, out byte? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new byte?(A_0.a().a());
        }
    }
    /// <summary>
    /// A_0 must have a value, because .Value on an empty int? throws InvalidOperationException;
    /// WriteLegendEntry checks Index before calling for that reason. A negative index wraps on the
    /// uint cast in an unchecked context, so -1 becomes 4294967295.
    /// </summary>
    public static void WriteIndex(int? A_0, SeriesIndexElement A_1)
    {
        A_1.a(UIntValue.a((uint)A_0.Value));
    }
    /// <summary>
    /// Mirrors WriteIndex: an element without a value reads back as null instead of 0.
    /// </summary>
    public static void ReadIndex(SeriesIndexElement A_0, out int? A_1)
    {
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new int?((int)A_0.a().a());
        }
        else
        {
            A_1 = null;
        }
    }
    /// <summary>
    /// Same pattern as WriteOptionalDouble for a DoubleElement: an unset value passes null rather
    /// than skipping the call.
    /// </summary>
    public static void WriteDoubleElement(double? A_0, DoubleElement A_1)
    {
        A_1.a(A_0.HasValue ? DoubleValue2.a(A_0.GetValueOrDefault()) : null);
    }
    public static void ReadDoubleElement(DoubleElement A_0, out double? A_1)
    {
        if (A_0.a() == null || !A_0.a().HasValueCore())
        {
            A_1 = null;
        }
        else
        {
            A_1 = new double?(A_0.a().a());
        }
    }
    /// <summary>
    /// A false value is passed as a real value and only an unset bool? becomes null, so "explicitly
    /// false" and "not specified" stay distinct after a round trip through ReadOptionalBool.
    /// </summary>
    public static void WriteOptionalBool(bool? A_0, InvertIfNegativeElement A_1)
    {
        A_1.a(A_0.HasValue ? BoolValue.a(A_0.GetValueOrDefault()) : null);
    }
    public static void ReadOptionalBool(InvertIfNegativeElement A_0, out bool? A_1)
    {
        if (A_0.a() == null || !A_0.a().HasValueCore())
        {
            A_1 = null;
        }
        else
        {
            A_1 = new bool?(A_0.a().a());
        }
    }
    /// <summary>
    /// LabelAlignmentType is cast to LabelAlignmentValue by underlying number, so both enums must
    /// keep the same numbering; ReadLabelAlignment casts back the same way.
    /// </summary>
    public static void WriteLabelAlignment(LabelAlignmentType? A_0, LabelAlignmentElement A_1)
    {
        if (A_0 != null)
        {
            A_1.a(EnumConverter<LabelAlignmentValue>.b((LabelAlignmentValue)A_0.Value));
        }
    }
    public static void ReadLabelAlignment(LabelAlignmentElement A_0, out LabelAlignmentType? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new LabelAlignmentType?((LabelAlignmentType)A_0.a().a());
        }
    }
    /// <summary>
    /// Same ushort narrowing as WriteOptionalInt, so values outside 0..65535 wrap in an unchecked
    /// context.
    /// </summary>
    public static void WriteUnsignedShort(int? A_0, LabelOffsetElement A_1)
    {
        if (A_0 != null)
        {
            A_1.a(UShortConverter.a((ushort)A_0.Value));
        }
    }
    public static void ReadUnsignedShort(LabelOffsetElement A_0, out int? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new int?((int)A_0.a().a());
        }
    }
    /// <summary>
    /// Only the manual layout is written. A Layout without one adds no child to A_1 here.
    /// </summary>
    public static void WriteLayout(Layout A_0, LayoutElement A_1)
    {
        if (A_0.ManualLayout != null)
        {
            ManualLayoutElement manualLayoutElement = new ManualLayoutElement();
            A_1.a(manualLayoutElement);
            ChartSerializer.WriteManualLayout(A_0.ManualLayout, manualLayoutElement);
        }
    }
    /// <summary>
    /// Every manualLayout child replaces A_1.ManualLayout with a fresh object, so only the last one
    /// survives. A layout with no such child leaves the property as it was, and all other children
    /// are ignored.
    /// </summary>
    public static void ReadLayout(LayoutElement A_0, Layout A_1)
    {
        foreach (XmlNode node in A_0.ChildNodeArray())
        {
            string text = node.ElementLocalName();
            if (text != null && text == "manualLayout")
            {
                A_1.ManualLayout = new ManualLayout();
                ChartSerializer.ReadManualLayout((ManualLayoutElement)node, A_1.ManualLayout);
            }
        }
    }
    /// <summary>
    /// LayoutTargetType and Position2 are converted number for number, as in the other enum
    /// writers.
    /// </summary>
    public static void WriteLayoutTarget(LayoutTargetType? A_0, LayoutTargetElement A_1)
    {
        if (A_0 != null)
        {
            A_1.a(EnumConverter<Position2>.b((Position2)A_0.Value));
        }
    }
    public static void ReadLayoutTarget(LayoutTargetElement A_0, out LayoutTargetType? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new LayoutTargetType?((LayoutTargetType)A_0.a().a());
        }
    }
    /// <summary>
    /// Plain forwarder to the shared chart-lines writer, with the element cast to ChartLinesBase as
    /// in WriteHighLowLines.
    /// </summary>
    public static void WriteChartLinesElement(ChartLines A_0, ChartLinesElement A_1, WriteContext A_2)
    {
        ChartSerializer.WriteChartLines(A_0, (ChartLinesBase)A_1, A_2);
    }
    public static void ReadChartLinesElement(ChartLinesElement A_0, ChartLines A_1, PictureProvider A_2)
    {
        ChartSerializer.ReadChartLines((ChartLinesBase)A_0, A_1, A_2);
    }
    /// <summary>
    /// Same double pattern as WriteOptionalDouble, so an unset value passes null to the node.
    /// </summary>
    public static void WriteDoubleValueElement(double? A_0, DoubleValueNode2 A_1)
    {
        A_1.a(A_0.HasValue ? DoubleValue2.a(A_0.GetValueOrDefault()) : null);
    }
    public static void ReadDoubleValueElement(DoubleValueNode2 A_0, out double? A_1)
    {
        if (A_0.a() == null || !A_0.a().HasValueCore())
        {
            A_1 = null;
        }
        else
        {
            A_1 = new double?(A_0.a().a());
        }
    }
    /// <summary>
    /// Same conversion as WriteLayoutMode for a different element type, so both pairs must stay in
    /// step if the enum numbering changes.
    /// </summary>
    public static void WriteLayoutModeElement(LayoutModeType? A_0, LayoutModeElement A_1)
    {
        if (A_0 != null)
        {
            A_1.a(EnumConverter<ScaleType>.b((ScaleType)A_0.Value));
        }
    }
    public static void ReadLayoutModeElement(LayoutModeElement A_0, out LayoutModeType? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new LayoutModeType?((LayoutModeType)A_0.a().a());
        }
    }
    /// <summary>
    /// Forwards the name text to WriteTextValue; ReadTextElement below is its counterpart.
    /// </summary>
    public static void WriteTextElement(NameContainer A_0, TextElement2 A_1)
    {
        ChartSerializer.WriteTextValue(A_0, A_1);
    }
    public static void ReadTextElement(TextElement2 A_0, NameContainer A_1)
    {
        ChartSerializer.ReadTextValue(A_0, A_1);
    }
    /// <summary>
    /// Writes the children in the fixed sequence position, entry, layout, overlay, shape properties
    /// and text properties, each only when set. ReadLegend accepts them in any order.
    /// </summary>
    public static void WriteLegend(Legend A_0, LegendElement A_1, WriteContext A_2)
    {
        // Comparing a nullable enum with null is a HasValue test, so a position whose underlying
        // value is 0 is still written.
        if (A_0.LegendPosition != null)
        {
            LegendPositionNode legendPositionNode = new LegendPositionNode();
            A_1.a(legendPositionNode);
            ChartSerializer.WriteLegendPosition(A_0.LegendPosition, legendPositionNode);
        }
        if (A_0.LegendEntry != null)
        {
            LegendEntryNode legendEntryNode = new LegendEntryNode();
            A_1.a(legendEntryNode);
            ChartSerializer.WriteLegendEntry(A_0.LegendEntry, legendEntryNode, A_2);
        }
        if (A_0.Layout != null)
        {
            LayoutElement layoutElement = new LayoutElement();
            A_1.a(layoutElement);
            ChartSerializer.WriteLayout(A_0.Layout, layoutElement);
        }
        bool? overlay = A_0.Overlay;
        if (overlay.HasValue)
        {
            BoolValueElement3 overlayElement = new BoolValueElement3();
            A_1.a(overlayElement);
            // WriteBoolValue receives the nullable itself; the HasValue check above guarantees it
            // is not empty.
            ChartSerializer.WriteBoolValue(A_0.Overlay, overlayElement);
        }
        if (A_0.ChartShapeProperties != null)
        {
            ShapePropertiesElement shapePropertiesElement = new ShapePropertiesElement();
            A_1.a(shapePropertiesElement);
            // The WriteContext is passed only to the shape and text property writers, which are
            // the only children here that take one.
            ChartSerializer.WriteShapeProperties(A_0.ChartShapeProperties, shapePropertiesElement, A_2);
        }
        if (A_0.TextProperties != null)
        {
            TextBodyElement2 textBodyElement = new TextBodyElement2();
            A_1.a(textBodyElement);
            ChartSerializer.WriteTextBodyAlt(A_0.TextProperties, textBodyElement, A_2);
        }
    }
    /// <summary>
    /// Each recognised child creates a fresh model object that replaces any earlier one on A_1,
    /// while position and overlay are plain nullable values read through out parameters. Children
    /// without a local name or with an unknown one are ignored.
    /// </summary>
    public static void ReadLegend(LegendElement A_0, Legend A_1, PictureProvider A_2)
    {
        foreach (XmlNode node in A_0.ChildNodeArray())
        {
            string text = node.ElementLocalName();
            if (text != null)
            {
                switch (text)
                {
                    case "layout":
                        {
                            A_1.Layout = new Layout();
                            ChartSerializer.ReadLayout((LayoutElement)node, A_1.Layout);
                            break;
                        }
                    case "legendEntry":
                        {
                            A_1.LegendEntry = new LegendEntry();
                            ChartSerializer.ReadLegendEntry((LegendEntryNode)node, A_1.LegendEntry, A_2);
                            break;
                        }
                    case "legendPos":
                        {
                            LegendPositionType? legendPositionType;
                            ChartSerializer.ReadLegendPosition((LegendPositionNode)node, out legendPositionType);
                            A_1.LegendPosition = legendPositionType;
                            break;
                        }
                    case "overlay":
                        {
                            bool? flag;
                            ChartSerializer.ReadBoolValue((BoolValueElement3)node, out flag);
                            A_1.Overlay = flag;
                            break;
                        }
                    case "spPr":
                        {
                            A_1.ChartShapeProperties = new ShapeProperties();
                            ChartSerializer.ReadShapeProperties((ShapePropertiesElement)node, A_1.ChartShapeProperties, A_2);
                            break;
                        }
                    case "txPr":
                        {
                            A_1.TextProperties = new TextBody();
                            ChartSerializer.ReadTextBodyAlt((TextBodyElement2)node, A_1.TextProperties, A_2);
                            break;
                        }
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// The Index check guarantees that WriteIndex never receives an empty int?. Delete and text
    /// properties are each written only when set.
    /// </summary>
    public static void WriteLegendEntry(LegendEntry A_0, LegendEntryNode A_1, WriteContext A_2)
    {
        int? index = A_0.Index;
        if (index != null)
        {
            SeriesIndexElement indexElement = new SeriesIndexElement();
            A_1.a(indexElement);
            ChartSerializer.WriteIndex(A_0.Index, indexElement);
        }
        if (A_0.Delete.HasValue)
        {
            DeleteElement deleteElement = new DeleteElement();
            A_1.a(deleteElement);
            ChartSerializer.WriteDeleteFlag(A_0.Delete, deleteElement);
        }
        if (A_0.TextProperties != null)
        {
            TextBodyElement2 textBodyElement = new TextBodyElement2();
            A_1.a(textBodyElement);
            ChartSerializer.WriteTextBodyAlt(A_0.TextProperties, textBodyElement, A_2);
        }
    }
    /// <summary>
    /// Children may come in any order. An idx or delete element without a value sets the property
    /// to null, overwriting any earlier value.
    /// </summary>
    public static void ReadLegendEntry(LegendEntryNode A_0, LegendEntry A_1, PictureProvider A_2)
    {
        foreach (XmlNode node in A_0.ChildNodeArray())
        {
            string text = node.ElementLocalName();
            if (text != null)
            {
                switch (text)
                {
                    case "txPr":
                        A_1.TextProperties = new TextBody();
                        ChartSerializer.ReadTextBodyAlt((TextBodyElement2)node, A_1.TextProperties, A_2);
                        break;
                    case "delete":
                        {
                            bool? delete;
                            ChartSerializer.ReadDeleteFlag((DeleteElement)node, out delete);
                            A_1.Delete = delete;
                            break;
                        }
                    case "idx":
                        {
                            int? index;
                            ChartSerializer.ReadIndex((SeriesIndexElement)node, out index);
                            A_1.Index = index;
                            break;
                        }
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// LegendPositionType is mapped to LabelPosition2 by underlying number, and ReadLegendPosition
    /// casts back the same way.
    /// </summary>
    public static void WriteLegendPosition(LegendPositionType? A_0, LegendPositionNode A_1)
    {
        if (A_0 != null)
        {
            A_1.a(EnumConverter<LabelPosition2>.b((LabelPosition2)A_0.Value));
        }
    }
    public static void ReadLegendPosition(LegendPositionNode A_0, out LegendPositionType? A_1)
    {
        A_1 = null;
        if (A_0.a() != null && A_0.a().HasValueCore())
        {
            A_1 = new LegendPositionType?((LegendPositionType)A_0.a().a());
        }
    }
    /// <summary>
    /// When A_0.a() returns non-null, one StringPointElement is created, handed to A_1 and filled
    /// from that point.
    /// </summary>
    public static void WriteStringCache(StringPointContainer A_0, MultiLevelLevel A_1)
    {
        if (A_0.a() != null)
        {
            StringPointElement stringPointElement = new StringPointElement();
            A_1.a(stringPointElement);
            ChartSerializer.WriteStringPoint(A_0.a(), stringPointElement);
        }
    }
    /// <summary>
    /// For each pt child, a new StringPoint is passed to A_1.a, and the object then returned by
    /// A_1.a() is filled by ReadStringPoint. Other children are skipped.
    /// </summary>
    public static void ReadStringCache(MultiLevelLevel A_0, StringPointContainer A_1)
    {
        foreach (XmlNode node in A_0.ChildNodeArray())
        {
            string text = node.ElementLocalName();
            if (text != null && text == "pt")
            {
                A_1.a(new StringPoint());
                ChartSerializer.ReadStringPoint((StringPointElement)node, A_1.a());
            }
        }
    }
    /// <summary>
    /// Writes a 3-D line chart in the order grouping, vary colors, series, data labels, drop lines,
    /// gap depth and axis ids, each only when set.
    /// </summary>
    public static void WriteLine3DChart(Valrozo.Documents.Drawing.Charts.Line3DChart A_0, Line3DChartElement A_1, WriteContext A_2)
    {
        if (A_0.Grouping.HasValue)
        {
            GroupingNode groupingNode = new GroupingNode();
            A_1.a(groupingNode);
            ChartSerializer.WriteGroupingType(A_0.Grouping, groupingNode);
        }
        if (A_0.VaryColors.HasValue)
        {
            VaryColorsElement varyColorsElement = new VaryColorsElement();
            A_1.a(varyColorsElement);
            ChartSerializer.WriteFlag(A_0.VaryColors, varyColorsElement);
        }
        // A list that exists but is empty writes no series, because both loops below then run zero
        // times.
        if (A_0.Serieses != null)
        {
            // The first loop only detects whether any series lacks an Index (flag) or an Order
            // (flag2). If even one does, every series is numbered by position. For example,
            // indexes 5, null, 7 cause all three series to receive index elements 0, 1 and 2.
            bool flag = false;
            bool flag2 = false;
            for (int i = 0; i < A_0.Serieses.Count; i++)
            {
                int? index = A_0.Serieses[i].Index;
                if (!index.HasValue)
                {
                    flag = true;
                }
                int? order = A_0.Serieses[i].Order;
                if (!order.HasValue)
                {
                    flag2 = true;
                }
            }
            for (int j = 0; j < A_0.Serieses.Count; j++)
            {
                LineChartSeriesElement seriesElement = new LineChartSeriesElement();
                A_1.a(seriesElement);
                ChartSerializer.WriteLineChartSeries(A_0.Serieses[j], seriesElement, A_2);
                // The substitute index is the series position j, so the third series gets 2. It is
                // handed to the series element after WriteLineChartSeries has run.
                if (flag)
                {
                    UIntValue uintValue = new UIntValue((uint)j);
                    SeriesIndexElement indexElement = new SeriesIndexElement();
                    indexElement.a(uintValue);
                    seriesElement.a(indexElement);
                }
                // Order is substituted independently of Index, so series can keep their own
                // indexes while receiving positional orders, or the other way round.
                if (flag2)
                {
                    UIntValue uintValue = new UIntValue((uint)j);
                    SeriesOrderElement orderElement = new SeriesOrderElement();
                    orderElement.a(uintValue);
                    seriesElement.a(orderElement);
                }
            }
        }
        if (A_0.DataLabels != null)
        {
            DataLabelsElement2 dataLabelsElement = new DataLabelsElement2();
            A_1.a(dataLabelsElement);
            ChartSerializer.WriteDataLabels(A_0.DataLabels, dataLabelsElement, A_2);
        }
        if (A_0.DropLines != null)
        {
            DropLinesNode dropLinesNode = new DropLinesNode();
            A_1.a(dropLinesNode);
            ChartSerializer.WriteChartLines(A_0.DropLines, dropLinesNode, A_2);
        }
        if (A_0.GapDepth.HasValue)
        {
            GapDepthNode gapDepthNode = new GapDepthNode();
            A_1.a(gapDepthNode);
            ChartSerializer.WriteIntValue(A_0.GapDepth, gapDepthNode);
        }
        // Each axis id becomes its own element in list order. It is wrapped in int? only because
        // WriteAxisId takes a nullable.
        if (A_0.AxisIds != null)
        {
            foreach (int value in A_0.AxisIds)
            {
                AxisIdElement axisIdElement = new AxisIdElement();
                A_1.a(axisIdElement);
                ChartSerializer.WriteAxisId(new int?(value), axisIdElement);
            }
        }
    }
    /// <summary>
    /// Rebuilds a 3-D line chart from child nodes in any order. Series and axis ids are appended to
    /// the existing collections, so a reused model object accumulates entries.
    /// </summary>
    public static void ReadLine3DChart(Line3DChartElement A_0, Valrozo.Documents.Drawing.Charts.Line3DChart A_1, PictureProvider A_2)
    {
        foreach (XmlNode node in A_0.ChildNodeArray())
        {
            string text = node.ElementLocalName();
            // Switching on a null local name matches no case, so such nodes are skipped without
            // the explicit null check the other readers use.
            switch (text)
            {
                case "dropLines":
                    A_1.DropLines = new ChartLines();
                    ChartSerializer.ReadChartLines((DropLinesNode)node, A_1.DropLines, A_2);
                    break;
                case "ser":
                    {
                        LineChartSeries lineChartSeries = new LineChartSeries();
                        ChartSerializer.ReadLineChartSeries((LineChartSeriesElement)node, lineChartSeries, A_2);
                        // Series are added in document order, so their position in Serieses
                        // follows the XML rather than any idx or order value.
                        A_1.Serieses.Add(lineChartSeries);
                        break;
                    }
                case "axId":
                    {
                        int? item;
                        ChartSerializer.ReadAxisId((AxisIdElement)node, out item);
                        // An axis id element without a value is dropped instead of adding a
                        // placeholder.
                        if (item != null)
                        {
                            A_1.AxisIds.Add(item.Value);
                        }
                        break;
                    }
                case "dLbls":
                    A_1.DataLabels = new DataLabels();
                    ChartSerializer.ReadDataLabels((DataLabelsElement2)node, A_1.DataLabels, A_2);
                    break;
                case "gapDepth":
                    {
                        ushort? num;
                        ChartSerializer.ReadOptionalUShort((GapDepthNode)node, out num);
                        // Gap depth is read as an unsigned short and widened to int?, keeping null
                        // when the element has no value.
                        A_1.GapDepth = (num == null) ? null : new int?((int)num.GetValueOrDefault());
                        break;
                    }
                case "grouping":
                    {
                        GroupingType? grouping;
                        ChartSerializer.ReadGroupingType((GroupingNode)node, out grouping);
                        A_1.Grouping = grouping;
                        break;
                    }
                case "varyColors":
                    {
                        bool? varyColors;
                        ChartSerializer.ReadFlag((VaryColorsElement)node, out varyColors);
                        A_1.VaryColors = varyColors;
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Writes a 2-D line chart. It shares the grouping, series and axis logic of WriteLine3DChart,
    /// adds high-low lines, up-down bars, show marker and smooth, and has no gap depth.
    /// </summary>
    public static void WriteLineChart(LineChart A_0, LineChartElement A_1, WriteContext A_2)
    {
        if (A_0.Grouping.HasValue)
        {
            GroupingNode groupingNode = new GroupingNode();
            A_1.a(groupingNode);
            ChartSerializer.WriteGroupingType(A_0.Grouping, groupingNode);
        }
        if (A_0.VaryColors.HasValue)
        {
            VaryColorsElement varyColorsElement = new VaryColorsElement();
            A_1.a(varyColorsElement);
            ChartSerializer.WriteFlag(A_0.VaryColors, varyColorsElement);
        }
        // The Count > 0 test has the same effect as the empty-list case in WriteLine3DChart, since
        // both loops would run zero times anyway.
        if (A_0.Serieses != null && A_0.Serieses.Count > 0)
        {
            bool flag = false;
            bool flag2 = false;
            for (int i = 0; i < A_0.Serieses.Count; i++)
            {
                int? index = A_0.Serieses[i].Index;
                if (!index.HasValue)
                {
                    flag = true;
                }
                int? order = A_0.Serieses[i].Order;
                if (!order.HasValue)
                {
                    flag2 = true;
                }
            }
            for (int j = 0; j < A_0.Serieses.Count; j++)
            {
                LineChartSeriesElement seriesElement = new LineChartSeriesElement();
                A_1.a(seriesElement);
                ChartSerializer.WriteLineChartSeries(A_0.Serieses[j], seriesElement, A_2);
                // Same positional substitution as in WriteLine3DChart: once any series lacks an
                // Index or an Order, all series get their position j.
                if (flag)
                {
                    UIntValue uintValue = new UIntValue((uint)j);
                    SeriesIndexElement indexElement = new SeriesIndexElement();
                    indexElement.a(uintValue);
                    seriesElement.a(indexElement);
                }
                if (flag2)
                {
                    UIntValue uintValue = new UIntValue((uint)j);
                    SeriesOrderElement orderElement = new SeriesOrderElement();
                    orderElement.a(uintValue);
                    seriesElement.a(orderElement);
                }
            }
        }
        if (A_0.DataLabels != null)
        {
            DataLabelsElement2 dataLabelsElement = new DataLabelsElement2();
            A_1.a(dataLabelsElement);
            ChartSerializer.WriteDataLabels(A_0.DataLabels, dataLabelsElement, A_2);
        }
        if (A_0.DropLines != null)
        {
            DropLinesNode dropLinesNode = new DropLinesNode();
            A_1.a(dropLinesNode);
            ChartSerializer.WriteChartLines(A_0.DropLines, dropLinesNode, A_2);
        }
        if (A_0.HighLowLines != null)
        {
            HighLowLinesElement highLowLinesElement = new HighLowLinesElement();
            A_1.a(highLowLinesElement);
            // High-low lines go through the wrapper that casts to ChartLinesBase, while drop lines
            // above go straight to WriteChartLines.
            ChartSerializer.WriteHighLowLines(A_0.HighLowLines, highLowLinesElement, A_2);
        }
        if (A_0.UpDownBars != null)
        {
            UpDownBarsElement upDownBarsElement = new UpDownBarsElement();
            A_1.a(upDownBarsElement);
            ChartSerializer.WriteUpDownBars(A_0.UpDownBars, upDownBarsElement, A_2);
        }
        bool? showMarker = A_0.ShowMarker;
        if (showMarker.HasValue)
        {
            // ShowMarker and Smooth both use WriteBoolValue with different element types. Each is
            // written only when it has a value, so false is written but an unset value is not.
            BooleanValueNodeH showMarkerElement = new BooleanValueNodeH();
            A_1.a(showMarkerElement);
            ChartSerializer.WriteBoolValue(A_0.ShowMarker, showMarkerElement);
        }
        if (A_0.Smooth.HasValue)
        {
            SmoothElement smoothElement = new SmoothElement();
            A_1.a(smoothElement);
            ChartSerializer.WriteBoolValue(A_0.Smooth, smoothElement);
        }
        // Axis ids are written last, one element per id in list order, just as in
        // WriteLine3DChart.
        if (A_0.AxisIds != null)
        {
            foreach (int value in A_0.AxisIds)
            {
                AxisIdElement axisIdElement = new AxisIdElement();
                A_1.a(axisIdElement);
                ChartSerializer.WriteAxisId(new int?(value), axisIdElement);
            }
        }
    }
}

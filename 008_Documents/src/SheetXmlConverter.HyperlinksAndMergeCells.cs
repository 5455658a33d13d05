/*
 * Converts spreadsheet model objects to and from their XML node counterparts: header/footer
 * settings, hyperlinks, icon filters and sets, protection-style entries, indexed and recent
 * colors, drawing markers and anchors, merged cells, number formats, outline flags, page breaks
 * and margins. Most Write methods copy each nullable model property that is set into the matching
 * attribute or child of a node and skip unset ones. Most Read methods copy an attribute back only
 * when its accessor is non-null and reports a value, so absent attributes leave the model
 * unchanged. Collection writers create one child node per item, append it to the parent, and fill
 * it with the single-item writer. Collection readers walk the parent's children, match them by
 * local name, and add one new model object per match.
 */
using System.Collections.Generic;
using System;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    /// <summary>
    /// Copies the four boolean flags from the node when present, then scans the node's children and
    /// stores each recognised header or footer text on the model. A flag missing from the node
    /// leaves the model's existing value in place.
    /// </summary>
    public static void ApplyHeaderFooter(HeaderFooterElement A_0, HeaderFooter A_1)
    {
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.AlignWithMargins = new Nullable<Boolean>(A_0.b().a());
        }
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.DifferentFirst = new Nullable<Boolean>(A_0.c().a());
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.DifferentOddEven = new Nullable<Boolean>(A_0.a().a());
        }
        if ((A_0.n() != null) && A_0.n().HasValueCore())
        {
            A_1.ScaleWithDoc = new Nullable<Boolean>(A_0.n().a());
        }
        // Children with a null or unrecognised local name fall through the switch and are skipped.
        // If a name appears twice, the later child's text overwrites the earlier one on the model.
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1;
            if ((text1 = obj1.ElementLocalName()) != null)
            {
                String text2;
                String text3;
                String text4;
                String text5;
                // Each case casts the child to the node type used for that element name, reads its
                // text through an out parameter, and assigns it. The continue moves straight to
                // the next child.
                switch (text1)
                {
                    case "evenFooter":
                        ReadFormulaText((EvenFooterElement) obj1, out text2);
                        A_1.EvenFooter = text2;
                        continue;
                    case "evenHeader":
                        ReadFormulaTextAlternate((EvenHeaderElement) obj1, out text3);
                        A_1.EvenHeader = text3;
                        continue;
                    case "firstFooter":
                        ReadHeaderText((FirstFooterNode) obj1, out text4);
                        A_1.FirstFooter = text4;
                        continue;
                    case "firstHeader":
                        ReadFooterText((FirstHeaderNode) obj1, out text5);
                        A_1.FirstHeader = text5;
                        continue;
                    case "oddFooter":
                        ReadFooterText((OddFooterElement) obj1, out String text6);
                        A_1.OddFooter = text6;
                        continue;
                    case "oddHeader":
                        ReadHeaderText((OddHeaderElement) obj1, out String text7);
                        A_1.OddHeader = text7;
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Forwards to the shared border writer by viewing the edge as a BorderBase, so this edge is
    /// written the same way as other border sides.
    /// </summary>
    public static void ConvertBorderToSource(Border A_0, HorizontalEdge A_1)
    {
        WriteBorder(A_0, (BorderBase) A_1);
    }

    /// <summary>
    /// Forwards to the shared border reader through the BorderBase base type.
    /// </summary>
    public static void ConvertBorderFromSource(HorizontalEdge A_0, Border A_1)
    {
        ReadBorder((BorderBase) A_0, A_1);
    }

    /// <summary>
    /// Copies each non-null string property of the hyperlink into its own attribute setter on the
    /// node, wrapped as a StringValue. A null property produces no call.
    /// </summary>
    public static void WriteHyperlink(Hyperlink A_0, HyperlinkNode A_1)
    {
        if (A_0.Display != null)
        {
            A_1.e(StringValue.a(A_0.Display));
        }
        if (A_0.Id != null)
        {
            A_1.d(StringValue.a(A_0.Id));
        }
        // A link with a relationship id carries its target there; any other keeps it here.
        if (A_0.Location != null && A_0.Id == null)
        {
            A_1.f(StringValue.a(A_0.Location));
        }
        if (A_0.Reference != null)
        {
            A_1.a(StringValue.a(A_0.Reference));
        }
        if (A_0.Tooltip != null)
        {
            A_1.b(StringValue.a(A_0.Tooltip));
        }
    }

    /// <summary>
    /// Reads the five string attributes back, each only when present and holding a value. A link
    /// written with an Id therefore comes back without a Location, because WriteHyperlink omits it,
    /// and the model's Location keeps whatever value it had.
    /// </summary>
    public static void ReadHyperlink(HyperlinkNode A_0, Hyperlink A_1)
    {
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.Display = A_0.b().a();
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.Id = A_0.g().a();
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.Location = A_0.a().a();
        }
        if ((A_0.j() != null) && A_0.j().HasValueCore())
        {
            A_1.Reference = A_0.j().a();
        }
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.Tooltip = A_0.c().a();
        }
    }

    /// <summary>
    /// Null entries are skipped. Each remaining link gets a fresh HyperlinkNode that is appended to
    /// the element and then filled by WriteHyperlink.
    /// </summary>
    public static void WriteHyperlinks(Hyperlinks A_0, HyperlinksElement A_1)
    {
        foreach (Hyperlink obj1 in A_0)
        {
            if (obj1 != null)
            {
                HyperlinkNode obj2 = new HyperlinkNode();
                A_1.a(new XmlNode[] { obj2 });
                WriteHyperlink(obj1, obj2);
            }
        }
    }

    /// <summary>
    /// Only children whose local name is exactly "hyperlink" become model entries, and they are
    /// added in document order. The cast expects such children to be HyperlinkNode instances. Other
    /// children are ignored.
    /// </summary>
    public static void ReadHyperlinks(HyperlinksElement A_0, Hyperlinks A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "hyperlink"))
            {
                Hyperlink obj2 = new Hyperlink();
                ReadHyperlink((HyperlinkNode) obj1, obj2);
                A_1.Add(obj2);
            }
        }
    }

    /// <summary>
    /// Writes IconId as an unsigned attribute and IconSet through the enum converter after casting
    /// it to IconSetType3. For example, IconId 2 is written as 2u.
    /// </summary>
    public static void WriteIconFilter(IconFilter A_0, IconFilterElement A_1)
    {
        if ((A_0.IconId != null))
        {
            A_1.a(UIntValue.a((UInt32) A_0.IconId.Value));
        }
        if ((A_0.IconSet != null))
        {
            A_1.a(EnumConverter<IconSetType3>.b((IconSetType3) A_0.IconSet.Value));
        }
    }

    /// <summary>
    /// Casts the unsigned id back to Int32 and the enum attribute value to IconSetType. Missing
    /// attributes leave the corresponding model properties untouched.
    /// </summary>
    public static void ReadIconFilter(IconFilterElement A_0, IconFilter A_1)
    {
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.IconId = new Nullable<Int32>((Int32) A_0.a().a());
        }
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.IconSet = new Nullable<IconSetType>((IconSetType) A_0.b().a());
        }
    }

    /// <summary>
    /// Writes the icon set type through the enum converter. The Percent, Reverse and ShowValue
    /// flags are each written as a BoolValue only when they are set.
    /// </summary>
    public static void WriteIconSet(IconSet A_0, IconSetElement A_1)
    {
        if ((A_0.IconSetValue != null))
        {
            A_1.a(EnumConverter<IconSetType3>.b((IconSetType3) A_0.IconSetValue.Value));
        }
        if ((A_0.Percent != null))
        {
            A_1.c(BoolValue.a(A_0.Percent.Value));
        }
        if ((A_0.Reverse != null))
        {
            A_1.b(BoolValue.a(A_0.Reverse.Value));
        }
        if ((A_0.ShowValue != null))
        {
            A_1.a(BoolValue.a(A_0.ShowValue.Value));
        }
    }

    /// <summary>
    /// Reads the icon set type and the three flags back. Each is assigned only when its attribute
    /// is present and has a value.
    /// </summary>
    public static void ReadIconSet(IconSetElement A_0, IconSet A_1)
    {
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.IconSetValue = new Nullable<IconSetType>((IconSetType) A_0.c().a());
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.Percent = new Nullable<Boolean>(A_0.a().a());
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.Reverse = new Nullable<Boolean>(A_0.g().a());
        }
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.ShowValue = new Nullable<Boolean>(A_0.b().a());
        }
    }

    /// <summary>
    /// Copies each set protection flag into the node as a BoolValue through its own setter.
    /// Exceptions is handled separately as a list of strings.
    /// </summary>
    public static void WriteIgnoredError(SheetProtection2 A_0, IgnoredErrorXml A_1)
    {
        if ((A_0.LockCells != null))
        {
            A_1.e(BoolValue.a(A_0.LockCells.Value));
        }
        if ((A_0.HideFormulas != null))
        {
            A_1.g(BoolValue.a(A_0.HideFormulas.Value));
        }
        if ((A_0.SelectLockedCells != null))
        {
            A_1.i(BoolValue.a(A_0.SelectLockedCells.Value));
        }
        if ((A_0.FormatCells != null))
        {
            A_1.h(BoolValue.a(A_0.FormatCells.Value));
        }
        if ((A_0.FormatColumns != null))
        {
            A_1.f(BoolValue.a(A_0.FormatColumns.Value));
        }
        if ((A_0.FormatRows != null))
        {
            A_1.c(BoolValue.a(A_0.FormatRows.Value));
        }
        if ((A_0.InsertRows != null))
        {
            A_1.d(BoolValue.a(A_0.InsertRows.Value));
        }
        // When Exceptions is non-null, a new empty list is installed on the node and then filled
        // with one StringValue per string through the node's list accessor. An empty Exceptions
        // list still causes a list to be installed.
        if ((A_0.Exceptions != null))
        {
            A_1.a(new ElementList<StringValue>());
            foreach (String str1 in A_0.Exceptions)
            {
                A_1.j().a().Add(new StringValue(str1));
            }
        }
        if ((A_0.InsertColumns != null))
        {
            A_1.b(BoolValue.a(A_0.InsertColumns.Value));
        }
        if ((A_0.DeleteRows != null))
        {
            A_1.a(BoolValue.a(A_0.DeleteRows.Value));
        }
    }

    /// <summary>
    /// Reads each boolean attribute back when it is present and has a value. Each one maps to the
    /// same-named model property that WriteIgnoredError writes from.
    /// </summary>
    public static void ReadIgnoredError(IgnoredErrorXml A_0, SheetProtection2 A_1)
    {
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.LockCells = new Nullable<Boolean>(A_0.b().a());
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.HideFormulas = new Nullable<Boolean>(A_0.a().a());
        }
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.SelectLockedCells = new Nullable<Boolean>(A_0.c().a());
        }
        if ((A_0.n() != null) && A_0.n().HasValueCore())
        {
            A_1.FormatCells = new Nullable<Boolean>(A_0.n().a());
        }
        if ((A_0.q() != null) && A_0.q().HasValueCore())
        {
            A_1.FormatColumns = new Nullable<Boolean>(A_0.q().a());
        }
        if ((A_0.o() != null) && A_0.o().HasValueCore())
        {
            A_1.FormatRows = new Nullable<Boolean>(A_0.o().a());
        }
        if ((A_0.p() != null) && A_0.p().HasValueCore())
        {
            A_1.InsertRows = new Nullable<Boolean>(A_0.p().a());
        }
        // Exceptions is assigned only when the node's list exists and holds at least one string.
        // An empty list on the node leaves the model's Exceptions unassigned instead of creating
        // an empty list, so a write and read of an empty list do not return an empty list.
        if ((A_0.j() != null) && (A_0.j().a().Count > 0))
        {
            A_1.Exceptions = new List<String>();
            foreach (StringValue obj1 in A_0.j().a())
            {
                A_1.Exceptions.Add(obj1.a());
            }
        }
        if ((A_0.r() != null) && A_0.r().HasValueCore())
        {
            A_1.InsertColumns = new Nullable<Boolean>(A_0.r().a());
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.DeleteRows = new Nullable<Boolean>(A_0.g().a());
        }
    }

    /// <summary>
    /// Appends one IgnoredErrorXml child per non-null entry, in collection order, and fills it with
    /// WriteIgnoredError.
    /// </summary>
    public static void WriteIgnoredErrors(SheetProtectionList A_0, IgnoredErrorsContainer A_1)
    {
        foreach (SheetProtection2 obj1 in A_0)
        {
            if (obj1 != null)
            {
                IgnoredErrorXml obj2 = new IgnoredErrorXml();
                A_1.a(new XmlNode[] { obj2 });
                WriteIgnoredError(obj1, obj2);
            }
        }
    }

    /// <summary>
    /// Builds one SheetProtection2 per "ignoredError" child and adds it in document order. Other
    /// children are ignored.
    /// </summary>
    public static void ReadIgnoredErrors(IgnoredErrorsContainer A_0, SheetProtectionList A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "ignoredError"))
            {
                SheetProtection2 obj2 = new SheetProtection2();
                ReadIgnoredError((IgnoredErrorXml) obj1, obj2);
                A_1.Add(obj2);
            }
        }
    }

    /// <summary>
    /// Appends one RgbColorNode per non-null color and fills it with WriteRgbColor. Palette entries
    /// keep their collection order.
    /// </summary>
    public static void WriteIndexedColors(IndexedColors A_0, IndexedColorsElement A_1)
    {
        foreach (RgbColor obj1 in A_0)
        {
            if (obj1 != null)
            {
                RgbColorNode obj2 = new RgbColorNode();
                A_1.a(new XmlNode[] { obj2 });
                WriteRgbColor(obj1, obj2);
            }
        }
    }

    /// <summary>
    /// Reads "rgbColor" children in document order. The position of each color in the resulting
    /// collection matches its position among those children.
    /// </summary>
    public static void ReadIndexedColors(IndexedColorsElement A_0, IndexedColors A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "rgbColor"))
            {
                RgbColor obj2 = new RgbColor();
                ReadRgbColor((RgbColorNode) obj1, obj2);
                A_1.Add(obj2);
            }
        }
    }

    /// <summary>
    /// Forwards to the general rich-text writer by viewing the segment as RichText and the inline
    /// string node as RichTextBase.
    /// </summary>
    public static void WriteRichText(RichTextSegment A_0, InlineStringNode A_1)
    {
        WriteRichText((RichText) A_0, (RichTextBase) A_1);
    }

    /// <summary>
    /// Forwards to the rich-text run reader through the base types and passes the exporter through
    /// unchanged.
    /// </summary>
    public static void ReadRichText(InlineStringNode A_0, RichTextSegment A_1, SpreadsheetExporter A_2)
    {
        ReadRichTextRuns((RichTextBase) A_0, (RichText) A_1, A_2);
    }

    /// <summary>
    /// Copies the fields into the node: Address and Tooltip as StringValue, IsExternal and Visited
    /// as BoolValue, Column as UIntValue. The setter names repeat, so a(...) and b(...) resolve to
    /// different attributes through C# overload resolution on the argument type.
    /// </summary>
    public static void WriteFont(HyperlinkInfo A_0, FontProperties A_1)
    {
        if ((A_0.Address != null))
        {
            A_1.b(StringValue.a(A_0.Address));
        }
        if ((A_0.IsExternal != null))
        {
            A_1.b(BoolValue.a(A_0.IsExternal.Value));
        }
        if ((A_0.Column != null))
        {
            A_1.a(UIntValue.a(A_0.Column.Value));
        }
        if ((A_0.Visited != null))
        {
            A_1.a(BoolValue.a(A_0.Visited.Value));
        }
        if ((A_0.Tooltip != null))
        {
            A_1.a(StringValue.a(A_0.Tooltip));
        }
    }

    /// <summary>
    /// Reads the five attributes back, each only when present and holding a value. Column stays an
    /// unsigned value and is wrapped in a nullable without conversion.
    /// </summary>
    public static void ReadFont(FontProperties A_0, HyperlinkInfo A_1)
    {
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.Address = A_0.b().a();
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.IsExternal = new Nullable<Boolean>(A_0.g().a());
        }
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.Column = new Nullable<UInt32>(A_0.c().a());
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.Visited = new Nullable<Boolean>(A_0.a().a());
        }
        if ((A_0.j() != null) && A_0.j().HasValueCore())
        {
            A_1.Tooltip = A_0.j().a();
        }
    }

    /// <summary>
    /// Always calls the setter, unlike the other writers. A null input reaches it as a null
    /// BoolValue instead of the call being skipped, and true or false is wrapped first.
    /// </summary>
    public static void WriteNullableBool(Nullable<Boolean> A_0, BoolAttributeTarget A_1)
    {
        BoolValue obj1 = null;
        if (A_0 != null)
        {
            obj1 = BoolValue.a(A_0.Value);
        }
        A_1.a(obj1);
    }

    /// <summary>
    /// Forwards to the shared border writer through BorderBase, the same path the horizontal edge
    /// uses.
    /// </summary>
    public static void WriteBorderSide(Border A_0, LeftEdge A_1)
    {
        WriteBorder(A_0, (BorderBase) A_1);
    }

    /// <summary>
    /// Forwards to the shared border reader through BorderBase.
    /// </summary>
    public static void ReadBorderSide(LeftEdge A_0, Border A_1)
    {
        ReadBorder((BorderBase) A_0, A_1);
    }

    /// <summary>
    /// Appends up to four children, in the order row offset, row index, column index, column
    /// offset, each only when its property is set. The indexes are Int32 on the model and are cast
    /// to UInt32 for the node, so RowIndex 3 is written as 3u. The offsets are passed to
    /// AnchorReader.a as they are.
    /// </summary>
    public static void WriteMarker(Marker A_0, MarkerBase A_1)
    {
        if (A_0.RowOffset != null)
        {
            MarkerRowOffset obj1 = new MarkerRowOffset();
            A_1.a(new XmlNode[] { obj1 });
            AnchorReader.a(A_0.RowOffset, obj1);
        }
        if (A_0.RowIndex != null)
        {
            MarkerRowIndex obj2 = new MarkerRowIndex();
            A_1.a(new XmlNode[] { obj2 });
            AnchorReader.a(new UInt32?((UInt32) A_0.RowIndex.Value), obj2);
        }
        if (A_0.ColumnIndex != null)
        {
            MarkerColumnIndex obj3 = new MarkerColumnIndex();
            A_1.a(new XmlNode[] { obj3 });
            Int32? nullable2 = A_0.ColumnIndex;
            AnchorReader.a(new UInt32?((UInt32) nullable2.Value), obj3);
        }
        if (A_0.ColumnOffset != null)
        {
            MarkerColumnOffset obj4 = new MarkerColumnOffset();
            A_1.a(new XmlNode[] { obj4 });
            AnchorReader.a(A_0.ColumnOffset, obj4);
        }
    }

    /// <summary>
    /// Children are matched by name, so their order in the node does not matter.
    /// </summary>
    public static void ReadMarker(MarkerBase A_0, Marker A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1;
            if ((text1 = obj1.ElementLocalName()) != null)
            {
                UInt32? nullable2;
                Int32? nullable1;
                UInt32? nullable3;
                Int32? nullable4;
                // An index child yields a UInt32? that is cast to Int32 and assigned only when it
                // has a value. An offset child is assigned directly, so an offset child that reads
                // as null sets the offset to null.
                switch (text1)
                {
                    case "col":
                        AnchorReader.a((MarkerColumnIndex) obj1, out nullable2);
                        if (nullable2 != null)
                        {
                            A_1.ColumnIndex = new Nullable<Int32>((Int32) nullable2.Value);
                        }
                        continue;
                    case "colOff":
                        AnchorReader.a((MarkerColumnOffset) obj1, out nullable1);
                        A_1.ColumnOffset = nullable1;
                        continue;
                    case "row":
                        AnchorReader.a((MarkerRowIndex) obj1, out nullable3);
                        if (nullable3 != null)
                        {
                            A_1.RowIndex = new Nullable<Int32>((Int32) nullable3.Value);
                        }
                        continue;
                    case "rowOff":
                        AnchorReader.a((MarkerRowOffset) obj1, out nullable4);
                        A_1.RowOffset = nullable4;
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Writes the range reference attribute only when Reference is non-null.
    /// </summary>
    public static void WriteMergeCell(MergeCell A_0, MergeCellNode A_1)
    {
        if (A_0.Reference != null)
        {
            A_1.a(StringValue.a(A_0.Reference));
        }
    }

    /// <summary>
    /// Reference is assigned only when the attribute exists and has a value, so an empty node
    /// leaves it unchanged.
    /// </summary>
    public static void ReadMergeCell(MergeCellNode A_0, MergeCell A_1)
    {
        if (A_0.a() != null)
        {
            if (A_0.a().HasValueCore())
            {
                A_1.Reference = A_0.a().a();
            }
        }
    }

    /// <summary>
    /// Sets the count attribute from the collection's Count before any children are added. For
    /// example, three merged ranges give a count of 3. It then appends one mergeCell node per
    /// non-null entry.
    /// </summary>
    public static void WriteMergeCells(MergeCells A_0, MergeCellsElement A_1)
    {
        A_1.a(UIntValue.a((UInt32) A_0.Count));
        foreach (MergeCell obj1 in A_0)
        {
            if (obj1 != null)
            {
                MergeCellNode obj2 = new MergeCellNode();
                A_1.a(new XmlNode[] { obj2 });
                WriteMergeCell(obj1, obj2);
            }
        }
    }

    /// <summary>
    /// Adds one MergeCell per "mergeCell" child in document order. The count attribute on the
    /// element is not read, so the collection size comes only from the children.
    /// </summary>
    public static void ReadMergeCells(MergeCellsElement A_0, MergeCells A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "mergeCell"))
            {
                MergeCell obj2 = new MergeCell();
                ReadMergeCell((MergeCellNode) obj1, obj2);
                A_1.Add(obj2);
            }
        }
    }

    /// <summary>
    /// Appends one ColorElement per non-null color, keeping the order of the recent-colors list,
    /// and fills it with WriteColor.
    /// </summary>
    public static void WriteMruColors(MruColors A_0, MruColorsElement A_1)
    {
        foreach (Color obj1 in A_0)
        {
            if (obj1 != null)
            {
                ColorElement obj2 = new ColorElement();
                A_1.a(new XmlNode[] { obj2 });
                WriteColor(obj1, obj2);
            }
        }
    }

    /// <summary>
    /// For each "color" child, ReadColor produces a Color through its out parameter, and that value
    /// is added as returned.
    /// </summary>
    public static void ReadMruColors(MruColorsElement A_0, MruColors A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "color"))
            {
                Color color1;
                ReadColor((ColorElement) obj1, out color1);
                A_1.Add(color1);
            }
        }
    }

    /// <summary>
    /// Copies FormatCode and NumberFormatId between two model objects. A property unset on the
    /// source leaves the destination's value in place, so the call overlays values and does not
    /// fully replace the destination.
    /// </summary>
    public static void CopyNumberingFormat(NumberingFormat A_0, NumberingFormat A_1)
    {
        if ((A_0.FormatCode != null))
        {
            A_1.FormatCode = A_0.FormatCode;
        }
        if ((A_0.NumberFormatId != null))
        {
            A_1.NumberFormatId = new Nullable<Int32>(A_0.NumberFormatId.Value);
        }
    }

    /// <summary>
    /// Writes the format code as a string and the id as an unsigned attribute. For example,
    /// NumberFormatId 164 becomes 164u.
    /// </summary>
    public static void WriteNumberingFormat(NumberingFormat A_0, NumberFormatElement2 A_1)
    {
        if ((A_0.FormatCode != null))
        {
            A_1.a(StringValue.a(A_0.FormatCode));
        }
        if ((A_0.NumberFormatId != null))
        {
            A_1.a(UIntValue.a((UInt32) A_0.NumberFormatId.Value));
        }
    }

    /// <summary>
    /// Reads the code and casts the unsigned id back to Int32, each only when present.
    /// </summary>
    public static void ReadNumberingFormat(NumberFormatElement2 A_0, NumberingFormat A_1)
    {
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.FormatCode = A_0.a().a();
        }
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.NumberFormatId = new Nullable<Int32>((Int32) A_0.b().a());
        }
    }

    /// <summary>
    /// Writes the count attribute from Count, then one numFmt node per entry in collection order.
    /// There is no null check on entries here, unlike the other collection writers.
    /// </summary>
    public static void WriteNumberingFormats(NumberingFormats A_0, NumberingFormatsElement A_1)
    {
        A_1.a(UIntValue.a((UInt32) A_0.Count));
        foreach (NumberingFormat obj1 in A_0)
        {
            NumberFormatElement2 obj2 = new NumberFormatElement2();
            A_1.a(new XmlNode[] { obj2 });
            WriteNumberingFormat(obj1, obj2);
        }
    }

    /// <summary>
    /// Each "numFmt" child is read into a new format. Only formats that end up with a
    /// NumberFormatId are added, so an element with a code but no id is read and dropped.
    /// </summary>
    public static void ReadNumberingFormats(NumberingFormatsElement A_0, NumberingFormats A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "numFmt"))
            {
                NumberingFormat format1 = new NumberingFormat();
                ReadNumberingFormat((NumberFormatElement2) obj1, format1);
                if (format1.NumberFormatId != null)
                {
                    if (format1.NumberFormatId != null)
                    {
                        A_1.Add(format1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the Visible, Expanded and Level attributes when they are set. Start and End go into
    /// two separate single-node children through the a(...) overloads for those node types: Start
    /// is written by WriteMarker and End by WriteMarkerElement.
    /// </summary>
    public static void WriteDrawingAnchor(RangeBounds2 A_0, AnchorElement A_1)
    {
        if ((A_0.Visible != null))
        {
            A_1.a(BoolValue.a(A_0.Visible.Value));
        }
        if ((A_0.Expanded != null))
        {
            A_1.b(BoolValue.a(A_0.Expanded.Value));
        }
        if ((A_0.Level != null))
        {
            A_1.a(UIntValue.a(A_0.Level.Value));
        }
        if ((A_0.Start != null))
        {
            FromMarkerNode obj1 = new FromMarkerNode();
            A_1.a(obj1);
            WriteMarker(A_0.Start, obj1);
        }
        if ((A_0.End != null))
        {
            MarkerElement obj2 = new MarkerElement();
            A_1.a(obj2);
            WriteMarkerElement(A_0.End, obj2);
        }
    }

    /// <summary>
    /// Reads the three attributes when present, then the "from" and "to" children. Each such child
    /// creates a fresh Marker, so a repeated child replaces the earlier marker instead of merging
    /// into it.
    /// </summary>
    public static void ReadDrawingAnchor(AnchorElement A_0, RangeBounds2 A_1)
    {
        if ((A_0.j() != null) && A_0.j().HasValueCore())
        {
            A_1.Visible = new Nullable<Boolean>(A_0.j().a());
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.Expanded = new Nullable<Boolean>(A_0.g().a());
        }
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.Level = new Nullable<UInt32>(A_0.c().a());
        }
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1;
            if ((text1 = obj1.ElementLocalName()) != null)
            {
                switch (text1)
                {
                    case "from":
                        A_1.Start = new Marker();
                        ReadMarker((FromMarkerNode) obj1, A_1.Start);
                        continue;
                    case "to":
                        A_1.End = new Marker();
                        ReadMarkerElement((MarkerElement) obj1, A_1.End);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Sets the node text and also sets an enum attribute that is fixed to ColumnWidthMode.b on
    /// every call.
    /// </summary>
    public static void WriteFooterText(String A_0, OddFooterElement A_1)
    {
        A_1.SetText(A_0);
        A_1.a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
    }

    /// <summary>
    /// Returns the node's Text as it is. Callers such as ApplyHeaderFooter assign it straight to
    /// the model.
    /// </summary>
    public static void ReadFooterText(OddFooterElement A_0, out String A_1)
    {
        A_1 = A_0.Text;
    }

    /// <summary>
    /// Same as WriteFooterText but for the odd-page header node: it sets the text and the same
    /// fixed enum attribute.
    /// </summary>
    public static void WriteHeaderText(String A_0, OddHeaderElement A_1)
    {
        A_1.SetText(A_0);
        A_1.a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
    }

    /// <summary>
    /// Returns the header node's Text as it is.
    /// </summary>
    public static void ReadHeaderText(OddHeaderElement A_0, out String A_1)
    {
        A_1 = A_0.Text;
    }

    /// <summary>
    /// Same pattern as WriteNullableBool for a BoolPropertyTarget: the setter is always called,
    /// with null when the input has no value.
    /// </summary>
    public static void WriteNullableBoolFlag(Nullable<Boolean> A_0, BoolPropertyTarget A_1)
    {
        BoolValue obj1 = null;
        if (A_0 != null)
        {
            obj1 = BoolValue.a(A_0.Value);
        }
        A_1.a(obj1);
    }

    /// <summary>
    /// Writes each of the four nullable flags through its own setter (c, d, b, a) as a BoolValue,
    /// skipping unset ones.
    /// </summary>
    public static void WriteOutlinePr(BorderSides A_0, OutlinePropertiesNode A_1)
    {
        if ((A_0.Top != null))
        {
            A_1.c(BoolValue.a(A_0.Top.Value));
        }
        if ((A_0.Bottom != null))
        {
            A_1.d(BoolValue.a(A_0.Bottom.Value));
        }
        if ((A_0.Left != null))
        {
            A_1.b(BoolValue.a(A_0.Left.Value));
        }
        if ((A_0.Right != null))
        {
            A_1.a(BoolValue.a(A_0.Right.Value));
        }
    }

    /// <summary>
    /// Reads the four flags back through accessors c, g, b and a. Each is assigned only when
    /// present and holding a value.
    /// </summary>
    public static void ReadOutlinePr(OutlinePropertiesNode A_0, BorderSides A_1)
    {
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.Top = new Nullable<Boolean>(A_0.c().a());
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.Bottom = new Nullable<Boolean>(A_0.g().a());
        }
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.Left = new Nullable<Boolean>(A_0.b().a());
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.Right = new Nullable<Boolean>(A_0.a().a());
        }
    }

    /// <summary>
    /// Writes the total count from Count, then the manual break count when it is set, then one brk
    /// node per non-null break in collection order.
    /// </summary>
    public static void WritePageBreaks(PageBreaks A_0, PageBreakBase A_1)
    {
        A_1.a(UIntValue.a((UInt32) A_0.Count));
        if ((A_0.ManualBreakCount != null))
        {
            A_1.b(UIntValue.a(A_0.ManualBreakCount.Value));
        }
        foreach (Break obj1 in A_0)
        {
            if (obj1 != null)
            {
                BreakElement obj2 = new BreakElement();
                A_1.a(new XmlNode[] { obj2 });
                WriteBreak(obj1, obj2);
            }
        }
    }

    /// <summary>
    /// Adds one Break per "brk" child in document order. Neither count attribute is read back into
    /// the collection.
    /// </summary>
    public static void ReadPageBreaks(PageBreakBase A_0, PageBreaks A_1)
    {
        foreach (XmlNode obj1 in A_0.ChildNodeArray())
        {
            String text1 = obj1.ElementLocalName();
            if ((text1 != null) && (text1 == "brk"))
            {
                Break obj2 = new Break();
                ReadBreak((BreakElement) obj1, obj2);
                A_1.Add(obj2);
            }
        }
    }

    /// <summary>
    /// Each set margin is cast to Double and written through its own setter. Unset margins are
    /// omitted.
    /// </summary>
    public static void WritePageMargins(PageMargins A_0, PageMarginsElement2 A_1)
    {
        if (A_0.Bottom != null)
        {
            A_1.c(DoubleValue2.a((Double) A_0.Bottom.Value));
        }
        if (A_0.Footer != null)
        {
            A_1.a(DoubleValue2.a((Double) A_0.Footer.Value));
        }
        if (A_0.Header != null)
        {
            A_1.b(DoubleValue2.a((Double) A_0.Header.Value));
        }
        if (A_0.Left != null)
        {
            A_1.d(DoubleValue2.a((Double) A_0.Left.Value));
        }
        if (A_0.Right != null)
        {
            A_1.f(DoubleValue2.a((Double) A_0.Right.Value));
        }
        if (A_0.Top != null)
        {
            A_1.e(DoubleValue2.a((Double) A_0.Top.Value));
        }
    }

    /// <summary>
    /// Reads each margin attribute back as a nullable Double, only when present and holding a
    /// value. Absent margins keep their current model values.
    /// </summary>
    public static void ReadPageMargins(PageMarginsElement2 A_0, PageMargins A_1)
    {
        if ((A_0.j() != null) && A_0.j().HasValueCore())
        {
            A_1.Bottom = new Nullable<Double>(A_0.j().a());
        }
        if ((A_0.c() != null) && A_0.c().HasValueCore())
        {
            A_1.Footer = new Nullable<Double>(A_0.c().a());
        }
        if ((A_0.g() != null) && A_0.g().HasValueCore())
        {
            A_1.Header = new Nullable<Double>(A_0.g().a());
        }
        if ((A_0.b() != null) && A_0.b().HasValueCore())
        {
            A_1.Left = new Nullable<Double>(A_0.b().a());
        }
        if ((A_0.n() != null) && A_0.n().HasValueCore())
        {
            A_1.Right = new Nullable<Double>(A_0.n().a());
        }
        if ((A_0.a() != null) && A_0.a().HasValueCore())
        {
            A_1.Top = new Nullable<Double>(A_0.a().a());
        }
    }
}

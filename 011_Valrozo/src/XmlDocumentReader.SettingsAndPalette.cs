internal partial class XmlDocumentReader {
    /// <summary>
    /// Copies attributes of a "Styles" element into A_1, casting it to PageSetup for several
    /// members. That cast throws InvalidCastException when A_1 is not a PageSetup. Some attributes
    /// fall back to a default when absent. Several setters sit in bare try/catch blocks, so bad
    /// text or a failing setter leaves the previous value. Other setters are not guarded and
    /// propagate FormatException. The method ends past the whole element.
    /// </summary>
    private void ReadSettingsElement(System.Xml.XmlReader A_0, CellBuilder A_1) {
        int an = default;
        if (A_0 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        if (A_1 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        if (A_0.LocalName != "Styles") {
            throw new System.Xml.XmlException("Styles");
        }
        // When the attribute is absent, PaperSizeKind.a2 is used.
        if (A_0.MoveToAttribute("DefaultRowHeight")) {
            ((PageSetup)A_1).Pen((PaperSizeKind)System.Xml.XmlConvert.ToInt32(A_0.Value));
        } else {
            ((PageSetup)A_1).Pen(PaperSizeKind.a2);
        }
        // The value is clamped to the range 10–400: 5 becomes 10, 1000 becomes 400, and 150 is
        // kept. When the attribute is absent, Step is 100. Non-integer text is not caught here and
        // throws FormatException.
        if (A_0.MoveToAttribute("MaxPercentColorIndex")) {
            an = System.Xml.XmlConvert.ToInt32(A_0.Value);
            if (an > 400) {
                an = 400;
            }
            if (an < 10) {
                an = 10;
            }
            A_1.Step = an;
        } else {
            A_1.Step = 100;
        }
        // Text that is not an integer, or is out of Int32 range, sets Depth to 1 instead of
        // throwing.
        if (A_0.MoveToAttribute("MaxRecordLength")) {
            try {
                A_1.Depth = System.Xml.XmlConvert.ToInt32(A_0.Value);
            } catch {
                A_1.Depth = 1;
            }
        }
        // The bare catch also hides exceptions thrown by SetPageScale itself, not only parse
        // errors.
        if (A_0.MoveToAttribute("ShowGraphics")) {
            try {
                A_1.SetPageScale(System.Xml.XmlConvert.ToInt32(A_0.Value));
            } catch {
            }
        }
        if (A_0.MoveToAttribute("ScaleBarColorIndex")) {
            try {
                A_1.SetBottomMargin(System.Xml.XmlConvert.ToInt32(A_0.Value));
            } catch {
            }
        }
        if (A_0.MoveToAttribute("IsRightToLeft")) {
            try {
                ((PageSetup)A_1).Brush((ProtectionKind)ValueDecoder.a.a(A_0.Value));
            } catch {
            }
        }
        if (A_0.MoveToAttribute("Number")) {
            try {
                ((PageSetup)A_1).Pen((Position2)BrushDecoder.a.a(A_0.Value));
            } catch {
            }
        }
        if (A_0.MoveToAttribute("GridLineColorIndex")) {
            // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0", after trimming
            // whitespace. Anything else throws FormatException, which is not caught.
            A_1.ShowTitle = System.Xml.XmlConvert.ToBoolean(A_0.Value);
        }
        if (A_0.MoveToAttribute("AutoSizeRow")) {
            A_1.IsLinked = System.Xml.XmlConvert.ToBoolean(A_0.Value);
        }
        if (A_0.MoveToAttribute("Orientation")) {
            ((PageSetup)A_1).Gradient = this.ParseOrientation(A_0.Value);
        }
        if (A_0.MoveToAttribute("SnapToGrid")) {
            // The boolean is inverted, so "true" sets ShowLegend to false.
            A_1.ShowLegend = !System.Xml.XmlConvert.ToBoolean(A_0.Value);
        }
        if (A_0.MoveToAttribute("DefaultColumnWidth")) {
            ((PageSetup)A_1).Pattern = this.ParseValueKind(A_0.Value);
        }
        if (A_0.MoveToAttribute("ShowFormulas")) {
            ((PageSetup)A_1).SetPaperBin((int)System.Xml.XmlConvert.ToUInt32(A_0.Value));
        }
        if (A_0.MoveToAttribute("GridLineColor")) {
            A_1.SetColumns((int)System.Xml.XmlConvert.ToUInt32(A_0.Value));
        }
        if (A_0.MoveToAttribute("ZoomX")) {
            A_1.SetPaperKind(System.Xml.XmlConvert.ToInt32(A_0.Value));
        }
        if (A_0.MoveToAttribute("Name")) {
            A_1.b(A_0.Value);
        }
        // MoveToElement returns from the last attribute to the element itself, so Skip moves past
        // the whole element and its children.
        A_0.MoveToElement();
        A_0.Skip();
    }
    /// <summary>
    /// The element name and the attribute name are the same string, "Index". The element must be
    /// named "Index", and its own "Index" attribute, if present, is parsed as a boolean for A_1.d.
    /// Read() then advances exactly one node.
    /// </summary>
    private void ReadFlagElement(System.Xml.XmlReader A_0, CellBuilder A_1) {
        string ao = "Index";
        if (A_0 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        if (A_1 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        if (A_0.LocalName != ao) {
            throw new System.Xml.XmlException();
        }
        if (A_0.MoveToAttribute(ao)) {
            A_1.d(System.Xml.XmlConvert.ToBoolean(A_0.Value));
        }
        A_0.Read();
    }
    /// <summary>
    /// Each child "Color" element supplies a hex ARGB value in its "Color" attribute. The colors
    /// are stored through documentContext.a at consecutive positions counting from 0. Parsing
    /// "FF0000FF" gives the int -16776961, which FromArgb reads as alpha 255, red 0, green 0, blue
    /// 255. Other child elements are passed over without using a position. The loop stops on the
    /// first end element and does not consume it.
    /// </summary>
    private void ReadColorPalette(System.Xml.XmlReader A_0) {
        int an = default;
        System.Drawing.Color ao;
        if (A_0 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        string ar = "Color";
        if (A_0.NodeType != System.Xml.XmlNodeType.Element || A_0.Name != ar) {
            throw new System.Xml.XmlException(ar);
        }
        A_0.Read();
        an = 0;
        while (true) {
            if (A_0.NodeType == System.Xml.XmlNodeType.Element) {
                if (A_0.Name == ar) {
                    // The result of MoveToAttribute is ignored. If the attribute is absent, the
                    // reader stays on the element, whose Value is empty, so int.Parse throws
                    // FormatException.
                    A_0.MoveToAttribute(ar);
                    ao = System.Drawing.Color.FromArgb(int.Parse(A_0.Value, System.Globalization.NumberStyles.HexNumber));
                    documentContext.a(an, ao);
                    an++;
                }
            } else {
                if (A_0.NodeType == System.Xml.XmlNodeType.EndElement) {
                    break;
                }
            }
            A_0.Read();
        }
    }
    /// <summary>
    /// Applies up to five optional attributes of an "Item" element to A_1 in a fixed order. "Value"
    /// names a range that is looked up and then restored. "Shrink" is mapped through the
    /// AlignLookup table to an AlignKind stored as an int. "Rotation" is applied to the worksheet's
    /// window by ApplyModeName. The reader is not advanced and ends on the last attribute it found.
    /// </summary>
    private void ReadItemElement(System.Xml.XmlReader A_0, Worksheet A_1) {
        string an;
        AlignLookup.AlignKind ao;
        LayoutNode ar;
        if (A_0 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        if (A_1 != null) {
        } else {
            throw new System.ArgumentNullException("source");
        }
        if (A_0.LocalName != "Item") {
            throw new System.Xml.XmlException("Item");
        }
        if (A_0.MoveToAttribute("Wrap")) {
            A_1.u(System.Xml.XmlConvert.ToInt32(A_0.Value));
        }
        if (A_0.MoveToAttribute("RepeatTimes")) {
            A_1.SetScrollExtentY(System.Xml.XmlConvert.ToInt32(A_0.Value));
        }
        if (A_0.MoveToAttribute("Value")) {
            an = A_0.Value;
            A_1.RestoreRange(A_1.FindRangeByName(an));
        }
        if (A_0.MoveToAttribute("Shrink")) {
            ao = (AlignLookup.AlignKind)AlignLookup.a.fjx.a(A_0.Value);
            A_1.SetScrollOffsetX((int)ao);
        }
        if (A_0.MoveToAttribute("Rotation")) {
            ar = A_1.GetWindow();
            this.ApplyModeName(ar, A_0.Value);
        }
    }
    /// <summary>
    /// Each of the three accepted strings sets a fixed pair for k and f: "Left" gives (true,
    /// false), "Center" gives (false, false) and "Right" gives (true, true). A null string throws
    /// ArgumentNullException, and any other string throws XmlException.
    /// </summary>
    private void ApplyModeName(LayoutNode A_0, string A_1) {
        if (A_0 == null) {
            throw new System.ArgumentNullException("options");
        }
        string an;
        if ((an = A_1) != null) {
            if (an == "Left") {
                A_0.k(true);
                A_0.f(false);
                return;
            }
            if (an == "Center") {
                A_0.k(false);
                A_0.f(false);
                return;
            }
            if (an == "Right") {
                A_0.k(true);
                A_0.f(true);
                return;
            }
        } else {
            throw new System.ArgumentNullException("value");
        }
        throw new System.Xml.XmlException();
    }
    /// <summary>
    /// Four doubles are read, and the first matching pattern chooses the phase and alignment. All
    /// four equal to 0.5 gives f and a. All equal to 1 gives e and d. The first two equal to 1
    /// gives e and Standard, the last two e and b, and all four NaN gives e and a. Any other mix,
    /// such as (0.5, 1, 0, 0), sets only Direction.Default2. The comparisons are exact
    /// floating-point equality.
    /// </summary>
    private CellFormat ReadMatrixElement(System.Xml.XmlReader A_0) {
        double ao = default;
        double ar = default;
        double at = default;
        double av = default;
        if (A_0 != null) {
        } else {
            throw new System.ArgumentNullException("reader");
        }
        string ax = "Color";
        CellFormat an = new CellFormat();
        an.a(Direction.Default2);
        ao = ReadDoubleAttribute(A_0, ax);
        ar = ReadDoubleAttribute(A_0, ax);
        at = ReadDoubleAttribute(A_0, ax);
        av = ReadDoubleAttribute(A_0, ax);
        if (ao == 0.5 && ar == 0.5 && at == 0.5 && av == 0.5) {
            an.a(Phase.f);
            an.a(Alignment3.a);
        } else {
            if (ao == 1d && ar == 1d && at == 1d && av == 1d) {
                an.a(Phase.e);
                an.a(Alignment3.d);
            } else {
                if (ao == 1d && ar == 1d) {
                    an.a(Phase.e);
                    an.a(Alignment3.Standard);
                } else {
                    if (at == 1d && av == 1d) {
                        an.a(Phase.e);
                        an.a(Alignment3.b);
                    } else {
                        if (double.IsNaN(ao) && double.IsNaN(ar) && double.IsNaN(at) && double.IsNaN(av)) {
                            an.a(Phase.e);
                            an.a(Alignment3.a);
                        }
                    }
                }
            }
        }
        // After one Read(), ReadItemList must return at least two values. The first is copied into
        // b() and the second into f(). Fewer than two items throws ArgumentOutOfRangeException.
        A_0.Read();
        System.Collections.Generic.List<ColorValue> aw = ReadItemList(A_0);
        an.b().CopyFrom(aw[0], true);
        an.f().CopyFrom(aw[1], true);
        return an;
    }
    /// <summary>
    /// The element must be named "Y". An optional "FontIndex" attribute sets a color value through
    /// LookupColorValue. Child "X" and "Border" elements are each read into a new ColorValue seeded
    /// with Alignment2.c and (Alignment2)65 respectively. If a child repeats, the later one
    /// replaces the earlier. A missing child leaves only that default index set on the matching
    /// part.
    /// </summary>
    private CellFormat ReadNodeTree(System.Xml.XmlReader A_0, bool A_1) {
        CellFormat an = default;
        ColorValue ao = default, ar = default;
        string at = default;
        ColorValue av;
        if (A_0 != null) {
        } else {
            throw new System.ArgumentNullException("reader");
        }
        if (A_0.Name != "Y") {
            throw new System.Xml.XmlException(A_0.Name);
        }
        an = new CellFormat();
        if (A_0.MoveToAttribute("FontIndex")) {
            an.a(LookupColorValue(A_0.Value));
        }
        A_0.Read();
        ao = null;
        ar = null;
        while (A_0.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (A_0.NodeType == System.Xml.XmlNodeType.Element) {
                if ((at = A_0.Name) != null) {
                    if (at == "X") {
                        ao = new ColorValue(Alignment2.c);
                        this.ReadStyleProperties(A_0, ao);
                    } else {
                        if (at == "Border") {
                            ar = new ColorValue((Alignment2)65);
                            this.ReadStyleProperties(A_0, ar);
                        }
                    }
                }
            }
            A_0.Read();
        }
        // Consumes the end tag only when the loop stopped on "Y" itself; any other end element is
        // left for the caller.
        if (A_0.Name == "Y") {
            A_0.Read();
        }
        // When A_1 is true and the key is not CellStyleKey.ab, the two parsed values trade places.
        // For example, with only "X" present, X's settings go to f(), and b() receives only the
        // bare Alignment2.c index.
        if (A_1) {
            if (an.a() != CellStyleKey.ab) {
                av = ar;
                ar = ao;
                ao = av;
            }
        }
        if (ar != null) {
            an.f().CopyFrom(ar, true);
        } else {
            an.f().SetIndex((Alignment2)65);
        }
        if (ao != null) {
            an.b().CopyFrom(ao, true);
            return an;
        }
        an.b().SetIndex(Alignment2.c);
        return an;
    }
}

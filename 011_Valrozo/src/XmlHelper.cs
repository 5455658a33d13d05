/*
 * Reads DrawingML-style XML with an XmlReader into chart and cell formatting objects: line
 * formats, pattern, gradient and picture fills, colours with modifiers, and style references.
 * ReadLayer and ReadContainer dispatch on child element names to the shape, brush, gradient-path,
 * image and colour readers. The style readers pass an OptionalSettings gathered from one element
 * on to later sibling elements. Most readers are entered on their start element and leave the
 * reader on the node after that element's end, so the caller's loop can go on without extra reads.
 * Gradient paths are first read as stop collections, then classified by ApplyGradient into a
 * colour code, phase and alignment, and written to a fill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

internal partial class XmlHelper {
    private static Dictionary<KeyValuePair<string, string>, ChartLinePatternCode> LinePatterns = new Dictionary<KeyValuePair<string, string>, ChartLinePatternCode>();
    static XmlHelper() {
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", string.Empty), ChartLinePatternCode.a);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", string.Empty), ChartLinePatternCode.b);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", string.Empty), ChartLinePatternCode.c);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", string.Empty), ChartLinePatternCode.d);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", string.Empty), ChartLinePatternCode.e);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", "hairline"), ChartLinePatternCode.g);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", "lineOrFill"), ChartLinePatternCode.h);
        LinePatterns.Add(new KeyValuePair<string, string>("http://schemas.openxmlformats.org/drawingml/2006/main", "fillOrLine"), ChartLinePatternCode.i);
    }
    /// <summary>
    /// Turns a stop collection into fill settings. The colour code comes from GetColorCode first.
    /// When that gives none, a matching preset page type is searched; a match sets code c and may
    /// mark the stops as reversed. If neither succeeds, the code falls back to b. Phase, alignment
    /// and focus are then derived from the same stops, so the code and the reversed flag must be
    /// settled before the phase is read.
    /// </summary>
    private static void ApplyGradient(RecordCollection vertices, IFillHost target) {
        if (vertices == null) {
            throw new ArgumentNullException("vertices");
        }
        if (target == null) {
            throw new ArgumentNullException("target");
        }
        // Becomes true only when FindPageType matched the inverted copy of the stops; IsFocused
        // uses it for code c.
        bool reversed = false;
        GradientColorCode code = GetColorCode(vertices);
        if (code < 0) {
            PageType pageType = FindPageType(vertices, out reversed);
            if (pageType >= 0) {
                code = GradientColorCode.c;
                ((FillCore) target).a(pageType);
            }
        }
        if (code < 0) {
            code = GradientColorCode.b;
        } else if (code != GradientColorCode.c) {
            // For the two- and three-stop codes, the first stop's colour becomes the back colour
            // and the second stop's colour the other fill colour. GetColorCode gives a
            // non-negative code only for two or three stops, so both indexes exist here.
            target.BackColor().CopyFrom(vertices[0].e(), true);
            target.a().CopyFrom(vertices[1].e(), true);
            ((FillCore) target).a(Direction.Default2);
            ((FillCore) target).a(code);
        }
        ((FillCore) target).a(Direction.Default2);
        // The phase depends on the path kind stored by ReadPathElement, and the alignment is
        // chosen per phase from it.
        Phase phase = GetPhase(vertices);
        ((FillCore) target).c(phase);
        ((FillCore) target).a(GetAlignment(vertices, phase, code, reversed));
        // Only code 0 changes the fill here; every other code leaves the focus as it was.
        ApplyFocus(vertices, code, (FillCore) target);
    }
    /// <summary>
    /// Copies each value the settings carry onto the style. Null settings, or unset nullable
    /// members, leave the style unchanged, so callers can pass the null that ReadStyleReference
    /// gives when it finds no reference element.
    /// </summary>
    internal static void ApplyStyleProperties(CellStyle2 style, OptionalSettings settings) {
        if (settings != null) {
            if (settings.FirstFlag.HasValue) {
                style.Enabled(settings.FirstFlag.Value);
            }
            if (settings.SecondFlag.HasValue) {
                style.Selected(settings.SecondFlag.Value);
            }
            // Ratio has already been scaled by ReadStyleElement, so a contrast of "50" arrives
            // here as 0.5.
            if (settings.Ratio.HasValue) {
                ((IVisualElement) style).Weight((double) settings.Ratio.Value);
            }
            if (settings.Label != null) {
                style.Title(settings.Label);
            }
            if (settings.ThirdFlag.HasValue) {
                style.Hidden(settings.ThirdFlag.Value);
            }
            if (settings.Note != null) {
                style.Self().b(settings.Note);
            }
        }
    }
    /// <summary>
    /// Edge-phase table: focused and ordered gives d, ordered only gives Standard, focused only
    /// gives a, and neither gives b. GetCornerAlignment swaps the results of the last two cases.
    /// </summary>
    private static Alignment3 GetEdgeAlignment(bool focused, bool ordered) {
        if (focused && ordered) {
            return Alignment3.d;
        }
        if (!focused && ordered) {
            return Alignment3.Standard;
        }
        if (focused && !ordered) {
            return Alignment3.a;
        }
        return Alignment3.b;
    }
    /// <summary>
    /// Classifies the stop colours. Two stops give a when their colours are equal and b otherwise.
    /// Three stops give 0 when all three match, and 1 when only the ends match. Any other count, or
    /// three stops whose ends differ, gives -1. Example: red, blue, red gives 1; red, red, blue
    /// gives -1.
    /// </summary>
    private static GradientColorCode GetColorCode(RecordCollection vertices) {
        if (vertices == null) {
            throw new ArgumentNullException("vertices");
        }
        // -1 lies outside the named values and marks "no code"; ApplyGradient tests for it with
        // code < 0.
        GradientColorCode code = (GradientColorCode) (-1);
        int count = vertices.Count;
        if (count == 2) {
            if (vertices[0].e() == vertices[1].e()) {
                return GradientColorCode.a;
            }
            return GradientColorCode.b;
        }
        if (count == 3) {
            BlockEntry first = vertices[0];
            BlockEntry middle = vertices[1];
            BlockEntry last = vertices[2];
            if (first.e() == last.e()) {
                if (first.e() == middle.e()) {
                    code = 0;
                } else {
                    code = (GradientColorCode) 1;
                }
            }
        }
        return code;
    }
    /// <summary>
    /// Kind a is resolved from the stored angle and kind c from the stored bounds; every other kind
    /// gives Ended.
    /// </summary>
    private static Phase GetPhase(RecordCollection points) {
        if (points == null) {
            throw new ArgumentNullException("points");
        }
        Phase phase = Phase.Ended;
        switch (points.GetKind()) {
            case PaperSize.a:
                return GetPhaseFromAngle(points);

            case PaperSize.c:
                return GetRectPhase(points);
        }
        return phase;
    }
    /// <summary>
    /// Picks the fill alignment for a phase. Ended, Empty2 and Terminated use the corner table,
    /// Failed uses the edge table, e matches the bounds against the quadrant rectangles, and f
    /// depends on focus alone. Any other phase gives a.
    /// </summary>
    private static Alignment3 GetAlignment(RecordCollection points, Phase phase, GradientColorCode code, bool reversed) {
        if (points == null) {
            throw new ArgumentNullException("points");
        }
        // Focus depends on the colour code and the reversed flag; order comes from the collection
        // itself.
        bool focused = IsFocused(points, code, reversed);
        bool ordered = points.IsOrdered();
        switch (phase) {
            case Phase.Ended:
            case Phase.Empty2:
            case Phase.Terminated:
                return GetCornerAlignment(focused, ordered);

            case Phase.Failed:
                return GetEdgeAlignment(focused, ordered);

            case Phase.e:
                return FindQuadrant(points.GetBounds());

            case Phase.f:
                if (focused) {
                    return Alignment3.a;
                }
                return Alignment3.b;
        }
        return Alignment3.a;
    }

    /// <summary>
    /// Returns the position of the first quadrant rectangle equal to the bounds, cast to
    /// Alignment3. Example: bounds equal to the third rectangle give (Alignment3)2. No match gives
    /// a.
    /// </summary>
    private static Alignment3 FindQuadrant(Rectangle bounds) {
        Rectangle[] quadrants = PatternFill.QuadrantRects;
        Alignment3 none = Alignment3.a;
        for (int i = 0; i < quadrants.Length; i++) {
            if (quadrants[i] == bounds) {
                return (Alignment3) i;
            }
        }
        return none;
    }
    /// <summary>
    /// Corner-phase table: focused and ordered gives d, ordered only gives Standard, focused only
    /// gives b, and neither gives a.
    /// </summary>
    private static Alignment3 GetCornerAlignment(bool focused, bool ordered) {
        if (focused && ordered) {
            return Alignment3.d;
        }
        if (!focused && ordered) {
            return Alignment3.Standard;
        }
        if (focused && !ordered) {
            return Alignment3.b;
        }
        return Alignment3.a;
    }
    /// <summary>
    /// Looks for the preset page type whose brush stops are equivalent to the given stops, either
    /// as they are or inverted and reversed. Candidates are tried in the order Enum.GetValues
    /// returns them, and the first match wins. The reversed output reports that the inverted copy
    /// matched. The result is -1 when no candidate matches.
    /// </summary>
    private static PageType FindPageType(RecordCollection vertices, out bool reversed) {
        if (vertices == null) {
            throw new ArgumentNullException("vertices");
        }
        PageType[] values = (PageType[]) Enum.GetValues(typeof(PageType));
        // Only the local parameter is reassigned to the split result; the caller's reference is
        // not changed by this assignment.
        if (vertices.IsOrdered()) {
            vertices = vertices.SplitSmallItems();
        }
        // As an out parameter, reversed must be set before any return path.
        reversed = false;
        PageType none = (PageType) (-1);
        RecordCollection inverted = vertices.Copy();
        inverted.InvertAndReverse();
        // Both orientations are tested for each candidate before the next one, so an earlier
        // candidate that matches only inverted still beats a later one that matches directly.
        for (int i = 0; i < values.Length; i++) {
            PageType candidate = values[i];
            RecordCollection pattern = PatternFill.CreateBrushFor(candidate);
            if (pattern.IsEquivalentTo(vertices)) {
                return candidate;
            }
            if (pattern.IsEquivalentTo(inverted)) {
                reversed = true;
                return candidate;
            }
        }
        return none;
    }
    /// <summary>
    /// Maps exact stored values only. 0 gives Empty2, 2700000 gives Terminated and 18900000 gives
    /// Failed. Any other value, such as 2700001, gives Ended.
    /// </summary>
    private static Phase GetPhaseFromAngle(RecordCollection points) {
        if (points == null) {
            throw new ArgumentNullException("points");
        }
        int angle = points.GetVersion();
        if (angle == 0) {
            return Phase.Empty2;
        }
        if (angle == 2700000) {
            return Phase.Terminated;
        }
        if (angle == 18900000) {
            return Phase.Failed;
        }
        return Phase.Ended;
    }

    /// <summary>
    /// Bounds equal to PatternFill.SentinelRect give f. Any other bounds give e, which GetAlignment
    /// then matches against the quadrant rectangles.
    /// </summary>
    private static Phase GetRectPhase(RecordCollection points) {
        if (points == null) {
            throw new ArgumentNullException("points");
        }
        if (points.GetBounds() == PatternFill.SentinelRect) {
            return Phase.f;
        }
        return Phase.e;
    }

    /// <summary>
    /// Code b is never focused, and code c is focused exactly when the stops matched a preset
    /// reversed. Code a is focused when the first stop's a() or f() value is positive. Every other
    /// code, including 0, 1 and -1, gives false.
    /// </summary>
    private static bool IsFocused(RecordCollection points, GradientColorCode code, bool reversed) {
        if (points == null) {
            throw new ArgumentNullException("points");
        }
        switch (code) {
            case GradientColorCode.b:
                return false;

            case GradientColorCode.c:
                return reversed;

            case GradientColorCode.a:
                if ((points[0].a() > 0) || (points[0].f() > 0)) {
                    return true;
                }
                return false;
        }
        return false;
    }
    /// <summary>
    /// Checks that the reader is on a fillRef element and skips its whole subtree; nothing is read
    /// from it.
    /// </summary>
    private static void SkipFillReference(XmlReader reader, IStyleSheet target) {
        if (reader == null) {
            throw new ArgumentNullException("xmlReader");
        }
        if (target == null) {
            throw new ArgumentNullException("target");
        }
        if (reader.LocalName != "fillRef") {
            throw new XmlException("fillRef");
        }
        reader.Skip();
    }
    /// <summary>
    /// XmlConvert.ToBoolean accepts the XML Schema forms "true", "false", "1" and "0". A missing
    /// val attribute throws inside ReadAttributeText.
    /// </summary>
    internal static bool ReadBoolElement(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        return XmlConvert.ToBoolean(ReadAttributeText(reader));
    }
    /// <summary>
    /// Builds an OptionalSettings from the attributes of the current element and from the
    /// fontScheme attribute of a prstTxWarp child. Attributes that are absent leave their nullable
    /// member unset, so ApplyStyleProperties will not touch that property.
    /// </summary>
    internal static OptionalSettings ReadStyleElement(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        OptionalSettings instance = new OptionalSettings();
        if (reader.MoveToAttribute("hasCustomProp")) {
            instance.FirstFlag = new bool?(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute("intensity")) {
            instance.SecondFlag = new bool?(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute("contrast")) {
            // The value is divided by 100, so "75" becomes 0.75.
            instance.Ratio = new float?(XmlConvert.ToSingle(reader.Value) / 100f);
        }
        if (reader.MoveToAttribute("fillStyleList")) {
            // Any value other than exactly "none", including an empty string, sets ThirdFlag to
            // true.
            instance.ThirdFlag = new bool?(reader.Value != "none");
        }
        if (reader.MoveToAttribute("clrScheme")) {
            instance.Note = reader.Value;
        }
        // The reader must return from the attribute before IsEmptyElement is tested, because
        // IsEmptyElement reads false while the reader is on an attribute.
        reader.MoveToElement();
        if (reader.IsEmptyElement) {
            reader.Read();
            return instance;
        }
        reader.Read();
        // Every child, matched or not, is skipped whole, so the loop resumes at the next sibling.
        // If several prstTxWarp children carry fontScheme, the last one sets the label.
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            if (reader.LocalName == "prstTxWarp") {
                if (reader.MoveToAttribute("fontScheme")) {
                    instance.Label = reader.Value;
                }
                reader.MoveToElement();
            }
            reader.Skip();
        }
        // Consumes the end tag so the reader leaves on the node after this element.
        reader.Read();
        return instance;
    }
    /// <summary>
    /// XmlConvert parses invariantly, so "1.5" needs a dot whatever the current culture.
    /// </summary>
    internal static double ReadDoubleElement(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        return XmlConvert.ToDouble(ReadAttributeText(reader));
    }
    /// <summary>
    /// Reads a path container into a stop collection. The path child creates the collection, and
    /// the evenOddRule and lnTo children then set its kind, stored value and bounds, so they rely
    /// on the path child coming first.
    /// </summary>
    internal static RecordCollection ReadPathElement(XmlReader reader, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != "lnTo") {
            throw new XmlException("lnTo");
        }
        RecordCollection instance = null;
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Read();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == "path") {
                instance = ReadGradientStops(reader, document);
            } else if (localName == "evenOddRule") {
                instance.SetKind(PaperSize.a);
                reader.MoveToAttribute("evenOddRule");
                // This number is the value GetPhaseFromAngle later compares; the kind is set to a
                // at the same time so that GetPhase routes to that comparison.
                instance.SetVersion(int.Parse(reader.Value));
                // Read only moves past the start tag, so this branch expects the evenOddRule child
                // to be empty.
                reader.Read();
            } else if (localName == "lnTo") {
                ReadPathBounds(reader, instance);
            } else {
                reader.Skip();
            }
        }
        reader.Read();
        return instance;
    }

    /// <summary>
    /// Sets the path kind by looking up the pt attribute through PathKindNames. For a non-empty
    /// element it then reads a first pt child's integer attributes (0 when absent) into a rectangle
    /// via Rectangle.FromLTRB. The two final Reads move past that child and the closing tag.
    /// </summary>
    private static void ReadPathBounds(XmlReader reader, RecordCollection path) {
        // Captured before MoveToAttribute, because IsEmptyElement reads false once the reader is
        // on an attribute.
        bool isEmptyElement = reader.IsEmptyElement;
        reader.MoveToAttribute("pt");
        path.SetKind((PaperSize) PathKindNames.a.a(reader.Value));
        if (isEmptyElement) {
            return;
        }
        reader.Read();
        // When the first child is not pt, the method returns with the reader still on that child,
        // and the caller's loop handles it.
        if (reader.LocalName != "pt") {
            return;
        }
        int left = 0;
        if (reader.MoveToAttribute("x")) {
            left = int.Parse(reader.Value);
        }
        int top = 0;
        if (reader.MoveToAttribute("y")) {
            top = int.Parse(reader.Value);
        }
        int right = 0;
        if (reader.MoveToAttribute("x")) {
            right = int.Parse(reader.Value);
        }
        int bottom = 0;
        if (reader.MoveToAttribute("y")) {
            bottom = int.Parse(reader.Value);
        }
        path.SetBounds(Rectangle.FromLTRB(left, top, right, bottom));
        reader.Read();
        reader.Read();
    }
    /// <summary>
    /// Reads one stop: an optional artmType position (-1 when absent), followed by a single colour
    /// child.
    /// </summary>
    private static BlockEntry ReadGradientStop(XmlReader reader, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != "lineTo") {
            throw new XmlException("lineTo");
        }
        int position = -1;
        if (reader.MoveToAttribute("artmType")) {
            position = XmlConvert.ToInt32(reader.Value);
        }
        // Steps from the start tag to the first child, which ReadAnyColor expects to be a colour
        // element. An unknown element is skipped and yields Color.Empty with -1 for alpha, tint
        // and shade.
        reader.Read();
        int alpha;
        int tint;
        int shade;
        Color startColor = ReadAnyColor(reader, out alpha, out tint, out shade, document);
        // Consumes the lineTo end tag, so each stop is expected to hold exactly one colour child.
        reader.Read();
        return new BlockEntry((ColorValue) startColor, position, alpha, tint, shade);
    }
    /// <summary>
    /// Collects one BlockEntry per lineTo child in document order, so index 0 is the first stop
    /// used by GetColorCode, IsFocused and ApplyFocus. Other elements are entered with Read rather
    /// than skipped, so lineTo elements nested inside them are collected as well.
    /// </summary>
    private static RecordCollection ReadGradientStops(XmlReader reader, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != "path") {
            throw new XmlException("path");
        }
        reader.Read();
        RecordCollection instance = new RecordCollection();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Read();
                continue;
            }
            if (reader.LocalName == "lineTo") {
                BlockEntry entry = ReadGradientStop(reader, document);
                instance.Add(entry);
            } else {
                reader.Read();
            }
        }
        reader.Read();
        return instance;
    }
    internal static int ReadIntElement(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        // Parses invariantly; a value such as "80000" is returned as is, leaving scaling to the
        // caller.
        return XmlConvert.ToInt32(ReadAttributeText(reader));
    }
    /// <summary>
    /// Delegates with keepAutomatic false, so the shape's IsEnabled flag is always cleared.
    /// </summary>
    internal static void ReadShapeBody(XmlReader reader, StyleDescriptor shape, XmlDocumentReader document) {
        ReadShapeBody(reader, shape, false, document);
    }
    /// <summary>
    /// Reads a chart line (LINEFORMAT): its weight from the width (in EMU, 12700 a point), none when it has no fill,
    /// its colour, and its dash pattern; a line read is no longer automatic.
    /// </summary>
    internal static void ReadShapeBody(XmlReader reader, StyleDescriptor shape, bool keepAutomatic, XmlDocumentReader document) {
        const int key = 35;
        if (reader.MoveToAttribute(Module.Decode("", key))) {
            // Example: 19050 EMU / 12700 = 1.5 points, which falls between 1 and 2 and gives
            // Layer1. 3175 EMU is exactly 0.25 points and still gives Unset, because each bound is
            // inclusive.
            double points = XmlConvert.ToInt64(reader.Value) / 12700.0;
            shape.FillPattern = points <= 0.25 ? ChartLayerKind.Unset : points <= 1 ? ChartLayerKind.Layer0 : points <= 2 ? ChartLayerKind.Layer1 : ChartLayerKind.Layer2;
        }
        reader.MoveToElement();
        // With keepAutomatic true, IsEnabled is left as it was.
        if (!keepAutomatic) {
            shape.IsEnabled = false;
        }
        // The flag is read after MoveToElement, because it reads false on an attribute.
        if (reader.IsEmptyElement) {
            reader.Read();
            return;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", key)) {
                shape.LineStyle = ChartLinePatternCode.None;
                reader.Skip();
            } else if (localName == Module.Decode("", key) && !reader.IsEmptyElement) {
                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        // Each element child is read as a colour and overwrites the previous one,
                        // so the last colour child wins.
                        shape.FillColor = ReadColor(reader, document);
                    } else {
                        reader.Skip();
                    }
                }
                reader.Read();
            } else if (localName == Module.Decode("", key)) {
                // The val text is looked up in DashNames, and its position becomes the pattern
                // code. An unmatched name leaves the line style unchanged; ReadAttributeText has
                // already advanced the reader.
                int index = Array.IndexOf(DashNames, ReadAttributeText(reader));
                if (index >= 0) {
                    shape.LineStyle = (ChartLinePatternCode)index;
                }
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>The names of the dash patterns, in <see cref="ChartLinePatternCode"/> order.</summary>
    private static readonly string[] DashNames = new string[] {
        Module.Decode("", 36), Module.Decode("", 36), Module.Decode("", 36), Module.Decode("", 36), Module.Decode("", 36),
        Module.Decode("", 36), Module.Decode("", 36), Module.Decode("", 36), Module.Decode("", 36)
    };
    /// <summary>
    /// Checks that the reader is on an lnRef element and skips its whole subtree without reading
    /// it.
    /// </summary>
    private static void SkipLineReference(XmlReader reader, IStyleSheet target) {
        if (reader == null) {
            throw new ArgumentNullException("xmlReader");
        }
        if (target == null) {
            throw new ArgumentNullException("target");
        }
        if (reader.LocalName != "lnRef") {
            throw new XmlException("lnRef");
        }
        reader.Skip();
    }
    /// <summary>
    /// Returns the settings of an lnRef child, or null for an empty element or one without such a
    /// child. When there are several lnRef children, the last one wins.
    /// </summary>
    private static OptionalSettings ReadStyleReference(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        OptionalSettings instance = null;
        if (reader.IsEmptyElement) {
            reader.Read();
            return instance;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            if (reader.LocalName == "lnRef") {
                instance = ReadStyleElement(reader);
            } else {
                reader.Skip();
            }
        }
        reader.Read();
        return instance;
    }
    /// <summary>
    /// Applies the settings to the node and then reads its children. Nested ln elements go to
    /// ReadStyleNode, and refStyle text is appended to the node's name.
    /// </summary>
    private static void ReadStyledLine(XmlReader reader, IDocumentNode node, XmlDocumentReader document, OptionalSettings settings) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (node == null) {
            throw new ArgumentNullException("node");
        }
        if (reader.LocalName != "ln") {
            throw new XmlException("ln");
        }
        reader.Read();
        // Applied before the children are read. A nested ln applies the settings again and then
        // reads its own attributes, so attribute values end up taking precedence.
        ApplyStyleProperties((CellStyle2) node, settings);
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == "ln") {
                ReadStyleNode(reader, node, document, settings);
            } else if (localName == "refStyle") {
                // ReadElementString returns the text and moves past the element; names "A" and "B"
                // give "AB".
                node.Name(node.Name() + reader.ReadElementString());
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Applies inherited settings, then overrides them with the element's own attributes, then
    /// reads a title child and a colour list child.
    /// </summary>
    internal static void ReadStyleNode(XmlReader reader, IDocumentNode node, XmlDocumentReader document, OptionalSettings settings) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (node == null) {
            throw new ArgumentNullException("node");
        }
        // This comes before the attribute reads so that any attribute present replaces the
        // inherited value.
        ApplyStyleProperties((CellStyle2) node, settings);
        if (reader.MoveToAttribute("w")) {
            node.Enabled(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute("hasCustomProp")) {
            node.Selected(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute("algn")) {
            // Any algn value other than "ctr" marks the node hidden.
            node.Hidden(reader.Value != "ctr");
        }
        // The integer is divided by 100.0, so "150" becomes a weight of 1.5.
        if (reader.MoveToAttribute("compoundLineStyle")) {
            ((IVisualElement) node).Weight(int.Parse(reader.Value) / 100.0);
        }
        // Only the two recognised cap values change the alignment; any other value leaves it
        // unchanged.
        if (reader.MoveToAttribute("cap")) {
            if (reader.Value == Module.Decode("", 8)) {
                node.Alignment(Direction2.Both2);
            } else if (reader.Value == "rnd") {
                node.Alignment(Direction2.Horizontal);
            }
        }
        reader.MoveToElement();
        // Skip consumes the whole empty element, leaving the reader on the next node.
        if (reader.IsEmptyElement) {
            reader.Skip();
            return;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 8)) {
                // MoveToElement returns from the attribute so that Skip jumps over the whole
                // child, not just the attribute.
                if (reader.MoveToAttribute("p")) {
                    node.Title(reader.Value);
                    reader.MoveToElement();
                }
                reader.Skip();
            } else if (localName == Module.Decode("", 8)) {
                ReadRefList(reader, document, node.cm());
            } else {
                reader.Skip();
            }
        }
        // On the end tag, Skip moves past it just as Read would.
        reader.Skip();
    }
    /// <summary>
    /// Reads a list whose reference children produce settings that are passed to every following ln
    /// sibling.
    /// </summary>
    private static void ReadStyleList(XmlReader reader, IDocumentNode node, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (node == null) {
            throw new ArgumentNullException("node");
        }
        if (reader.LocalName != Module.Decode("", 6)) {
            throw new XmlException(Module.Decode("", 6));
        }
        reader.Read();
        // Stays null until a reference child is read, so an ln before any reference gets null
        // settings, which ApplyStyleProperties ignores. A later reference replaces the settings
        // for the ln elements after it.
        OptionalSettings instance = null;
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 6)) {
                instance = ReadStyleReference(reader);
            } else if (localName == "ln") {
                ReadStyledLine(reader, node, document, instance);
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Reads a pattern fill: a preset code from the val attribute plus background and foreground
    /// colours from the bgClr and fgClr children.
    /// </summary>
    internal static void ReadBrushNode(XmlReader reader, FillCore fill, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != "patternFill") {
            throw new XmlException("patternFill");
        }
        string val = null;
        if (reader.MoveToAttribute("val")) {
            val = reader.Value;
        }
        PropertyCodes prstPat;
        if (val != null) {
            // A present val is mapped through AsiRegistrar.Instance; an absent one uses code 28.
            // The numeric code is then carried unchanged into BorderKind by the cast.
            prstPat = (PropertyCodes) AsiRegistrar.Instance.a(val);
        } else {
            prstPat = (PropertyCodes) 28;
        }
        BorderKind kind = (BorderKind) prstPat;
        fill.b(kind);
        reader.MoveToElement();
        if (reader.IsEmptyElement) {
            reader.Read();
            return;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            int alpha;
            int tint;
            int shade;
            if (localName == "bgClr") {
                // Read enters the colour child, ReadAnyColor consumes that child, and the final
                // Read consumes the bgClr end tag. The alpha, tint and shade outputs are discarded
                // here.
                reader.Read();
                Color color = ReadAnyColor(reader, out alpha, out tint, out shade, document);
                fill.b(color);
                reader.Read();
            } else if (localName == "fgClr") {
                // The same sequence as for bgClr, except that the colour goes to the other fill
                // setter.
                reader.Read();
                Color color = ReadAnyColor(reader, out alpha, out tint, out shade, document);
                fill.a(color);
                reader.Read();
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Loads the image referenced by a blip child and sets it as the fill's background image.
    /// </summary>
    internal static void ReadImageNode(XmlReader reader, FillCore fill, ItemRegistry registry, DocumentPackage package) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (fill == null) {
            throw new ArgumentNullException("fill");
        }
        if (reader.LocalName != Module.Decode("", 14)) {
            throw new XmlException(Module.Decode("", 14));
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            // Only blip elements with an r:embed relationship id are used; the id is resolved
            // through the registry.
            if ((reader.LocalName == "blip") && reader.MoveToAttribute("embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")) {
                string id = reader.Value;
                Descriptor descriptor = registry.d(id);
                // The image path is built from the registry's part name with its last two segments
                // removed. Example: "xl/charts/chart1.xml" becomes "xl", which is combined with
                // the descriptor key. The name must contain at least two '/' characters.
                string path = registry.Name;
                int index = path.LastIndexOf('/');
                path = path.Substring(0, index);
                index = path.LastIndexOf('/');
                path = DocumentPackage.CombinePath(path.Substring(0, index), descriptor.Key);
                Image image = package.LoadImage(path);
                fill.a(image, "backgroundImage");
            }
            // Returns from the embed attribute so that Skip jumps over the whole child; every
            // child, blip or not, is skipped this way.
            reader.MoveToElement();
            reader.Skip();
        }
        reader.Read();
    }
    /// <summary>
    /// Reads an lnStyle element. fillRef and lnRef children are checked and skipped, and style-list
    /// children go to ReadStyleList.
    /// </summary>
    private static void ReadStyleMatrix(XmlReader reader, IDocumentNode node, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (node == null) {
            throw new ArgumentNullException("node");
        }
        if (reader.LocalName != "lnStyle") {
            throw new XmlException("lnStyle");
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == "fillRef") {
                SkipFillReference(reader, (IStyleSheet) node);
            } else if (localName == "lnRef") {
                SkipLineReference(reader, (IStyleSheet) node);
            } else if (localName == Module.Decode("", 2)) {
                ReadStyleList(reader, node, document);
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Reads a colour and discards the alpha output.
    /// </summary>
    internal static Color ReadColor(XmlReader reader, XmlDocumentReader document) {
        int alpha;
        return ReadColorWithAlpha(reader, out alpha, document);
    }
    /// <summary>
    /// Resolves the colour named by val through the document, then applies each modifier child in
    /// document order to the result of the one before, so the order of children changes the result.
    /// The alpha output is always 0.
    /// </summary>
    internal static Color ReadColorWithAlpha(XmlReader reader, out int alpha, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException();
        }
        if (reader.LocalName != "rotWithShape") {
            throw new XmlException("rotWithShape");
        }
        // Captured before MoveToAttribute, because IsEmptyElement reads false on an attribute.
        bool isEmptyElement = reader.IsEmptyElement;
        alpha = 0;
        string name = null;
        if (reader.MoveToAttribute("val")) {
            name = reader.Value;
        }
        Color color = document.GetNamedColor(name);
        reader.MoveToElement();
        if (!isEmptyElement) {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement) {
                if (reader.NodeType != XmlNodeType.Element) {
                    reader.Skip();
                    continue;
                }
                string localName = reader.LocalName;
                double hue;
                double saturation;
                double luminance;
                if (localName == "satMod") {
                    int modulation = ReadIntElement(reader);
                    XmlDocumentReader.ColorToHsl(color, out hue, out saturation, out luminance);
                    // Modulation is in 100000ths: 80000 multiplies saturation by 0.8, so 0.5
                    // becomes 0.4.
                    saturation *= modulation / 100000.0;
                    color = XmlDocumentReader.HslToColor(hue, saturation, luminance);
                } else if (localName == "satOff") {
                    int offset = ReadIntElement(reader);
                    XmlDocumentReader.ColorToHsl(color, out hue, out saturation, out luminance);
                    // Offset is in 100000ths: a saturation of 0.5 becomes 50000, plus 10000 gives
                    // 0.6. The int cast drops any fraction below 1/100000.
                    int current = (int) (saturation * 100000.0);
                    saturation = (current + offset) / 100000.0;
                    color = XmlDocumentReader.HslToColor(hue, saturation, luminance);
                } else if (localName == Module.Decode("", 10)) {
                    int modulation = ReadIntElement(reader);
                    XmlDocumentReader.ColorToHsl(color, out hue, out saturation, out luminance);
                    // Luminance is scaled in the same 100000ths; 50000 halves it.
                    luminance *= modulation / 100000.0;
                    color = XmlDocumentReader.HslToColor(hue, saturation, luminance);
                } else if (localName == "endPos") {
                    // The value is read as a double and passed unscaled to ShadeColor.
                    double shade = ReadDoubleElement(reader);
                    color = XmlDocumentReader.ShadeColor(color, shade);
                } else if (localName == "ang") {
                    // The value is divided by 100000 before scaling, so 50000 becomes a factor of
                    // 0.5.
                    double factor = ReadIntElement(reader) / 100000.0;
                    color = document.ScaleColor(color, factor);
                } else {
                    reader.Skip();
                }
            }
        }
        // Moves past an empty element, or past the end tag after the modifier loop.
        reader.Read();
        return color;
    }
    /// <summary>
    /// Reads a formatting container and hands each recognised child to the line, page-section,
    /// pattern, gradient or image reader, writing into the parts the link exposes.
    /// </summary>
    internal static void ReadContainer(XmlReader reader, IWorkbookLink link, DocumentPackage package, ItemRegistry registry) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != Module.Decode("", 13)) {
            throw new XmlException(Module.Decode("", 13));
        }
        if (link == null) {
            throw new ArgumentNullException("link");
        }
        // The package's serializer resolves named colours for every colour reader called below.
        XmlDocumentReader document = package.Serializer;
        if (reader.IsEmptyElement) {
            reader.Read();
            return;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 13)) {
                ReadShapeBody(reader, link.GetPrimary(), document);
            } else if (localName == Module.Decode("", 13)) {
                ReadPageSection(reader, link.GetSecondary(), document);
            } else if (localName == Module.Decode("", 13)) {
                ReadBrushNode(reader, (FillCore) link.GetTertiary(), document);
            } else if (localName == Module.Decode("", 13)) {
                ApplyGradient(ReadPathElement(reader, document), link.GetTertiary());
            } else if (localName == Module.Decode("", 13)) {
                ReadImageNode(reader, (FillCore) link.GetTertiary(), registry, package);
            } else if (localName == Module.Decode("", 13)) {
                // This child only sets a fixed key on the secondary part; its content is skipped.
                link.GetSecondary().a(CellStyleKey.n);
                reader.Skip();
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Reads a colour list into the colour value the sink provides.
    /// </summary>
    internal static void ReadPageSection(XmlReader reader, EventSink sink, XmlDocumentReader document) {
        if (sink == null) {
            throw new ArgumentNullException("sink");
        }
        ReadRefList(reader, document, sink.n());
    }
    /// <summary>
    /// Sets the target's ARGB from each RGB or named colour child in turn, so the last colour child
    /// wins.
    /// </summary>
    internal static void ReadRefList(XmlReader reader, XmlDocumentReader document, ColorValue target) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != Module.Decode("", 11)) {
            throw new XmlException(Module.Decode("", 11));
        }
        if (reader.IsEmptyElement) {
            reader.Read();
            return;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Read();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 11)) {
                target.SetArgb(ReadColorValue(reader));
            } else if (localName == "rotWithShape") {
                target.SetArgb(ReadColor(reader, document));
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>Reads an RGB colour (its hex value) and the alpha, tint and shade its children give, each in thousandths of a percent (-1 for none).</summary>
    private static Color ReadRgbColor(XmlReader reader, out int alpha, out int tint, out int shade) {
        // The key is only the argument to Module.Decode; it is used for the attribute and for
        // every child name here.
        const int key = 25;
        alpha = -1;
        tint = -1;
        shade = -1;
        int argb = 0;
        // Parsed as hexadecimal with the invariant culture, so "FF8000" becomes 0xFF8000.
        if (reader.MoveToAttribute(Module.Decode("", key))) {
            argb = int.Parse(reader.Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
        }
        reader.MoveToElement();
        if (reader.IsEmptyElement) {
            reader.Read();
        } else {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement) {
                if (reader.NodeType != XmlNodeType.Element) {
                    reader.Read();
                    continue;
                }
                string localName = reader.LocalName;
                if (localName == Module.Decode("", key)) {
                    alpha = ReadIntElement(reader);
                } else if (localName == Module.Decode("", key)) {
                    tint = ReadIntElement(reader);
                } else if (localName == Module.Decode("", key)) {
                    shade = ReadIntElement(reader);
                } else {
                    reader.Skip();
                }
            }
            reader.Read();
        }
        // Alpha is in 100000ths: 50000 gives 50000 * 255 / 100000 = 127 after integer division.
        // When no alpha child was present the colour is fully opaque (255).
        int opacity = alpha < 0 ? 255 : alpha * 255 / 100000;
        // Only the RGB part of the parsed value is kept; opacity comes from the alpha child alone.
        return Color.FromArgb(opacity, Color.FromArgb(argb));
    }
    /// <summary>
    /// Opacity is already folded into the returned colour; the tint and shade outputs are
    /// discarded.
    /// </summary>
    internal static Color ReadColorValue(XmlReader reader) {
        int alpha;
        int tint;
        int shade;
        return ReadRgbColor(reader, out alpha, out tint, out shade);
    }
    /// <summary>
    /// Reads a layer element. Style-section children go to ReadStyleSection, and gradFill children
    /// are read as a container against the node's border frame.
    /// </summary>
    internal static void ReadLayer(XmlReader reader, IDocumentNode node, DocumentPackage package, ItemRegistry registry) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (node == null) {
            throw new ArgumentNullException("node");
        }
        if (reader.LocalName != Module.Decode("", 3)) {
            throw new XmlException(Module.Decode("", 3));
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 3)) {
                ReadStyleSection(reader, node, package.Serializer);
            } else if (localName == "gradFill") {
                ChartFrameCore frame = node.Border();
                // Wraps the frame's parts as the primary, secondary and fill-host services that
                // ReadContainer writes into.
                IWorkbookLink link = new ResolvedServices(frame.ai(), frame.c(), frame.a() as IFillHost);
                ReadContainer(reader, link, package, registry);
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Reads a section whose lnStyle children are passed to ReadStyleMatrix; all other children are
    /// skipped.
    /// </summary>
    private static void ReadStyleSection(XmlReader reader, IDocumentNode node, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (node == null) {
            throw new ArgumentNullException("node");
        }
        if (reader.LocalName != Module.Decode("", 18)) {
            throw new XmlException(Module.Decode("", 18));
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            if (reader.LocalName == "lnStyle") {
                ReadStyleMatrix(reader, node, document);
            } else {
                reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Returns the val attribute and then calls Read from the attribute position. This moves to the
    /// node after the start tag: past an empty element, or into the first child of a non-empty one.
    /// It throws when val is missing.
    /// </summary>
    internal static string ReadAttributeText(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.MoveToAttribute("val")) {
            string value = reader.Value;
            reader.Read();
            return value;
        }
        throw new XmlException();
    }
    /// <summary>
    /// Dispatches on the current element name to the RGB or the named-colour reader. Any other
    /// element is skipped and gives Color.Empty, with -1 for alpha, tint and shade.
    /// </summary>
    private static Color ReadAnyColor(XmlReader reader, out int alpha, out int tint, out int shade, XmlDocumentReader document) {
        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        Color empty = Color.Empty;
        alpha = -1;
        tint = -1;
        shade = -1;
        string localName = reader.LocalName;
        if (localName == Module.Decode("", 15)) {
            return ReadRgbColor(reader, out alpha, out tint, out shade);
        }
        if (localName == "rotWithShape") {
            return ReadColorWithAlpha(reader, out alpha, document);
        }
        reader.Skip();
        return empty;
    }
    /// <summary>
    /// For code 0, sets the fill focus from the first two stops' a() and f() values, both in
    /// 100000ths.
    /// </summary>
    private static void ApplyFocus(RecordCollection vertices, GradientColorCode code, FillCore fill) {
        if (vertices == null) {
            throw new ArgumentNullException("vertices");
        }
        if (fill == null) {
            throw new ArgumentNullException("fill");
        }
        if (code == 0) {
            int outer = Math.Max(vertices[0].f(), vertices[1].f());
            int inner = Math.Max(vertices[0].a(), vertices[1].a());
            double focus;
            if (inner > 0) {
                // The larger a() value wins: 30000 gives a focus of 0.3.
                focus = inner / 100000.0;
            } else if (outer > 0) {
                // Used only when both a() values are zero or less: an f() of 40000 gives 1 - 0.4 =
                // 0.6.
                focus = 1.0 - (outer / 100000.0);
            } else {
                // With no positive value on either stop, the focus is centred at 0.5.
                focus = 0.5;
            }
            fill.a(focus);
        }
    }
}

/*
 * Helpers that copy parsed border and fill data onto a CellFormat5, and that read a background or
 * control section from a private copy of the XML. They also parse operator flags, cell references
 * and element text. The rest look up named colors, compute a piecewise color component, and scale
 * a rectangle to row- and column-relative units. Each method stands alone and shares only the
 * reader's fields, such as styleResolver and namedColors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

internal partial class XmlDocumentReader
{
    private void ApplyStyleSides(ItemNode A_0, CellFormat5 A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        ICommentSettings side = A_0.a(Style.Left2);
        if (side != null)
        {
            A_1.dt().a(side.GetStore(), true);
            A_1.b(side.GetOwner());
        }

        side = A_0.a(Style.Right2);
        if (side != null)
        {
            A_1.dv().a(side.GetStore(), true);
            A_1.a(side.GetOwner());
        }

        side = A_0.a(Style.Top2);
        if (side != null)
        {
            A_1.dx().a(side.GetStore(), true);
            A_1.e(side.GetOwner());
        }

        side = A_0.a(Style.Bottom2);
        if (side != null)
        {
            A_1.dm().a(side.GetStore(), true);
            A_1.c(side.GetOwner());
        }

        side = A_0.a(Style.DiagonalDown);
        if (side != null)
        {
            A_1.@do().a(side.GetStore(), true);
            A_1.d(side.GetOwner());
            A_1.ad(side.GetVisible());
        }

        side = A_0.a(Style.DiagonalUp);
        if (side != null)
        {
            A_1.@do().a(side.GetStore(), true);
            A_1.f(side.GetOwner());
            A_1.ae(side.GetVisible());
        }
    }

    /// <summary>
    /// When the source's e() is Default2, a new PatternFill is installed and given the source's
    /// palette, style and two colors, and the target's a is set to 4000. Otherwise the flag fj is
    /// enabled and the same two colors go to pattern color and background. A null source throws
    /// NullReferenceException.
    /// </summary>
    internal static void ApplyCellFormat(CellFormat A_0, CellFormat5 A_1)
    {
        if (A_0.e() == Direction.Default2)
        {
            A_1.a((IColorCollection)new PatternFill(A_1.h7(), A_1, Direction.Default2));
            IColorCollection fill = A_1.GetGradient();
            fill.Palette(A_0.g());
            fill.Style(A_0.d());
            fill.d().a(A_0.b(), true);
            fill.PaintSurface().a(A_0.f(), true);
            A_1.GetTarget().a((ushort)4000);
        }
        else
        {
            A_1.fj(true);
            A_1.GetPatternColor().a(A_0.f(), true);
            A_1.GetBackground().a(A_0.b(), true);
            A_1.e4(A_0.a());
        }
    }

    /// <summary>
    /// Copies the current node into a memory stream, returned through the ref parameter, and reads
    /// that copy twice. The first pass only finds the first "background" element and whether its
    /// "key" attribute is true. The second pass starts from a fresh reader at position 0.
    /// </summary>
    private ChartLayoutCore ReadDocument(XmlReader A_0, SheetBase A_1, ref MemoryStream A_2)
    {
        A_2 = CopyNodeToStream(A_0);
        A_2.Position = 0L;
        // With DtdProcessing.Prohibit a DTD in the copy throws, and the null resolver stops any
        // external entity from being fetched.
        A_0 = new XmlTextReader(A_2) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        A_0.Read();
        CommandId2 kind = CommandId2.w;
        ChartLayoutCore result = null;
        // Read at end of stream leaves NodeType as None, so the scan stops there even when no
        // background element exists.
        while (A_0.NodeType != XmlNodeType.None)
        {
            A_0.Read();
            if (A_0.NodeType == XmlNodeType.Element && A_0.LocalName == "background")
            {
                if (A_0.MoveToAttribute("key") && XmlConvert.ToBoolean(A_0.Value))
                {
                    kind = CommandId2.u;
                }

                break;
            }
        }

        A_2.Position = 0L;
        A_0 = new XmlTextReader(A_2) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        A_0.Read();
        // When the kind is still default(CommandId2), a new ChartLayoutCore is created and
        // attached to the sheet's container. Any kind other than u then returns null.
        if (kind == default(CommandId2))
        {
            result = new ChartLayoutCore(A_1.h7(), A_1.gy());
            ((ContainerNode)A_1.gy()).AddChild(result);
            return result;
        }

        if (kind != CommandId2.u)
        {
            return result;
        }

        // For a true "key", the sheet's shape container becomes the result and is filled from the
        // second reader.
        IControlContainer container = A_1.GetShapes().bw();
        result = (ChartLayoutCore)(object)container;
        XmlElementReader.ReadDocumentElement((IStyledNode)container, A_0, this);
        return result;
    }

    /// <summary>
    /// Sets a value from an optional "count" attribute, parsed as a double with XmlConvert. The
    /// reader is returned to the element so callers can keep working with the element.
    /// </summary>
    private void ReadNumericAttribute(XmlReader A_0, Worksheet A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        if (A_0.MoveToAttribute("count"))
        {
            A_1.c(XmlConvert.ToDouble(A_0.Value));
        }

        A_0.MoveToElement();
    }

    /// <summary>
    /// Reads an "operator" element by visiting every attribute by index. "operatorValue" is kept as
    /// text. Every other attribute must be a boolean, and when true its local name is looked up in
    /// XmlBoolWriter.g4 and the flag at the same index in g3 is OR-ed in. A non-boolean value
    /// throws FormatException, and a missing operatorValue throws XmlException.
    /// </summary>
    private void ReadFlagAttributes(XmlReader A_0, Worksheet A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        if (A_0.LocalName != "operator")
        {
            throw new XmlException();
        }

        CellFormat3 flags = CellFormat3.e;
        string value = null;
        int count = A_0.AttributeCount;
        for (int i = 0; i < count; i++)
        {
            A_0.MoveToAttribute(i);
            if (A_0.LocalName == "operatorValue")
            {
                value = A_0.Value;
            }
            else if (XmlConvert.ToBoolean(A_0.Value))
            {
                int index = Array.IndexOf(XmlBoolWriter.g4, A_0.LocalName);
                // Names not found in g4 are ignored even when their value is true.
                if (index >= 0)
                {
                    flags |= XmlBoolWriter.g3[index];
                }
            }
        }

        if (value == null)
        {
            throw new XmlException();
        }

        ApplyRegions(value, flags, A_1);
        A_0.MoveToElement();
        // Read steps off the element's start tag. For an empty element that is the next sibling.
        A_0.Read();
    }

    /// <summary>
    /// The match is exact and case-sensitive. Null or any unlisted string throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static XmlBoolWriter.ValueKind ParseEnumValue(string A_0)
    {
        return A_0 == null ? throw new ArgumentOutOfRangeException() : A_0 == "none" ? XmlBoolWriter.ValueKind.a : A_0 == "assignment" ? XmlBoolWriter.ValueKind.b : A_0 == "computed" ? XmlBoolWriter.ValueKind.c : A_0 == "composite" ? XmlBoolWriter.ValueKind.d : A_0 == "autoFilter" ? XmlBoolWriter.ValueKind.e : A_0 == Module.Decode("", 2) ? XmlBoolWriter.ValueKind.f : throw new ArgumentOutOfRangeException();
    }

    private string ReadEmbeddedText(string A_0, CommentsWriter A_1)
    {
        // The descriptor is looked up by the given key and the relation is then removed from the
        // registry. Reading consumes the relation.
        ItemRegistry registry = A_1.DrawingRelations();
        Descriptor descriptor = registry.d(A_0);
        registry.Remove(A_0);
        // The part folder is taken from the source part's path with backslashes turned into
        // forward slashes. The bytes are decoded as UTF-16 little-endian through Encoding.Unicode.
        string workbookFolder = Path.GetDirectoryName(A_1.SourcePart.p()).Replace('\\', '/');
        return System.Text.Encoding.Unicode.GetString(A_1.PackageContext().a(descriptor, workbookFolder, true));
    }

    /// <summary>
    /// Tries a single-cell reference first and then a two-corner range, and converts both to
    /// zero-based bounds. For a single cell, the same row and column fill both corners. For
    /// example, row text "3" becomes row 2. Text that fits neither form yields default(Bounds) and
    /// does not throw.
    /// </summary>
    private Bounds ParseArea(string A_0)
    {
        if (A_0 == null || A_0 == string.Empty)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        string str;
        string str2;
        string text;
        string text2;
        if (ExcelReferenceParser.TryParseTarget(A_0, false, out str, out str2))
        {
            int row = Convert.ToInt32(str) - 1;
            int column = CellRange2.ToColumnNumber(str2) - 1;
            return new Bounds(row, column, row, column);
        }
        if (!styleResolver.TryParseRequest(A_0, false, out str, out str2, out text, out text2))
        {
            return default(Bounds);
        }
        return new Bounds(Convert.ToInt32(str) - 1, CellRange2.ToColumnNumber(str2) - 1, Convert.ToInt32(text) - 1, CellRange2.ToColumnNumber(text2) - 1);
    }

    private Bounds[] ParseAreas(string A_0)
    {
        if (A_0 == null || A_0 == string.Empty)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        // Splits on single spaces. Two spaces in a row produce an empty piece, which makes
        // ParseArea throw ArgumentNullException.
        return A_0.Split(' ').Select(new Func<string, Bounds>(this.ParseArea)).ToArray();
    }

    /// <summary>
    /// Returns the first child node's value and leaves the reader past the element's end tag. For
    /// example, &lt;x&gt;abc&lt;/x&gt; gives "abc". An empty element or &lt;x&gt;&lt;/x&gt; gives
    /// an empty string.
    /// </summary>
    private string ReadElementText(XmlReader A_0)
    {
        string text = string.Empty;
        if (A_0.IsEmptyElement)
        {
            A_0.Read();
            return string.Empty;
        }
        A_0.Read();
        if (A_0.NodeType != XmlNodeType.EndElement)
        {
            text = A_0.Value;
            // The first Skip passes the content node and the second passes the end tag.
            A_0.Skip();
        }
        A_0.Skip();
        return text;
    }

    /// <summary>
    /// A null or empty name throws. An unknown name returns default(Color) because TryGetValue sets
    /// the out value to its default on a miss.
    /// </summary>
    internal static Color LookupColor(string A_0, Dictionary<string, Color> A_1)
    {
        if (A_0 == null || A_0.Length == 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 5));
        }
        Color result;
        A_1.TryGetValue(A_0, out result);
        return result;
    }

    public Color GetNamedColor(string A_0)
    {
        return LookupColor(A_0, namedColors);
    }

    private SortOrder2 ParseUnit(string A_0)
    {
        // Array.IndexOf returns -1 for an unlisted name, so that name becomes (SortOrder2)(-1) and
        // no exception is thrown.
        return (SortOrder2)Array.IndexOf(XmlValueNames.al, A_0);
    }

    /// <summary>
    /// A_2 is wrapped at most once by 255, then mapped piecewise. Below 42 the result rises from
    /// A_0 toward A_1, from 42 to 127 it is A_1, from 127 to 170 it falls back, and above that it
    /// is A_0. The added 21 is half of 42 and rounds the step. For example, 0, 255, 21 gives
    /// (255*21+21)/42 = 128.
    /// </summary>
    internal static double InterpolateComponent(double A_0, double A_1, double A_2)
    {
        if (A_2 < 0.0)
        {
            A_2 += 255.0;
        }

        if (A_2 > 255.0)
        {
            A_2 -= 255.0;
        }

        if (A_2 < 42.0)
        {
            return A_0 + ((A_1 - A_0) * A_2 + 21.0) / 42.0;
        }

        if (A_2 < 127.0)
        {
            return A_1;
        }

        if (A_2 < 170.0)
        {
            return A_0 + ((A_1 - A_0) * (170.0 - A_2) + 21.0) / 42.0;
        }

        return A_0;
    }

    /// <summary>
    /// Rectangle is a struct, so the changes apply to a copy, and that copy is returned. A null
    /// sheet returns the input unchanged. Height becomes 256ths of the row's pixel height and width
    /// becomes 1024ths of the value from GetRowIndex(column). A zero divisor gives 0. For example,
    /// 10 base units on a 20-pixel row give round(10*256/20) = 128.
    /// </summary>
    private Rectangle ScaleRectangle(Rectangle A_0, Worksheet A_1)
    {
        if (A_1 != null)
        {
            int width = 0;
            int height = 0;
            int column = A_0.Left + 1;
            int row = A_0.Top + 1;

            if (row > A_1.GetWorkbook().RowCount())
            {
                // A rectangle starting past the last row is moved to the last row and given a full
                // height of 256.
                A_0.Y = A_1.GetWorkbook().RowCount() - 1;
                height = 256;
            }
            else
            {
                double heightUnits = UnitConversion.Instance.ToBaseUnit(A_0.Height, MeasureUnit.h);
                height = A_1.GetRowHeightInPixels(row);
                height = height != 0 ? (int)Math.Round(heightUnits * 256.0 / height) : 0;
            }

            if (column > A_1.GetWorkbook().ColumnCount())
            {
                // A rectangle starting past the last column is moved to the last column and given
                // a full width of 1024.
                A_0.X = A_1.GetWorkbook().ColumnCount() - 1;
                width = 1024;
            }
            else
            {
                double widthUnits = UnitConversion.Instance.ToBaseUnit(A_0.Width, MeasureUnit.h);
                width = A_1.GetRowIndex(column);
                width = width != 0 ? (int)Math.Round(widthUnits * 1024.0 / width) : 0;
            }

            A_0.Width = width;
            A_0.Height = height;
        }

        return A_0;
    }
}

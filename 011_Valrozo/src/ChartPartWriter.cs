/*
 * Writes a chart into the package and the drawing markup that refers to it. WriteNode first calls
 * WriteChartContent, which reserves a new chart part name by advancing the package's Revision
 * counter, serializes the chart into a stored entry and registers a relationship. It then writes a
 * chartSpace element with the chart's from and to positions and an anchor whose frame names the
 * returned relationship id. Finally it writes the chart's own relationship file. The Revision
 * counter, the package storage, ResourcePaths and the comment relations are state shared with the
 * rest of the workbook.
 */
using System;
using System.IO;
using System.Xml;

internal class ChartPartWriter : ElementSerializer
{
    #region 定数
    internal const string ChartPathFormat = "/xl/charts/chart{0}.xml";
    internal const string ChartExNamespace = "http://schemas.microsoft.com/office/drawing/2014/chartex";
    internal const string ChartDrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing";
    #endregion

    #region 関数
    /// <summary>
    /// Each call increments the package Revision before formatting, so every call consumes one new
    /// number. For example, Revision 3 becomes 4 and the result is "/xl/charts/chart4.xml". Calling
    /// it twice for one chart skips a number.
    /// </summary>
    internal static string GetChartPartName(CommentsWriter A_0, ChartSeries A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("workBook");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("chart");
        }
        DocumentPackage lo_Book = A_0.PackageContext();
        int ln_SerialNumber = lo_Book.Revision + 1;
        lo_Book.Revision = ln_SerialNumber;
        return string.Format(ChartPathFormat, ln_SerialNumber);
    }
    internal override void WriteNode(XmlWriter A_0, ChartLayoutCore A_1, CommentsWriter A_2)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("xmlWriter");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("chart");
        }
        if (A_2 == null)
        {
            throw new ArgumentNullException("workBook");
        }
        // The cast throws InvalidCastException unless the layout is a ChartCore.
        ChartCore lo_ChartArray = (ChartCore)A_1;
        ChartSeries lo_Chart = lo_ChartArray.ae();
        string lo_ChartUri;
        // This must run before any element is written, because its relationship id is needed at 51
        // and its chart URI at 53.
        string lo_RelationId = this.WriteChartContent(A_2, lo_Chart, out lo_ChartUri);
        A_0.WriteStartElement("cx", "chartSpace", ChartExNamespace);
        // The from and to positions each take column, column offset, row and row offset from the
        // layout, plus the sheet returned by e9().
        this.b(A_0, "a", A_1.GetFromColumn(), A_1.GetFromColumnOffset(), A_1.GetFromRow(), A_1.GetFromRowOffset(), (Worksheet)A_1.e9(), "c");
        this.b(A_0, "a", A_1.GetToColumn(), A_1.GetToColumnOffset(), A_1.GetToRow(), A_1.GetToRowOffset(), (Worksheet)A_1.e9(), "c");
        this.WriteAnchor(A_0, lo_ChartArray, lo_RelationId, A_2);
        A_0.WriteEndElement();
        // Substring(1) drops the leading slash, so "/xl/charts/chart4.xml" becomes
        // "xl/charts/chart4.xml". GetChartPartName never returns an empty string.
        A_2.WriteRelationFile(lo_Chart.GetExtras(), lo_ChartUri.Substring(1));
    }
    private string WriteChartContent(CommentsWriter A_0, ChartSeries A_1, out string A_2)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("workBook");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("chart");
        }
        // The whole chart XML is buffered in memory and then handed to the package storage at 79.
        MemoryStream lo_ChartContent = new MemoryStream();
        StreamWriter lo_ChartWriter = new StreamWriter(lo_ChartContent);
        XmlWriter lo_XmlWriter = new XmlTextWriter(lo_ChartWriter);
        // The new part name goes both to the caller through the out parameter and to the local
        // used below.
        string lo_ChartUri = A_2 = GetChartPartName(A_0, A_1);
        DocumentXmlWriter2 lo_ChartSpace = new DocumentXmlWriter2();
        DocumentPackage lo_Book = A_0.PackageContext();
        // The chart is registered with the package under its URI only when it has no comments
        // writer of its own.
        if (A_1.GetCommentsWriter() == null)
        {
            lo_Book.StoreItem((SheetBase)A_1, lo_ChartUri);
        }
        lo_ChartSpace.WriteRecordDetails(lo_XmlWriter, A_1, lo_ChartUri);
        // The XmlWriter is flushed first so its buffer reaches the StreamWriter, and the
        // StreamWriter is flushed next so the text reaches the MemoryStream. Skipping either flush
        // could leave the stored entry without its tail.
        lo_XmlWriter.Flush();
        lo_ChartWriter.Flush();
        string lo_SafeUri = InteropHelpers.TrimFirstCharacter(lo_ChartUri);
        lo_Book.Storage.AddOrReplaceEntry(lo_SafeUri, lo_ChartContent, true, FileAttributes.Archive);
        // c() yields a fresh relationship id, which a() then maps to a descriptor of the chart
        // URI.
        string lo_DrawingUri = A_0.CommentRelations().c();
        A_0.CommentRelations().a(lo_DrawingUri, new Descriptor(lo_ChartUri, ChartPathFormat));
        lo_Book.ResourcePaths[lo_ChartUri] = ChartPathFormat;
        // The relationship id is returned, not the URI, because WriteAnchor puts the id into the
        // frame's name.
        return lo_DrawingUri;
    }
    /// <summary>
    /// The anchor holds an empty editAs attribute, the from block, a to block at all-zero positions
    /// and the graphic frame. clientData is written after the anchor closes, at the same level.
    /// </summary>
    private void WriteAnchor(XmlWriter A_0, ChartCore A_1, string A_2, CommentsWriter A_3)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("xmlWriter");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("chartArray");
        }
        if (A_2 == null)
        {
            throw new ArgumentOutOfRangeException("chartUri");
        }
        if (A_2.Length == 0)
        {
            throw new ArgumentOutOfRangeException("chartUri");
        }
        if (A_3 == null)
        {
            throw new ArgumentNullException("workBook");
        }
        A_0.WriteStartElement("cdr", "twoCellAnchor", ChartDrawingNamespace);
        A_0.WriteAttributeString("editAs", string.Empty);
        this.WriteFrom(A_0, A_1, A_3);
        ElementSerializer.a(A_0, "cdr", "to", 0, 0, 0, 0);
        this.WriteGraphicFrame(A_0, A_1, A_2);
        A_0.WriteEndElement();
        A_0.WriteElementString("cdr", "clientData", ChartDrawingNamespace, string.Empty);
    }
    /// <summary>
    /// This writes graphicFrame &gt; nvGraphicFramePr (empty macro) &gt; cNvPr. The three end calls
    /// close them innermost first.
    /// </summary>
    private void WriteGraphicFrame(XmlWriter A_0, ChartCore A_1, string A_2)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("xmlWriter");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("chartArray");
        }
        if (A_2 == null)
        {
            throw new ArgumentOutOfRangeException("chartUri");
        }
        if (A_2.Length == 0)
        {
            throw new ArgumentOutOfRangeException("chartUri");
        }
        A_0.WriteStartElement("cdr", "graphicFrame", ChartDrawingNamespace);
        A_0.WriteStartElement("cdr", "nvGraphicFramePr", ChartDrawingNamespace);
        A_0.WriteAttributeString("macro", "");
        A_0.WriteStartElement("cdr", "cNvPr", ChartDrawingNamespace);
        // This overload takes the local name, the namespace and the value. The name attribute
        // therefore carries the relationship id with no namespace.
        A_0.WriteAttributeString("name", string.Empty, A_2);
        A_0.WriteEndElement();
        A_0.WriteEndElement();
        A_0.WriteEndElement();
    }
    private void WriteFrom(XmlWriter A_0, ChartCore A_1, CommentsWriter A_2)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("xmlWriter");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("chartArray");
        }
        A_0.WriteStartElement("cdr", "from", ChartDrawingNamespace);
        // The base serializer writes the position content inside from, followed by an empty to
        // element.
        this.a(A_0, (ChartLayoutCore)A_1, A_2, string.Empty);
        A_0.WriteElementString("cdr", "to", ChartDrawingNamespace, string.Empty);
        A_0.WriteEndElement();
    }
    #endregion

    #region コンストラクタ
    #endregion
}

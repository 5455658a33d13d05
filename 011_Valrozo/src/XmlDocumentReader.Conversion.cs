/*
 * Converts a workbook XML stream into the document model. ConvertDocument checks that the root is
 * workbook and opens a writer on resultStream, which receives a copy of every element it does not
 * recognise. Recognised top-level elements are sent through a token table to readers for names,
 * groups, range groups, containers and flags; some of these cases then call ReopenXmlWriter with
 * bodyStream. On the closing tag it passes the collected column and row to the document context,
 * closes the copied root, and calls q and w(false) on every sheet. The remaining helpers map
 * attribute text onto sheets, cells, chart bindings and formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

internal partial class XmlDocumentReader {

    /// <summary>
    /// ブック XML を読み込み、ドキュメントインスタンスに反映します。
    /// </summary>
    /// <param name="reader">ドキュメント XML の読み込みに使用する XML リーダー。</param>
    /// <param name="items">参照先の項目を保持するレジストリ。</param>
    /// <param name="package">ドキュメントのパッケージ。</param>
    /// <param name="physicalRoot">外部ファイルの参照に使用する物理パス。</param>
    /// <param name="resultStream">読み込めなかった要素の保存先となるストリーム。</param>
    /// <param name="bodyStream">ドキュメント本文の保存先となるストリーム。</param>
    /// <param name="buildinfos">読み込んだ情報の一覧。</param>
    /// <param name="xmlStream">XML 要素の保存先となるストリーム。</param>
    public void ConvertDocument(XmlReader reader, ItemRegistry items, DocumentPackage package, string physicalRoot, Stream resultStream, Stream bodyStream, ref List<Dictionary<string, string>> buildinfos, Stream xmlStream) {
        // inTable, writer and xmlWriter are passed by ref to ReopenXmlWriter, so they may be
        // replaced during the loop. Later default copies and the final end tag go to whichever
        // writer is current at that point.
        bool inTable = false;
        StreamWriter writer = null;
        XmlTextWriter xmlWriter = null;
        // column and row stay 0 unless a range-group element sets them through its out parameters.
        // They are given to the document context at the end in either case.
        int column = 0, row = 0;
        IRangeCollection sheets;
        int i, count;
        string name;
        SheetBase sheet;

        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (resultStream == null) {
            throw new ArgumentNullException("resultStream");
        }
        if (bodyStream == null) {
            throw new ArgumentNullException("bodyStream");
        }
        while (reader.NodeType != XmlNodeType.Element) {
            reader.Read();
        }
        if (reader.Name != "workbook") {
            throw new XmlException("不正なXML：(" + reader.Name);
        }

        inTable = false;
        // Unrecognised content is written again under a new workbook root in resultStream.
        writer = new StreamWriter(resultStream);
        xmlWriter = new XmlTextWriter(writer);
        xmlWriter.WriteStartElement("workbook", "");

        // Steps into the root. From here, each pass handles one child node or the closing root
        // tag.
        reader.Read();
        column = 0;
        row = 0;

        while (true) {
            switch (reader.NodeType) {
                case XmlNodeType.Element:
                    // The table is built once and shared through Lookups. Names that are null or
                    // not in the table map to -1 and go to the default copy. Matching uses the
                    // qualified name and is case-sensitive.
                    if (Lookups.TokenTable13 == null) {
                        Lookups.TokenTable13 = new Dictionary<string, int>(8) {
                            { "name", 0 },
                            { "displayRightToLeft", 1 },
                            { "visible", 2 },
                            { "bookMark", 3 },
                            { "scale", 4 },
                            { "selectetrange", 5 },
                            { "range", 6 },
                            { "xiValue", 7 }
                        };
                    }
                    name = reader.Name;
                    // For example, an element named "scale" maps to 4 and is handled by
                    // ReadContainer.
                    switch ((name == null || !Lookups.TokenTable13.TryGetValue(name, out i) ? -1 : i)) {
                        case 0:
                            this.ReadStringList2(reader);
                            this.ReopenXmlWriter(ref inTable, ref xmlWriter, ref writer, bodyStream);
                            break;
                        case 1:
                            this.ReadGroup(reader, items, package, physicalRoot);
                            this.ReopenXmlWriter(ref inTable, ref xmlWriter, ref writer, bodyStream);
                            break;
                        case 2:
                            buildinfos = this.ReadRangeGroups(reader, out column, out row);
                            this.ReopenXmlWriter(ref inTable, ref xmlWriter, ref writer, bodyStream);
                            break;
                        case 3:
                            // Only the start tag is consumed, and the loop continues with the next
                            // node.
                            reader.Read();
                            break;
                        case 4:
                            this.ReadContainer(reader);
                            break;
                        case 5:
                            this.ReadFlagAttributes(reader);
                            break;
                        case 6:
                            reader.Read();
                            break;
                        case 7:
                            // The node is written as UTF-8 into xmlStream and flushed but not
                            // closed. Each such element gets a new writer on the same stream, so
                            // repeated elements are appended one after another.
                            XmlTextWriter nodeWriter = new XmlTextWriter(xmlStream, Encoding.UTF8);
                            nodeWriter.WriteNode(reader, false);
                            nodeWriter.Flush();
                            break;
                        default:
                            // WriteNode copies the whole subtree, including its end tag, and
                            // leaves the reader on the following node. As a result, inner end tags
                            // never reach the EndElement case.
                            xmlWriter.WriteNode(reader, false);
                            break;
                    }
                    break;
                case XmlNodeType.EndElement:
                    // Reaching an end tag at this level means the root has closed, so column and
                    // row are handed on and the method finishes.
                    this.documentContext.g(column);
                    this.documentContext.u(row);

                    // Closes the copied workbook element and flushes the writer. Neither writer is
                    // closed, so the caller keeps control of the streams.
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                    sheets = this.documentContext.GetSheets();
                    i = 0;
                    count = sheets.Count;
                    // Every sheet gets q followed by w(false). ReadPageElement calls w(true) on
                    // the sheets it binds.
                    while (i < count) {
                        sheet = (SheetBase)sheets.a(i);
                        sheet.q();
                        sheet.w(false);
                        i = (i + 1);
                    }

                    return;
                default:
                    reader.Read();
                    break;
            }
        }
    }

    /// <summary>
    /// フラグ要素の属性を抽出してドキュメントインスタンスに設定します。
    /// </summary>
    /// <param name="reader">ドキュメント XML の読み込みに使用する XML リーダー。</param>
    private void ReadFlagAttributes(XmlReader reader) {
        bool isProtectYenControl, displayrighttoleft;

        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (reader.LocalName != "selectetrange") {
            throw new XmlException();
        }

        isProtectYenControl = false;
        displayrighttoleft = false;

        // Both flags default to false when the attribute is absent. XmlConvert.ToBoolean accepts
        // "true", "false", "1" and "0", and throws FormatException for anything else.
        if (reader.MoveToAttribute("IsProtectYenControl")) {
            isProtectYenControl = XmlConvert.ToBoolean(reader.Value);
        }
        if (reader.MoveToAttribute("displayrighttoleft")) {
            displayrighttoleft = XmlConvert.ToBoolean(reader.Value);
        }
        // Read moves from the attribute position to the node after the element.
        reader.Read();

        // The context is updated only when at least one flag is true. When both are false or
        // absent, the context is not touched.
        if (isProtectYenControl || displayrighttoleft) {
            this.documentContext.a(displayrighttoleft, isProtectYenControl);
        }
    }

    /// <summary>
    /// ページ要素の情報を抽出して対応するシートに設定します。
    /// </summary>
    /// <param name="reader">ドキュメント XML の読み込みに使用する XML リーダー。</param>
    /// <param name="items">参照先の項目を保持するレジストリ。</param>
    /// <param name="package">ドキュメントのパッケージ。</param>
    /// <param name="physicalRoot">外部ファイルの参照に使用する物理パス。</param>
    private void ReadPageElement(XmlReader reader, ItemRegistry items, DocumentPackage package, string physicalRoot) {
        string name, alignment, key, style, kind;
        Descriptor descriptor;
        SheetBase sheet;

        if (reader == null) {
            throw new ArgumentNullException("reader");
        }
        if (items == null) {
            throw new ArgumentNullException("items");
        }

        name = null;
        alignment = null;
        key = null;
        style = null;

        if (reader.MoveToAttribute("name")) {
            name = reader.Value;
        }
        if (reader.MoveToAttribute("alignment")) {
            alignment = reader.Value;
        }
        // The id is read only from the urn:relationships namespace. An unqualified id is ignored
        // and key stays null.
        if (reader.MoveToAttribute("id", "urn:relationships")) {
            key = reader.Value;
        }
        if (reader.MoveToAttribute("style")) {
            style = reader.Value;
        }

        // The descriptor's Value decides the kind of sheet. Only worksheet and chartsheet are
        // accepted, and each is looked up by the name attribute.
        descriptor = items.d(key);
        if (descriptor == null) {
            throw new XmlException("参照先が見つかりません。");
        }

        sheet = null;
        kind = descriptor.Value;
        if (kind == "worksheet") {
            sheet = this.documentContext.GetWorksheets().c(name);
        } else if (kind == "chartsheet") {
            sheet = (SheetBase)this.documentContext.GetCharts().c(name);
        } else {
            throw new XmlException("不明な種類：" + descriptor.Value);
        }

        // The CommentsWriter is built from package, descriptor and physicalRoot. The key and style
        // are then stored on xmlPart before w(true) and the alignment are applied.
        sheet.a(new CommentsWriter(package, descriptor, physicalRoot));
        sheet.xmlPart.b(key);
        sheet.xmlPart.c(style);
        sheet.w(true);
        this.ApplyTextAlignment(sheet, alignment);
        // The removal comes after every step above, so an exception earlier in the method leaves
        // the entry in the registry.
        items.Remove(key);
    }

    /// <summary>
    /// 要素の属性をすべて抽出して辞書に格納します。
    /// </summary>
    /// <param name="reader">ドキュメント XML の読み込みに使用する XML リーダー。</param>
    /// <returns>属性名と属性値の辞書。</returns>
    private Dictionary<string, string> ReadAttributeDictionary(XmlReader reader) {
        Dictionary<string, string> attributes;
        int i, count;

        if (reader == null) {
            throw new ArgumentNullException("reader");
        }

        attributes = new Dictionary<string, string>();
        i = 0;
        count = reader.AttributeCount;
        // Walks attributes by index, so each one is visited exactly once and the reader ends on
        // the last attribute. An element with no attributes gives an empty dictionary.
        while (i < count) {
            reader.MoveToAttribute(i);
            attributes.Add(reader.Name, reader.Value);
            i = (i + 1);
        }
        return attributes;
    }

    /// <summary>
    /// 現在の要素を作成したストリームに書き出します。
    /// </summary>
    /// <param name="reader">ドキュメント XML の読み込みに使用する XML リーダー。</param>
    /// <returns>要素を書き出したストリームインスタンス。</returns>
    private MemoryStream CopyNodeToStream(XmlReader reader) {
        // WriteNode moves the reader past the node. The returned stream is positioned at its end,
        // so the caller must rewind it before reading.
        MemoryStream memorystream = new MemoryStream();
        XmlTextWriter writer = new XmlTextWriter(memorystream, Encoding.UTF8);
        writer.WriteNode(reader, false);
        writer.Flush();
        return memorystream;
    }

    /// <summary>
    /// バインド範囲の情報をセットします。
    /// </summary>
    private void ApplyLayout(ChartLayoutCore builder, Rectangle dataRange, Rectangle tableRange, Size allocation) {
        Worksheet worksheet;
        LayoutRecord binding;

        if (builder == null) {
            throw new ArgumentNullException("builder");
        }

        // Both rectangles are scaled against the e9 result, taken as a Worksheet.
        worksheet = (builder.e9() as Worksheet);
        dataRange = this.ScaleRectangle(dataRange, worksheet);
        tableRange = this.ScaleRectangle(tableRange, worksheet);

        binding = builder.ei();

        // The data range maps Left to FirstIndex, Width to SecondIndex, Top to OffsetX and Height
        // to OffsetY. The table range follows the same pattern with RangeStart, RangeEnd, SizeX
        // and SizeY. All of this is done before eg is called.
        binding.FirstIndex(dataRange.Left);
        binding.SecondIndex(dataRange.Width);
        binding.OffsetX(dataRange.Top);
        binding.OffsetY(dataRange.Height);
        binding.RangeStart(tableRange.Left);
        binding.RangeEnd(tableRange.Width);
        binding.SizeX(tableRange.Top);
        binding.SizeY(tableRange.Height);

        builder.eg();

        // A negative width, for example Size(-1, 0), calls fh and e8 and leaves the binding
        // unmarked. Otherwise the width and height are passed to t and g, and the binding is
        // marked.
        if (allocation.Width < 0) {
            builder.fh();
            builder.e8();
            return;
        }

        builder.t(allocation.Width);
        builder.g(allocation.Height);
        binding.IsMarked(true);
    }

    /// <summary>
    /// 範囲のスタイル情報をセットします。
    /// </summary>
    private void ApplyStyle(Worksheet worksheet, string formula, string address, int index) {
        StoredRecord record;
        string top, left, bottom, right;
        int row, column;

        if (worksheet == null) {
            throw new ArgumentNullException("worksheet");
        }
        if (formula == null) {
            throw new ArgumentNullException("formula");
        }
        if (address == null) {
            throw new ArgumentNullException("address");
        }

        // The formula goes through TrimFirstCharacter before the style resolver turns it into the
        // record payload.
        record = (StoredRecord)RecordFactory2.Create(RecordKind2.a);
        formula = InteropHelpers.TrimFirstCharacter(formula);
        record.Payload(this.styleResolver.a(formula, worksheet, (Hashtable)null));

        top = null;
        left = null;
        bottom = null;
        right = null;

        // For a range address, each row text is converted with Convert.ToInt32 and each column
        // with ToColumnNumber, then reduced by one. The first row goes to Height, the last row to
        // Top, the first column to Left and the last column to Width. For example, row "3" is
        // stored as 2.
        if (this.styleResolver.TryParseRequest(address, false, out top, out left, out bottom, out right)) {
            record.Height(Convert.ToInt32(top) - 1);
            record.Left(CellRange2.ToColumnNumber(left) - 1);
            record.Top(Convert.ToInt32(bottom) - 1);
            record.Width(CellRange2.ToColumnNumber(right) - 1);
        } else {
            row = 0;
            column = 0;

            // Otherwise the address is treated as one cell, and its row and column fill both
            // corners. For example, row 4 and column 2 give 3 and 1 in each pair.
            CellRange2.a(address, out row, out column);

            record.Height(row - 1);
            record.Left(column - 1);
            record.Top(row - 1);
            record.Width(column - 1);
        }

        ((CellRange2)worksheet.GetRangeAccess().GetCellByName(address)).a(record, index);
    }

    /// <summary>
    /// 値の種類に応じてセルストアに値をセットします。
    /// </summary>
    private void AssignTypedValue(XmlBoolWriter.ValueKind kind, string text, CellStore store, int row, int column, int style) {
        // Null or empty text returns before the store check, so nothing is written and a null
        // store is not reported.
        if (text == null || text.Length == 0) {
            return;
        }
        if (store == null) {
            throw new ArgumentNullException("store");
        }

        // Kind a stores a boolean, b stores text, d stores a double, and e stores an integer with
        // style placed before the value. Kind c and unknown kinds write nothing.
        switch (kind) {
            case XmlBoolWriter.ValueKind.a:
                store.a(row, column, XmlConvert.ToBoolean(text), style);
                return;
            case XmlBoolWriter.ValueKind.b:
                store.b(row, column, text, style);
                return;
            case XmlBoolWriter.ValueKind.c:
                return;
            case XmlBoolWriter.ValueKind.d:
                store.a(row, column, XmlConvert.ToDouble(text), style);
                return;
            case XmlBoolWriter.ValueKind.e:
                store.b(row, column, style, XmlConvert.ToInt32(text));
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// 値の種類に応じてシートのセルに値をセットします。
    /// </summary>
    private void AssignAttributeValue(Worksheet worksheet, XmlBoolWriter.ValueKind kind, string text, int row, int column) {
        if (text == null) {
            throw new NullReferenceException("text");
        }

        // Kind a sets a flag from a boolean, b sets the text through SetCellByKey, d sets a
        // double, and f stores the text as a note. Kind c, e and unknown kinds change nothing.
        switch (kind) {
            case XmlBoolWriter.ValueKind.a:
                worksheet.SetCellFlag(row, column, XmlConvert.ToBoolean(text));
                return;
            case XmlBoolWriter.ValueKind.b:
                worksheet.SetCellByKey(row, column, text);
                return;
            case XmlBoolWriter.ValueKind.c:
                break;
            case XmlBoolWriter.ValueKind.d:
                worksheet.SetCellNumber(row, column, XmlConvert.ToDouble(text));
                return;
            case XmlBoolWriter.ValueKind.e:
                break;
            case XmlBoolWriter.ValueKind.f:
                worksheet.SetCellNote(row, column, text);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// 回転角度に応じてセル書式の向きをセットします。
    /// </summary>
    private void ApplyRotation(CellFormat format, double angle) {
        // NaN is treated as 0, and other values are truncated toward zero. For example, 45.9
        // becomes 45, while 44.9 becomes 44 and then throws.
        int value = double.IsNaN(angle) ? 0 : (int)angle;

        // Only the eight multiples of 45 from 0 to 315 are accepted, so negative angles and 360
        // throw. Angles 0 to 135 use Alignment3.a with four Phase values, and 180 to 315 repeat
        // the same Phases with Alignment3.b. An angle and that angle plus 180 differ only in the
        // second value.
        switch (value) {
            case 0:
                format.a(Phase.Empty2);
                format.a(Alignment3.a);
                return;
            case 45:
                format.a(Phase.Terminated);
                format.a(Alignment3.a);
                return;
            case 90:
                format.a(Phase.Ended);
                format.a(Alignment3.a);
                return;
            case 135:
                format.a(Phase.Failed);
                format.a(Alignment3.a);
                return;
            case 180:
                format.a(Phase.Empty2);
                format.a(Alignment3.b);
                return;
            case 225:
                format.a(Phase.Terminated);
                format.a(Alignment3.b);
                return;
            case 270:
                format.a(Phase.Ended);
                format.a(Alignment3.b);
                return;
            case 315:
                format.a(Phase.Failed);
                format.a(Alignment3.b);
                return;
            default:
                throw new ArgumentException("不正な回転角度です。");
        }
    }
}

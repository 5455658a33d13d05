/*
 * Writes sheet data as XML elements. WriteRecord emits a "sheetData" element whose attributes come
 * from the item and the document, then a sheetView/selection child and a "cols" child with one "c"
 * element per cell. WriteObjectChildren writes the item's values separately as a "rows" grid.
 * WriteValue is shared by both paths and turns each value into an element named after its type.
 */
using System;
using System.Xml;

/// <summary>
/// Представляет утилиты для выгрузки данных рабочего листа в XML.
/// </summary>
internal class XmlRecordWriter2 {

  /// <summary>
  /// The same value is written for xSplit, ySplit and defaultColWidth, so changing it changes all
  /// three.
  /// </summary>
  const int DefaultValue = 3;

  static void WriteCell(XmlWriter writer, PageInfo cell) {
    if (writer == null) {
      throw new ArgumentNullException("writer");
    }

    if (cell == null) {
      throw new ArgumentNullException("cell");
    }

    writer.WriteStartElement("c");
    writer.WriteAttributeString("r", cell.h());
    writer.WriteAttributeString("s", "s");

    WriteCellOptions(writer, cell);
    writer.WriteEndElement();
  }

  static void WriteCells(XmlWriter writer, ItemCollection3 cells) {

    if (writer == null) {
      throw new ArgumentNullException("writer");
    }

    if (cells == null) {
      throw new ArgumentNullException("cells");
    }

    int count = cells.Count;

    writer.WriteStartElement("cols");
    // The count is written before the loop, and it matches the children because the loop writes
    // exactly one "c" element per index.
    writer.WriteAttributeString("count", count.ToString());

    for (int i = 0; i < count; i++) {
      PageInfo cell = cells.a(i);
      WriteCell(writer, cell);
    }

    writer.WriteEndElement();
  }

  static void WriteSelection(XmlWriter writer, CursorItem item) {
    if (writer == null) {
      throw new ArgumentNullException("writer");
    }

    if (item == null) {
      throw new ArgumentNullException("item");
    }

    writer.WriteStartElement("sheetView");
    writer.WriteAttributeString("view", "normal");

    writer.WriteStartElement("selection");
    CellRange range = item.q();
    writer.WriteAttributeString("activeCell", range.FormatAddress());
    writer.WriteAttributeString("sqref", range.ed().gh());
    writer.WriteEndElement();

    writer.WriteEndElement();
  }

  internal static void WriteRecord(XmlWriter writer, CursorItem item, Document2 document, string sheetName) {
    DateTime dt;
    double d;

    // All attributes must be written before WriteSelection starts a child element, because
    // XmlWriter cannot add attributes to an element once it has child content.
    writer.WriteStartElement("sheetData", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    writer.WriteAttributeString("name", "http://schemas.openxmlformats.org/spreadsheetml/2006/main", sheetName);
    XmlBoolWriter.a(writer, "visible", true, false);
    writer.WriteAttributeString("document", document.du());

    dt = item.n();
    // ToOADate counts days with the time as a fraction, so a time of 6:00 adds 0.25 to the day
    // number.
    d = dt.ToOADate();
    writer.WriteAttributeString("date", XmlConvert.ToString(d));
    writer.WriteAttributeString("xSplit", DefaultValue.ToString());
    writer.WriteAttributeString("ySplit", DefaultValue.ToString());
    writer.WriteAttributeString("defaultColWidth", DefaultValue.ToString());
    writer.WriteAttributeString("rowIndex", item.ab().ToString());

    WriteSelection(writer, item);
    WriteCells(writer, item.l());

    writer.WriteEndElement();
  }

  internal static void WriteObjectChildren(XmlWriter writer, CursorItem item) {
    int rowsCount;
    int columnsCount;
    int i;
    int j;

    if (writer == null) {
      throw new ArgumentNullException("writer");
    }

    if (item == null) {
      throw new ArgumentNullException("item");
    }

    writer.WriteStartElement("rows", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");

    // Columns come from the same collection written as "cols", and rows from the same value
    // written as rowIndex. item.a takes the column index first and the row index second.
    columnsCount = item.l().Count;
    rowsCount = item.ab();
    for (i = 0; i < rowsCount; i++) {
      writer.WriteStartElement("row");

      for (j = 0; j < columnsCount; j++) {
        object value = item.a(j, i);
        WriteValue(writer, value);
      }

      writer.WriteEndElement(); //row
    }

    writer.WriteEndElement(); //rows
  }

  /// <summary>
  /// Doubles and DateTimes become "n", non-empty strings "s", empty strings "e" and bools "x". Any
  /// other type, including null, throws NotSupportedException.
  /// </summary>
  static void WriteValue(XmlWriter writer, object value) {
    string xsiType = null;
    string text = null;

    if (value is double) {
      xsiType = "n";
      text = XmlConvert.ToString((double)value);
    } else if (value is string) {
      text = (string)value;
      if (text.Length > 0) {
        xsiType = "s";
      } else {
        xsiType = "e";
      }
    } else if (value is DateTime) {
      xsiType = "n";
      DateTime dt = (DateTime)value;
      // Fields are comma-separated and not zero-padded, so 14:07:09 is written as "14, 7, 9".
      text = dt.ToString("yyyy, M, d, H, m, s");
    } else if (value is bool) {
      xsiType = "x";
      text = XmlConvert.ToString((bool)value);
    } else {
      throw new NotSupportedException();
    }

    writer.WriteStartElement(xsiType);
    writer.WriteAttributeString("v", text);
    writer.WriteEndElement();
  }

  static void WriteCellOptions(XmlWriter writer, PageInfo cell) {
    writer.WriteStartElement("options");

    BorderFlags flags = cell.k();
    bool bottom = (flags & BorderFlags.Bottom) != 0;
    bool topRight = flags == (BorderFlags.Top | BorderFlags.Right);
    // simple is true when no bits outside mask 0x43 are set. outline is true when any bit other
    // than 0x10 is set.
    bool simple = (flags & ~(BorderFlags)0x43) == 0;
    bool left = (flags & BorderFlags.Left) != 0;
    bool outline = (flags & ~(BorderFlags)0x10) != 0;

    // Border attributes are written only when Left or Right is set. With Left set, the outline and
    // left flags are written; with only Right set, the simple and topRight flags are written
    // instead.
    if ((flags & (BorderFlags.Left | BorderFlags.Right)) != 0) {
      writer.WriteAttributeString("type", "border");
      XmlBoolWriter.a(writer, "bottom", bottom, !bottom);

      if (left) {
        XmlBoolWriter.a(writer, "outline", outline, !outline);
        XmlBoolWriter.a(writer, "left", left, !left);
      } else {
        XmlBoolWriter.a(writer, "simple", simple, !simple);
        XmlBoolWriter.a(writer, "topRight", topRight, !topRight);
      }
    }

    // Value elements are written after all attributes, so they become children of "options".
    int count = cell.i();
    for (int i = 0; i < count; i++) {
      object value = cell.b(i);
      WriteValue(writer, value);
    }

    writer.WriteEndElement();
  }

  public XmlRecordWriter2() {
  }
}

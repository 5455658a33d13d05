using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// Writes the XML parts of a SpreadsheetML 2007 package (the counterpart of <see cref="XmlDocumentReader"/>): the
/// workbook, its worksheets, styles and shared strings, the content types, the relationships, the document
/// properties, the drawing and legacy (VML) drawing parts, the external link caches and a chart sheet's page
/// parts; and the attribute helpers the part writers share. The element and attribute names are the product's
/// hidden strings.
/// </summary>
internal class XmlBoolWriter
{
	/// <summary>The type of a cell's value (the t attribute of a cell), read back by <see cref="XmlDocumentReader"/>.</summary>
	internal enum ValueKind
	{
		a,
		b,
		c,
		d,
		e,
		f,
		General = d
	}

	/// <summary>The kind of a cell formula (the t attribute of its f element).</summary>
	internal enum FormulaKind
	{
		a,
		b,
		c,
		d
	}

	/// <summary>What a legacy drawing part holds.</summary>
	internal enum DrawingMode
	{
		Comments,
		Shapes
	}

	/// <summary>The names of the formula kinds.</summary>
	internal sealed class FormulaKindNames : ValueRegistry
	{
		internal static readonly ValueRegistry a = new FormulaKindNames();

		private FormulaKindNames()
		{
			const int key = 7;
			entries.Add(Module.Decode("", key), FormulaKind.a);
			entries.Add(Module.Decode("", key), FormulaKind.b);
			entries.Add(Module.Decode("", key), FormulaKind.c);
			entries.Add(Module.Decode("", key), FormulaKind.d);
		}
	}

	/// <summary>The attribute names of the format parts a copy or paste operation takes, in the order of <see cref="g3"/>.</summary>
	internal static readonly string[] g4 = new string[]
	{
		Module.Decode("", 9), Module.Decode("", 9), Module.Decode("", 9), Module.Decode("", 9), Module.Decode("", 9),
		Module.Decode("", 9), Module.Decode("", 9)
	};

	/// <summary>The format parts named by <see cref="g4"/>.</summary>
	internal static readonly Valrozo.Documents.Xls.CellFormat3[] g3 = new Valrozo.Documents.Xls.CellFormat3[]
	{
		Valrozo.Documents.Xls.CellFormat3.Number, Valrozo.Documents.Xls.CellFormat3.Alignment, Valrozo.Documents.Xls.CellFormat3.Font,
		Valrozo.Documents.Xls.CellFormat3.Border, Valrozo.Documents.Xls.CellFormat3.Fill, Valrozo.Documents.Xls.CellFormat3.Protection,
		Valrozo.Documents.Xls.CellFormat3.Style
	};

	private readonly Document2 document;

	internal XmlBoolWriter(Document2 document)
	{
		if (document == null)
			throw new ArgumentNullException(Module.Decode("", 3));
		this.document = document;
	}

	#region Attribute helpers
	/// <summary>Writes a boolean attribute unless it has its default value.</summary>
	internal static void a(XmlWriter writer, string name, bool value, bool defaultValue)
	{
		if (value != defaultValue)
			writer.WriteAttributeString(name, value ? "1" : "0");
	}

	/// <summary>Writes an integer attribute unless it has its default value.</summary>
	internal static void b(XmlWriter writer, string name, int value, int defaultValue)
	{
		if (value != defaultValue)
			writer.WriteAttributeString(name, value.ToString());
	}

	internal static void WriteBoolAttribute(XmlWriter writer, string name, bool value, bool defaultValue)
	{
		a(writer, name, value, defaultValue);
	}

	/// <summary>Writes a string attribute unless it has its default value.</summary>
	internal static void WriteStringAttribute(XmlWriter writer, string name, string value, string defaultValue)
	{
		if (value != null && value != defaultValue)
			writer.WriteAttributeString(name, value);
	}

	/// <summary>Writes a shape's properties kept as XML (read as they stood) under the given element name.</summary>
	internal static void Write(XmlWriter writer, Stream content, string name)
	{
		if (content == null)
			return;
		content.Position = 0;
		using (XmlReader reader = XmlReader.Create(new NonClosingStream(content)))
		{
			reader.MoveToContent();
			if (name != null && name.Length != 0 && reader.LocalName != name)
			{
				writer.WriteStartElement(name);
				writer.WriteNode(reader, false);
				writer.WriteEndElement();
				return;
			}
			writer.WriteNode(reader, false);
		}
	}

	private static void WriteRaw(XmlWriter writer, Stream content)
	{
		if (content == null || content.Length == 0)
			return;
		content.Position = 0;
		writer.WriteRaw(new StreamReader(new NonClosingStream(content)).ReadToEnd());
	}

	/// <summary>A view of a stream that leaves it open when the reader over it is closed.</summary>
	private sealed class NonClosingStream : Stream
	{
		private readonly Stream inner;
		internal NonClosingStream(Stream inner) { this.inner = inner; }
		public override bool CanRead { get { return this.inner.CanRead; } }
		public override bool CanSeek { get { return this.inner.CanSeek; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { return this.inner.Length; } }
		public override long Position { get { return this.inner.Position; } set { this.inner.Position = value; } }
		public override void Flush() { }
		public override int Read(byte[] buffer, int offset, int count) { return this.inner.Read(buffer, offset, count); }
		public override long Seek(long offset, SeekOrigin origin) { return this.inner.Seek(offset, origin); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	}
	#endregion

	private static string GetSheetName(SheetBase sheet)
	{
		Worksheet worksheet = sheet as Worksheet;
		return worksheet != null ? worksheet.GetName() : ((ChartSeries)sheet).GetName();
	}

	#region Package parts
	/// <summary>Writes a relationships part.</summary>
	internal void WriteRelationships(XmlTextWriter writer, ItemRegistry relations)
	{
		const int key = 4;
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		foreach (DictionaryEntry entry in relations)
		{
			Descriptor descriptor = (Descriptor)entry.Value;
			if (descriptor == null)
				continue;
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), (string)entry.Key);
			writer.WriteAttributeString(Module.Decode("", key), descriptor.Value);
			writer.WriteAttributeString(Module.Decode("", key), descriptor.Key);
			if (descriptor.IsHidden)
				writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>Writes the content types part: the defaults by extension and the overrides by part name.</summary>
	internal void WriteContentTypes(XmlTextWriter writer, IDictionary<string, string> defaults, IDictionary<string, string> overrides)
	{
		const int key = 6;
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		foreach (KeyValuePair<string, string> item in defaults)
		{
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), item.Key);
			writer.WriteAttributeString(Module.Decode("", key), item.Value);
			writer.WriteEndElement();
		}
		foreach (KeyValuePair<string, string> item in overrides)
		{
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), item.Key);
			writer.WriteAttributeString(Module.Decode("", key), item.Value);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>Writes the core properties part from the built-in document properties.</summary>
	internal void WriteCoreProperties(XmlTextWriter writer)
	{
		const int key = 11;
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		foreach (NamedItem item in this.document.GetBuiltInProperties())
		{
			if (item.Value == null)
				continue;
			writer.WriteStartElement(Module.Decode("", key), item.Name, Module.Decode("", key));
			if (item.Value is DateTime)
				writer.WriteString(XmlConvert.ToString((DateTime)item.Value, XmlDateTimeSerializationMode.Utc));
			else
				writer.WriteString(item.Value.ToString());
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>Writes the extended (application) properties part: the sheet titles.</summary>
	internal void WriteAppProperties(XmlTextWriter writer)
	{
		const int key = 13;
		ItemCollection5 sheets = this.document.GetSheets();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteElementString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), sheets.Count.ToString());
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		for (int i = 0; i < sheets.Count; i++)
			writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), GetSheetName((SheetBase)sheets.GetAt(i)));
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>Writes the custom properties part: each property with its id (from 2) and its typed value.</summary>
	internal void WriteCustomProperties(XmlTextWriter writer)
	{
		const int key = 17;
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		int id = 2;
		foreach (NamedItem item in this.document.GetCustomProperties())
		{
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), (id++).ToString());
			writer.WriteAttributeString(Module.Decode("", key), item.Name);
			object value = item.Value;
			if (value is bool)
				writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), XmlConvert.ToString((bool)value));
			else if (value is int)
				writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), XmlConvert.ToString((int)value));
			else if (value is double)
				writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), XmlConvert.ToString((double)value));
			else if (value is DateTime)
				writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Utc));
			else
				writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), value != null ? value.ToString() : string.Empty);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}
	#endregion

	#region Workbook parts
	/// <summary>
	/// Writes the workbook part: the parts kept from reading before and after the sheets, the workbook views (the
	/// attributes kept for each, the active and first shown sheet in the first), the sheets with their relationship
	/// ids and the pivot caches.
	/// </summary>
	internal void WriteWorkbook(XmlTextWriter writer, MemoryStream head, MemoryStream tail, List<Dictionary<string, string>> views,
		ItemRegistry relations, Dictionary<CursorItem, string> records, Stream cache)
	{
		const int key = 2;
		ItemCollection5 sheets = this.document.GetSheets();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), null, Module.Decode("", key));
		WriteRaw(writer, head);
		writer.WriteStartElement(Module.Decode("", key));
		int viewCount = views != null && views.Count > 0 ? views.Count : 1;
		for (int i = 0; i < viewCount; i++)
		{
			writer.WriteStartElement(Module.Decode("", key));
			if (i == 0)
			{
				writer.WriteAttributeString(Module.Decode("", key), this.document.GetActiveSheetIndex().ToString());
				writer.WriteAttributeString(Module.Decode("", key), this.document.GetFirstVisibleSheet().ToString());
			}
			if (views != null && i < views.Count)
			{
				foreach (KeyValuePair<string, string> attribute in views[i])
					writer.WriteAttributeString(attribute.Key, attribute.Value);
			}
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("", key));
		for (int i = 0; i < sheets.Count; i++)
		{
			SheetBase sheet = (SheetBase)sheets.GetAt(i);
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), GetSheetName(sheet));
			writer.WriteAttributeString(Module.Decode("", key), (i + 1).ToString());
			if (sheet.GetVisibility() != EntryFlag.None)
				writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
			CommentsWriter part = sheet.GetCommentsWriter();
			if (part != null && part.ActivePath != null)
				writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), part.ActivePath);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		if (records != null && records.Count > 0)
		{
			writer.WriteStartElement(Module.Decode("", key));
			int cacheId = 1;
			foreach (KeyValuePair<CursorItem, string> record in records)
			{
				string id = relations.GenerateKey();
				relations.Add(id, new Descriptor('/' + record.Value, Module.Decode("", key)));
				writer.WriteStartElement(Module.Decode("", key));
				writer.WriteAttributeString(Module.Decode("", key), (cacheId++).ToString());
				writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), id);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		WriteRaw(writer, cache);
		WriteRaw(writer, tail);
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>Writes the shared strings part.</summary>
	internal void WriteSharedStrings(XmlTextWriter writer)
	{
		const int key = 5;
		DisplayOptions2 strings = this.document.GetSharedStrings();
		object[] items = strings.ToArray();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), strings.g().ToString());
		writer.WriteAttributeString(Module.Decode("", key), items.Length.ToString());
		for (int i = 0; i < items.Length; i++)
		{
			writer.WriteStartElement(Module.Decode("", key));
			SortedIntMap entry = items[i] as SortedIntMap;
			string text = entry != null ? entry.Label() : Convert.ToString(items[i]);
			writer.WriteStartElement(Module.Decode("", key));
			if (text.Length != text.Trim().Length)
				writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), null, Module.Decode("", key));
			writer.WriteString(text);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>
	/// Writes the styles part: the styles kept from reading, the font count and one cell format for each of the
	/// workbook's formats. Returns the map from a format's index to its index in the part.
	/// </summary>
	internal Dictionary<int, int> WriteStyles(XmlTextWriter writer, ref Stream kept)
	{
		const int key = 8;
		Dictionary<int, int> map = new Dictionary<int, int>();
		VertexList formats = this.document.GetStyleList();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		WriteRaw(writer, kept);
		kept = null;
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), this.document.GetFonts().Count.ToString());
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), formats.Count.ToString());
		for (int i = 0; i < formats.Count; i++)
		{
			CellFormat5 format = (CellFormat5)formats.GetAt(i);
			map[format.GetIndex()] = i;
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), format.Level().ToString());
			writer.WriteAttributeString(Module.Decode("", key), format.GetFontIndex().ToString());
			writer.WriteAttributeString(Module.Decode("", key), format.GetParentId().ToString());
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndDocument();
		return map;
	}

	/// <summary>
	/// Writes a worksheet part: the XML kept from reading before the cells, the cells row by row (shared strings
	/// by index, numbers, booleans, errors and formulas, each with its format mapped through
	/// <paramref name="styleMap"/>), then the XML kept after them.
	/// </summary>
	internal void WriteWorksheet(XmlTextWriter writer, Worksheet sheet, MemoryStream head, MemoryStream tail, Dictionary<int, int> styleMap)
	{
		const int key = 10;
		CellStore store = sheet.GridCoreAccess();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), null, Module.Decode("", key));
		WriteRaw(writer, head);
		writer.WriteStartElement(Module.Decode("", key));
		int lastRow = sheet.GetLastRow();
		int lastColumn = sheet.GetLastColumn();
		for (int row = sheet.GetFirstRow(); row <= lastRow; row++)
		{
			if (!store.HasRow(row - 1))
				continue;
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), row.ToString());
			for (int column = sheet.GetFirstColumn(); column <= lastColumn; column++)
			{
				long cell = CellRange2.ToLinearIndex(column, row);
				if (!store.HasValue(cell))
					continue;
				this.WriteCell(writer, store, cell, CellRange2.FormatAddress(column, row), styleMap);
			}
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		WriteRaw(writer, tail);
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	private void WriteCell(XmlWriter writer, CellStore store, long cell, string address, Dictionary<int, int> styleMap)
	{
		const int key = 14;
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), address);
		int style = store.GetStyleIndex(cell);
		int mapped;
		if (styleMap != null && styleMap.TryGetValue(style, out mapped))
			style = mapped;
		if (style > 0)
			writer.WriteAttributeString(Module.Decode("", key), style.ToString());
		string formula = store.GetFormula(cell, false, System.Globalization.NumberFormatInfo.InvariantInfo);
		string text = store.GetString(cell);
		string error = store.GetError(cell);
		double number = store.GetNumber(cell);
		if (text != null)
		{
			int index = this.document.GetSharedStrings().c(text);
			writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
			this.WriteFormula(writer, formula);
			writer.WriteElementString(Module.Decode("", key), index.ToString());
		}
		else if (error != null)
		{
			writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
			this.WriteFormula(writer, formula);
			writer.WriteElementString(Module.Decode("", key), error);
		}
		else if (number != double.MinValue)
		{
			this.WriteFormula(writer, formula);
			writer.WriteElementString(Module.Decode("", key), XmlConvert.ToString(number));
		}
		else
		{
			bool value;
			store.GetBoolean(cell, out value);
			writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
			this.WriteFormula(writer, formula);
			writer.WriteElementString(Module.Decode("", key), value ? "1" : "0");
		}
		writer.WriteEndElement();
	}

	private void WriteFormula(XmlWriter writer, string formula)
	{
		if (formula != null && formula.Length != 0)
			writer.WriteElementString(Module.Decode("", 14), formula);
	}

	/// <summary>Writes an external link part (the sheet names of the external workbook); returns its relationships.</summary>
	internal ItemRegistry WriteCache(XmlTextWriter writer, CacheNode node)
	{
		const int key = 12;
		ItemRegistry relations = new ItemRegistry();
		string id = relations.GenerateKey();
		relations.Add(id, new Descriptor(node.GetFileName() ?? string.Empty, Module.Decode("", key), true));
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), id);
		writer.WriteStartElement(Module.Decode("", key));
		foreach (string name in node.ag())
		{
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), name);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndDocument();
		return relations;
	}
	#endregion

	#region Drawings
	/// <summary>Writes the drawing part of a worksheet: each chart, picture and text box through its serializer.</summary>
	internal void WriteDrawing(XmlTextWriter writer, Worksheet sheet)
	{
		const int key = 15;
		ShapeCollection shapes = sheet.GetShapes();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		for (int i = 0; i < shapes.Count; i++)
		{
			ChartLayoutCore shape = shapes[i] as ChartLayoutCore;
			ElementSerializer serializer = null;
			if (shape is ChartCore)
				serializer = new ChartPartWriter();
			else if (shape is CaptureBuffer)
				serializer = new PageSerializer();
			else if (shape is TextBoxControl)
				serializer = new ReportItemWriter();
			if (serializer != null)
				serializer.WriteNode(writer, shape, sheet.GetCommentsWriter());
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>Writes a VML part of a sheet's shapes: each shape through the serializer of its type.</summary>
	internal void WriteShapes(XmlTextWriter writer, ShapeCollection shapes, CommentsWriter comments)
	{
		this.WriteVml(writer, shapes, comments);
	}

	internal DrawingMode GetCommentsMode()
	{
		return DrawingMode.Comments;
	}

	internal DrawingMode GetShapesMode()
	{
		return DrawingMode.Shapes;
	}

	/// <summary>Writes the legacy drawing (VML) part of a sheet's comments.</summary>
	internal void WriteLegacyDrawing(XmlTextWriter writer, CommentList comments, CommentsWriter context, DrawingMode mode)
	{
		this.WriteVml(writer, comments, context);
	}

	/// <summary>Writes the legacy drawing (VML) part of a sheet's form controls and shapes.</summary>
	internal void WriteLegacyDrawing(XmlTextWriter writer, ShapeCollection shapes, CommentsWriter context, DrawingMode mode)
	{
		this.WriteVml(writer, shapes, context);
	}

	private void WriteVml(XmlWriter writer, ContainerNode shapes, CommentsWriter context)
	{
		const int key = 16;
		SerializerDispatcher dispatcher = new SerializerDispatcher();
		writer.WriteStartElement(Module.Decode("", key));
		Hashtable types = new Hashtable();
		for (int i = 0; i < shapes.Count; i++)
		{
			ChartLayoutCore shape = shapes[i] as ChartLayoutCore;
			if (shape == null)
				continue;
			if (!types.Contains(shape.GetType()))
			{
				types[shape.GetType()] = null;
				dispatcher.WriteTypeName(writer, shape.GetType());
			}
			dispatcher.WriteMembers(writer, shape, context);
		}
		writer.WriteEndElement();
		writer.Flush();
	}
	#endregion

	#region Chart sheet parts
	/// <summary>Writes the page margins of a chart sheet.</summary>
	internal void WriteOptions(XmlWriter writer, BackgroundNode setup, DefaultStringResources resources)
	{
		const int key = 19;
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), XmlConvert.ToString(setup.Offset));
		writer.WriteAttributeString(Module.Decode("", key), XmlConvert.ToString(setup.Weight));
		writer.WriteAttributeString(Module.Decode("", key), XmlConvert.ToString(setup.Opacity));
		writer.WriteAttributeString(Module.Decode("", key), XmlConvert.ToString(setup.Minimum));
		writer.WriteEndElement();
	}

	/// <summary>Writes the page setup of a sheet: its paper size and orientation.</summary>
	internal void WritePart(XmlWriter writer, PageSetup setup)
	{
		const int key = 19;
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), ((int)setup.GetPaperSize()).ToString());
		writer.WriteAttributeString(Module.Decode("", key), ((int)setup.GetOrientation()).ToString());
		writer.WriteEndElement();
	}

	/// <summary>Writes the header and footer of a chart sheet.</summary>
	internal void WriteHeader(XmlWriter writer, ChartSeries chart)
	{
		const int key = 19;
		PageSetup setup = chart.GetTransceiver();
		writer.WriteStartElement(Module.Decode("", key));
		if (setup.Level() != null)
			writer.WriteElementString(Module.Decode("", key), setup.Level());
		if (setup.GetFooterText() != null)
			writer.WriteElementString(Module.Decode("", key), setup.GetFooterText());
		writer.WriteEndElement();
	}

	/// <summary>Writes the legacy drawing reference of a chart sheet that has shapes of its own.</summary>
	internal void WritePart(XmlWriter writer, ChartSeries chart)
	{
		const int key = 19;
		CommentsWriter part = chart.GetCommentsWriter();
		if (part == null || part.DrawingRelId == null || chart.GetShapes().Count == 0)
			return;
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), part.DrawingRelId);
		writer.WriteEndElement();
	}
	#endregion
}

/// <summary>The strings a chart sheet's page parts are written with (their defaults).</summary>
internal class DefaultStringResources
{
}

/*
 * Reads the document root and the sheet elements below it into a Document2. ReadContainerElement
 * walks the root's children: each workbook-property element goes to ReadSectionElement, which adds
 * a worksheet; the formatting element goes to ReadStyleSheet, and name lists go to ReadNames.
 * ReadSectionElement passes each table to ReadNumericElement, which sends column and row children
 * to ReadRowBlock and ReadFontSpans. Formulas are resolved only after the whole root has been
 * read.
 */
using System;
using System.Xml;

internal partial class SpreadsheetXmlReader : ProxyWrapper
{
	#region Methods

	/// <summary>
	/// Sets the sheet's index range to 1 through GetMaxIndex() - 1 before reading. The table's
	/// default row height and column width are then applied if present.
	/// </summary>
	private void ReadNumericElement(XmlReader reader, Worksheet worksheet)
	{
		if (reader == null)
			throw new ArgumentNullException("reader");
		if (worksheet == null)
			throw new ArgumentNullException("worksheet");

		int blockIndex = 0;
		int spanIndex = 0;
		worksheet.SetFirstIndex(1);
		worksheet.SetLastIndex(worksheet.GetLimits().GetMaxIndex() - 1);

		// A row-height attribute also marks the row height as custom.
		if (reader.MoveToAttribute("row-height", xmlTableNs) == true)
		{
			worksheet.SetDefaultRowHeight(System.Xml.XmlConvert.ToDouble(reader.Value));
			worksheet.SetCustomRowHeight(true);
		}

		if (reader.MoveToAttribute("columns-width", xmlTableNs) == true)
		{
			double width = System.Xml.XmlConvert.ToDouble(reader.Value);
			// The width is given in points and converted to pixels; the (float) cast keeps only
			// single precision.
			width = UnitConversion.Instance.ConvertUnits((float)width, MeasureUnit.Point, MeasureUnit.Pixels);
			worksheet.SetDefaultColumnWidth(width);
		}

		reader.MoveToElement();
		if (reader.IsEmptyElement)
			return;

		// blockIndex and spanIndex, both starting at 0, carry each call's result into the next.
		// Elements without an explicit position therefore continue after the previous one.
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.LocalName == "table-column" && reader.NamespaceURI == xmlTableNs)
				blockIndex = ReadRowBlock(reader, worksheet, blockIndex);

			if (reader.LocalName == "table-row" && reader.NamespaceURI == xmlTableNs)
				spanIndex = ReadFontSpans(reader, worksheet, spanIndex);

			reader.Skip();
		}
	}

	private void ReadContainerElement(XmlReader reader, Document2 document)
	{
		string root = "config";
		string container = "ini-file";
		string properties = "workbook-property";
		string styles = "formatting";
		string namedRangeList = "named-expressions";
		string localproperty = "separator";
		string defaultProperty = "filesep";

		if (reader == null)
			throw new ArgumentNullException("reader");
		if (document == null)
			throw new ArgumentNullException("document");

		// sheetContext must be set before any child is read, because the style readers use it.
		// cellFactory parses with the invariant number format and the ',' and ';' characters.
		this.sheetContext = document;
		this.cellFactory = new ExcelReferenceParser(this.sheetContext.Owner(), this.sheetContext,
			System.Globalization.NumberFormatInfo.InvariantInfo, ',', ';');

		// Name is the qualified name, so a prefixed root fails the check. A wrong or empty root
		// throws XlsEngineFailure.
		reader.MoveToContent();
		if (reader.Name != root)
			throw new XlsEngineFailure();
		if (reader.IsEmptyElement)
			throw new XlsEngineFailure();

		reader.Read();
		bool done = false;
		this.collectedItems.Clear();
		int r = 0, c = 0;

		while (reader.NodeType != XmlNodeType.EndElement)
		{
			// The ini-file block gives two integers: separator goes into r and filesep into c, and
			// each is 0 when absent. They are applied only after the loop, as print-in-rows and
			// print-in-columns.
			if (reader.LocalName == container && reader.NamespaceURI == xmlTableNs)
			{
				reader.MoveToElement();
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					while (reader.NodeType != XmlNodeType.EndElement)
					{
						if (reader.LocalName == localproperty && reader.NamespaceURI == xmlConfigNs)
						{
							reader.Read();
							r = System.Xml.XmlConvert.ToInt32(reader.Value);
							reader.Skip();
						}

						if (reader.LocalName == defaultProperty && reader.NamespaceURI == xmlConfigNs)
						{
							reader.Read();
							c = System.Xml.XmlConvert.ToInt32(reader.Value);
							reader.Skip();
						}

						reader.Skip();
					}
				}
			}

			if (reader.LocalName == properties && reader.NamespaceURI == xmlTableNs)
			{
				ReadSectionElement(reader, document);
				// At least one workbook-property element is required; without one,
				// XlsEngineFailure is thrown after the loop.
				done = true;
			}

			if (reader.LocalName == styles && reader.NamespaceURI == xmlTableNs)
				ReadStyleSheet(reader, document);

			if (reader.LocalName == namedRangeList && reader.NamespaceURI == xmlTableNs)
				ReadNames(reader, document.GetNames(), 0);

			reader.Skip();
		}

		if (!done)
			throw new XlsEngineFailure();

		// Runs only after every sheet, style and name has been read.
		ResolveCellFormulas(document);
		this.ResolveDescriptorFormulas(document);
		document.SetPrintInRows(r);
		document.SetPrintInColumns(c);
	}

	private void ReadSectionElement(XmlReader reader, Document2 document)
	{
		if (reader == null)
			throw new ArgumentNullException("reader");
		if (document == null)
			throw new ArgumentNullException("document");

		// The name attribute is required and must be non-empty, or XlsEngineFailure is thrown; it
		// becomes the new sheet's name.
		if (!reader.MoveToAttribute("name", xmlTableNs))
			throw new XlsEngineFailure();
		if (string.IsNullOrEmpty(reader.Value))
			throw new XlsEngineFailure();

		Worksheet sheet = document.GetSheets().Add(reader.Value);

		if (reader.MoveToAttribute("use-gui-print-ranges", xmlTableNs))
			sheet.SetProtected(XmlConvert.ToBoolean(reader.Value));

		reader.MoveToElement();
		if (reader.IsEmptyElement)
			return;

		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.LocalName == "table" && reader.NamespaceURI == xmlTableNs)
				this.ReadNumericElement(reader, sheet);

			if (reader.LocalName == "named-expressions" && reader.NamespaceURI == xmlTableNs)
				ReadNames(reader, sheet.GetThemeColors(), sheet.GetIndex() + 1);

			if (reader.LocalName == "settings" && reader.NamespaceURI == xmlTableNs)
				ReadWorksheetOptions(reader, sheet);

			reader.Skip();
		}
	}

	#endregion
}

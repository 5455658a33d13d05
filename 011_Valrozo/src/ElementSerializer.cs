using System;
using System.Xml;

/// <summary>
/// Base of the writers of the shapes of a drawing part (pictures, text boxes, charts): the two-cell
/// anchor of a shape (its cells, and its offsets in EMU from the sheet's column widths and row
/// heights), its non-visual properties, transform, geometry and shape properties. The element and
/// attribute names are the product's hidden strings.
/// </summary>
internal abstract class ElementSerializer
{
	private const int EmuPerPixel = 9525;
	private const int ColumnUnits = 1024;
	private const int RowUnits = 256;

	/// <summary>Writes the shape.</summary>
	internal abstract void WriteNode(XmlWriter writer, ChartLayoutCore layout, CommentsWriter comments);

	/// <summary>The id of the shape in the drawing part: its shape id.</summary>
	internal static string GetElementId(ChartLayoutCore layout)
	{
		BitFlagRecord shape = layout.ea();
		int id = shape != null ? shape.Version() : layout.GetZOrder() + 1;
		return id.ToString();
	}

	internal static string GetShapeId(ChartLayoutCore layout)
	{
		return GetElementId(layout);
	}

	/// <summary>Writes the position and size of a shape (in EMU).</summary>
	internal static void WriteTransform(XmlWriter writer, string prefix, string ns, int x, int y, int cx, int cy)
	{
		writer.WriteStartElement(prefix, Module.Decode("", 0), ns);
		writer.WriteStartElement(prefix, Module.Decode("", 1), ns);
		writer.WriteAttributeString(Module.Decode("", 2), x.ToString());
		writer.WriteAttributeString(Module.Decode("", 3), y.ToString());
		writer.WriteEndElement();
		writer.WriteStartElement(prefix, Module.Decode("", 4), ns);
		writer.WriteAttributeString(Module.Decode("", 5), cx.ToString());
		writer.WriteAttributeString(Module.Decode("", 6), cy.ToString());
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>Writes an anchor corner given in EMU: its column, column offset, row and row offset.</summary>
	internal static void a(XmlWriter writer, string prefix, string name, int column, int columnOffset, int row, int rowOffset)
	{
		writer.WriteStartElement(prefix, name, null);
		writer.WriteElementString(prefix, Module.Decode("", 7), null, column.ToString());
		writer.WriteElementString(prefix, Module.Decode("", 8), null, columnOffset.ToString());
		writer.WriteElementString(prefix, Module.Decode("", 9), null, row.ToString());
		writer.WriteElementString(prefix, Module.Decode("", 10), null, rowOffset.ToString());
		writer.WriteEndElement();
	}

	/// <summary>Writes an anchor corner given in cells and anchor units (1/1024 of the column, 1/256 of the row).</summary>
	internal void WriteAnchor(XmlWriter writer, string name, int column, int columnOffset, int row, int rowOffset, Worksheet sheet, string ns)
	{
		int columnPixels = sheet != null ? sheet.GetRowIndex(column + 1) : 64;
		int rowPixels = sheet != null ? sheet.GetRowHeightInPixels(row + 1) : 20;
		long columnEmu = (long)columnOffset * columnPixels * EmuPerPixel / ColumnUnits;
		long rowEmu = (long)rowOffset * rowPixels * EmuPerPixel / RowUnits;
		writer.WriteStartElement(Module.Decode("", 11), name, ns);
		writer.WriteElementString(Module.Decode("", 11), Module.Decode("", 7), ns, column.ToString());
		writer.WriteElementString(Module.Decode("", 11), Module.Decode("", 8), ns, columnEmu.ToString());
		writer.WriteElementString(Module.Decode("", 11), Module.Decode("", 9), ns, row.ToString());
		writer.WriteElementString(Module.Decode("", 11), Module.Decode("", 10), ns, rowEmu.ToString());
		writer.WriteEndElement();
	}

	internal void b(XmlWriter writer, string name, int column, int columnOffset, int row, int rowOffset, Worksheet sheet, string ns)
	{
		this.WriteAnchor(writer, name, column, columnOffset, row, rowOffset, sheet, ns);
	}

	internal void WriteAnchorMarker(XmlWriter writer, string name, int column, int columnOffset, int row, int rowOffset, Worksheet sheet, string ns)
	{
		this.WriteAnchor(writer, name, column, columnOffset, row, rowOffset, sheet, ns);
	}

	/// <summary>Writes the non-visual properties of a shape: its id and name.</summary>
	internal void WriteNodeProperties(XmlWriter writer, ChartLayoutCore layout, CommentsWriter comments, string ns)
	{
		writer.WriteStartElement(Module.Decode("", 12), Module.Decode("", 13), ns);
		writer.WriteAttributeString(Module.Decode("", 14), GetElementId(layout));
		writer.WriteAttributeString(Module.Decode("", 15), layout.GetName() ?? string.Empty);
		if (layout.fa() != null)
		{
			writer.WriteAttributeString(Module.Decode("", 16), layout.fa());
		}
		writer.WriteEndElement();
	}

	internal void WriteNonVisualProperties(XmlWriter writer, ChartLayoutCore layout, CommentsWriter comments, string ns)
	{
		this.WriteNodeProperties(writer, layout, comments, ns);
	}

	internal void a(XmlWriter writer, ChartLayoutCore layout, CommentsWriter comments, string ns)
	{
		this.WriteNodeProperties(writer, layout, comments, ns);
	}

	/// <summary>Writes the preset geometry of a shape: a rectangle.</summary>
	internal void WriteShapeGeometry(XmlWriter writer)
	{
		writer.WriteStartElement(Module.Decode("", 17), Module.Decode("", 18), null);
		writer.WriteAttributeString(Module.Decode("", 19), Module.Decode("", 20));
		writer.WriteElementString(Module.Decode("", 17), Module.Decode("", 21), null, string.Empty);
		writer.WriteEndElement();
	}

	/// <summary>Writes the default shape properties: the geometry and no line.</summary>
	internal void WriteDefaultProperties(XmlWriter writer)
	{
		this.WriteShapeGeometry(writer);
	}

	/// <summary>Writes the fill and line colours of a shape.</summary>
	internal void WriteShapeProperties(XmlWriter writer, ChartLayoutCore layout, DocumentPackage package, ItemRegistry relations)
	{
		this.WriteSolidFill(writer, layout.GetFill().GetTargetProxy().ToColor(layout.fj()));
		writer.WriteStartElement(Module.Decode("", 17), Module.Decode("", 22), null);
		this.WriteSolidFill(writer, layout.GetLine().BorderColor());
		writer.WriteEndElement();
	}

	private void WriteSolidFill(XmlWriter writer, System.Drawing.Color color)
	{
		writer.WriteStartElement(Module.Decode("", 17), Module.Decode("", 23), null);
		writer.WriteStartElement(Module.Decode("", 17), Module.Decode("", 24), null);
		writer.WriteAttributeString(Module.Decode("", 25), string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B));
		writer.WriteEndElement();
		writer.WriteEndElement();
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

// The readers of XmlDocumentReader that no piece held: boolean attributes, the workbook views, the borders of
// the styles part and a picture's image relationship. The element and attribute names are the product's hidden
// strings.
internal partial class XmlDocumentReader
{
	/// <summary>The value of a boolean attribute of the current element, or the default when it has none.</summary>
	private bool ReadBoolAttribute(XmlReader reader, string name, bool defaultValue)
	{
		bool value = defaultValue;
		if (reader.MoveToAttribute(name))
			value = XmlConvert.ToBoolean(reader.Value);
		reader.MoveToElement();
		return value;
	}

	/// <summary>
	/// Reads the workbook views: the attributes of each view, kept for writing; the active sheet and the first
	/// sheet shown on the tab bar come from the first view.
	/// </summary>
	private List<Dictionary<string, string>> ReadRangeGroups(XmlReader reader, out int activeSheet, out int firstSheet)
	{
		const int key = 6;
		List<Dictionary<string, string>> views = new List<Dictionary<string, string>>();
		activeSheet = 0;
		firstSheet = 0;
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return views;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Read();
				continue;
			}
			Dictionary<string, string> attributes = new Dictionary<string, string>();
			for (int i = 0; i < reader.AttributeCount; i++)
			{
				reader.MoveToAttribute(i);
				if (views.Count == 0 && reader.LocalName == Module.Decode("", key))
					activeSheet = XmlConvert.ToInt32(reader.Value);
				else if (views.Count == 0 && reader.LocalName == Module.Decode("", key))
					firstSheet = XmlConvert.ToInt32(reader.Value);
				else
					attributes[reader.Name] = reader.Value;
			}
			reader.MoveToElement();
			views.Add(attributes);
			reader.Skip();
		}
		reader.Read();
		return views;
	}

	/// <summary>Reads the borders of the styles part.</summary>
	private ArrayList ReadItemList2(XmlReader reader)
	{
		ArrayList list = new ArrayList();
		if (reader.IsEmptyElement)
			return list;
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType == XmlNodeType.Element)
				list.Add(this.ReadItemDefinition(reader));
			else
				reader.Read();
		}
		return list;
	}

	/// <summary>Reads a border: the style and colour of each of its sides.</summary>
	private ItemNode ReadItemDefinition(XmlReader reader)
	{
		const int key = 20;
		ItemNode node = (ItemNode)new ItemEditor(this.documentContext).Handle();
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return node;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Read();
				continue;
			}
			string name = reader.LocalName;
			Style side;
			if (name == Module.Decode("", key))
				side = Style.Left2;
			else if (name == Module.Decode("", key))
				side = Style.Right2;
			else if (name == Module.Decode("", key))
				side = Style.Top2;
			else if (name == Module.Decode("", key))
				side = Style.Bottom2;
			else
				side = Style.DiagonalDown;
			ICommentSettings settings = node.GetItem(side);
			if (reader.MoveToAttribute(Module.Decode("", key)))
				settings.SetOwner((BorderStyle)Array.IndexOf(BorderStyleNames, reader.Value));
			reader.MoveToElement();
			if (reader.IsEmptyElement)
			{
				reader.Read();
				continue;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName == Module.Decode("", key))
				{
					Color color = this.ReadStyle(reader).b(this.documentContext);
					settings.SetTint(color);
				}
				reader.Skip();
			}
			reader.Read();
		}
		reader.Read();
		return node;
	}

	/// <summary>The names of the border line styles, in <see cref="BorderStyle"/> order.</summary>
	private static readonly string[] BorderStyleNames = new string[]
	{
		Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21),
		Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21),
		Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21), Module.Decode("", 21)
	};

	/// <summary>
	/// Reads a picture's fill: the image its relationship points at is taken into the workbook's pictures once
	/// (the cache maps the part to its picture id) and the picture shape shows it.
	/// </summary>
	private void ReadStoredNode(XmlReader reader, CaptureBuffer buffer, ItemRegistry relations, string path, DocumentPackage package,
		List<string> names, Dictionary<string, object> cache)
	{
		const int key = 22;
		int depth = reader.Depth;
		string id = null;
		if (!reader.IsEmptyElement)
		{
			reader.Read();
			while (reader.Depth > depth)
			{
				if (reader.NodeType == XmlNodeType.Element && reader.MoveToAttribute(Module.Decode("", key), Module.Decode("", key)))
					id = reader.Value;
				reader.Read();
			}
		}
		reader.Read();
		if (id == null)
			return;
		Descriptor descriptor = relations.GetByKey(id);
		if (descriptor == null)
			return;
		string folder;
		DocumentPackage.SplitFileName(path, out folder);
		string part = DocumentPackage.CombinePath(folder, descriptor.Key);
		object picture;
		if (!cache.TryGetValue(part, out picture))
		{
			Image image = package.LoadImage(part);
			if (image == null)
				return;
			picture = this.documentContext.GetPictures().AddImage(image, Flavor.Auto, part);
			cache[part] = picture;
			names.Add(part);
		}
		buffer.SetImageId((uint)(int)picture);
		buffer.SetFileName(part);
	}

	/// <summary>
	/// Reads the properties of a worksheet that its page setup keeps: the outline summaries (below the rows, right of
	/// the columns) and the page setup flags (automatic page breaks, fit to page).
	/// </summary>
	private void ReadSection(XmlReader reader, CellBuilder setup)
	{
		const int key = 37;
		reader.MoveToElement();
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Read();
				continue;
			}
			if (reader.LocalName == Module.Decode("", key))
				this.ReadBoolValue(reader, setup);
			else if (reader.LocalName == Module.Decode("", key))
				this.ReadBooleanFlags(reader, setup);
			else
				reader.Skip();
		}
		reader.Read();
	}

	/// <summary>Reads where the outline summaries stand: below the detail rows, right of the detail columns.</summary>
	private void ReadBoolValue(XmlReader reader, CellBuilder setup)
	{
		const int key = 38;
		if (reader.MoveToAttribute(Module.Decode("", key)))
			setup.SetSummaryRowsBelow(XmlConvert.ToBoolean(reader.Value));
		if (reader.MoveToAttribute(Module.Decode("", key)))
			setup.SetSummaryColumnsRight(XmlConvert.ToBoolean(reader.Value));
		reader.MoveToElement();
		reader.Skip();
	}

	/// <summary>Reads a font of the styles and adds it to the workbook's fonts.</summary>
	private void ReadProperties(XmlReader reader, NodeCollection4 fonts)
	{
		this.ReadReference(reader, (List<int>)null);
	}

	/// <summary>Reads the page setup of a chart sheet: its paper size and orientation.</summary>
	private void ReadProperties(XmlReader reader, PageSetup setup)
	{
		const int key = 39;
		if (reader.MoveToAttribute(Module.Decode("", key)))
			setup.Pen((PaperSizeKind)XmlConvert.ToInt32(reader.Value));
		if (reader.MoveToAttribute(Module.Decode("", key)))
			setup.Pen((Position2)BrushDecoder.a.a(reader.Value));
		reader.MoveToElement();
		reader.Skip();
	}
}

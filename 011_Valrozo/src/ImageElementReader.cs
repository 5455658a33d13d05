/*
 * Replaces a named picture on a sheet with images from an XML document. ReadContent reads an IMG
 * element's NAME attribute, then walks its children up to the closing tag and passes each nested
 * IMG to ReadImage. ReadImage looks up that child's ID in the registry and joins the descriptor's
 * Key to the html base path. It then loads the image from the workbook's package and puts it in
 * place of the named picture. ReadObject skips the element and returns a CaptureBuffer over the
 * sheet's shapes and pictures.
 */
using System;
using System.Drawing;
using System.Xml;

class ImageElementReader : XmlElementReaderBase
{
	void ReadImage(XmlReader reader, string objectName, SheetBase sheet, ItemRegistry registry, string html)
	{
		string id; Descriptor descriptor; string fileName; Image image;

		if(reader == null)
			throw new ArgumentNullException();
		if(sheet == null)
			throw new ArgumentNullException();
		if(objectName == null)
			throw new ArgumentOutOfRangeException();
		if(objectName.Length == 0)
			throw new ArgumentOutOfRangeException();
		if(html == null)
			throw new ArgumentOutOfRangeException();
		if(html.Length == 0)
			throw new ArgumentOutOfRangeException();
		if(registry == null)
			throw new ArgumentNullException();
		if(reader.LocalName != "IMG")
			throw new XmlException();
		if(reader.MoveToAttribute("ID", string.Empty) == false)
			throw new XmlException();

		id = reader.Value; descriptor = registry.Lookup(id);

		// An ID that the registry does not know is treated as malformed XML.
		if(descriptor == null)
			throw new XmlException();

		fileName = DocumentPackage.CombinePath(html, descriptor.Key);
		image = sheet.Workbook().GetPackage().LoadImage(fileName);
		sheet.Pictures().Replace(objectName, image, -1, false);

		// Skip moves past the whole child element, so the caller's loop moves on to the next
		// sibling and does not read this IMG again.
		reader.Skip();
	}

	internal override bool ReadContent(XmlReader reader, ChartLayoutCore layout, ItemRegistry registry, string html)
	{
		string name;

		if(reader == null)
			throw new ArgumentNullException();
		if(layout == null)
			throw new ArgumentNullException();

		if(reader.LocalName != "IMG")
			throw new XmlException();

		if(reader.MoveToAttribute("NAME") == false)
			throw new XmlException();

		// Read leaves the NAME attribute and moves to the first child node.
		name = reader.Value; reader.Read();

		while(reader.NodeType != XmlNodeType.EndElement)
		{
			if(reader.NodeType == XmlNodeType.Element && reader.LocalName == "IMG")
				this.ReadImage(reader, name, layout.Sheet(), registry, html);
			else
				reader.Read();
		}

		// This consumes the parent's end tag, so the next reader starts after this element.
		reader.Read();

		return(true);
	}

	internal override ChartLayoutCore ReadObject(XmlReader reader, SheetBase sheet)
	{
		if(reader == null)
			throw new ArgumentNullException();
		if(sheet == null)
			throw new ArgumentNullException();

		reader.Skip();

		return(new CaptureBuffer(sheet.Shapes(), sheet.Pictures()));
	}
}

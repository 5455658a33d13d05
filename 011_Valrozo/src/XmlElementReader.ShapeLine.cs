using System.Xml;

internal partial class XmlElementReader
{
	/// <summary>
	/// Reads the line of a drawing shape: its width (in EMU, 12700 a point, kept as the nearest line weight), whether it
	/// shows and its colour. The element and attribute names are the product's hidden strings.
	/// </summary>
	private static void ReadLine(XmlReader reader, ShapeFormat line, bool textBox, XmlDocumentReader documentReader)
	{
		const int key = 34;
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			double points = XmlConvert.ToInt64(reader.Value) / 12700.0;
			ThicknessType weight = points <= 0.25 ? ThicknessType.Thin : points <= 1 ? ThicknessType.Light
				: points <= 2 ? ThicknessType.Medium : points <= 3 ? ThicknessType.Thick : ThicknessType.ExtraThick;
			line.SetThickness(weight);
		}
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
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("", key))
			{
				line.SetVisible(false);
				reader.Skip();
			}
			else if (name == Module.Decode("", key) && !reader.IsEmptyElement)
			{
				line.SetVisible(true);
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					if (reader.NodeType == XmlNodeType.Element)
						line.SetBorderColor(XmlHelper.ReadColor(reader, documentReader));
					else
						reader.Skip();
				}
				reader.Read();
			}
			else
				reader.Skip();
		}
		reader.Read();
	}
}

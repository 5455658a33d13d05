using System.Xml;

// Readers of XmlModelReader that no piece held. The element and attribute names are the product's hidden strings.
internal partial class XmlModelReader
{
	/// <summary>Reads the text of a reference element (a formula of series values, categories or a title).</summary>
	private static string ReadReferenceText(XmlReader reader)
	{
		return reader.ReadElementContentAsString();
	}

	/// <summary>Reads a shape guide: the value of its formula ("val n").</summary>
	private static object ReadScalar(XmlReader reader)
	{
		const int key = 24;
		int value = 0;
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			string formula = reader.Value;
			int space = formula.LastIndexOf(' ');
			value = XmlConvert.ToInt32(formula.Substring(space + 1));
		}
		reader.MoveToElement();
		reader.Skip();
		return value;
	}
}

/// <summary>The line, area and fill of a chart data format (<see cref="AttributeList2"/>) as the shape properties reader fills them.</summary>
internal class ItemWrapper2 : ResolvedServices
{
	internal ItemWrapper2(AttributeList2 attributes)
		: base(attributes.GetStyle(), attributes.b6(), attributes.q() as IFillHost)
	{
	}
}

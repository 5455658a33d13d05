/*
 * Defines the bk element in namespace id 22, a container whose one recognized child is rc, built
 * as a CellValue. CreateNamespacedChild maps a prefix and local name to a new node, and IsValidFor
 * gates the element on the State flags.
 */
using System.Collections.Generic;
using System.Xml;

/*
   <xsd:complexType name="CT_MetadataBlock">
	 <xsd:sequence>
	   <xsd:element name="rc" type="CT_MetadataRecord" minOccurs="0" maxOccurs="unbounded"/>
	 </xsd:sequence>
   </xsd:complexType>
*/
class CellBlock : CompositeSchemaElement
{
	public CellBlock()
	{
	}

	public CellBlock(params XmlNode[] Children) : base(Children)
	{
	}

	public CellBlock(System.Collections.Generic.IEnumerable<XmlNode> Children) : base(Children)
	{
	}

	public CellBlock(string InnerText) : base(InnerText)
	{
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<CellBlock>(Deep);
	}

	internal override XmlNode CreateNamespacedChild(byte Prefix, string LocalName)
	{
		if (22 == Prefix)
		{
			if ("rc" == LocalName)
				return new CellValue();
		}

		return null;
	}

	internal override bool IsValidFor(Options State)
	{
		// True when either of the two low bits of State is set: State 2 gives 2 & 3 = 2, so valid,
		// while State 4 gives 0, so not.
		return (3 & (int)State) > 0;
	}

	internal override int ElementId
	{
		get { return 11238; }
	}

	public override string ElementName
	{
		get { return "bk"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}
}

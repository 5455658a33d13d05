/*
 * Defines the metadataStrings element in namespace id 22, a container of s children built as
 * SharedStringItem2, with an optional unprefixed count attribute. CreateAttribute turns count into
 * a UIntValue, CreateNamespacedChild turns a child name into a node, and Count reads and writes
 * slot 0 of Attributes.
 */
using System.Collections.Generic;
using System.Xml;

/*
   <xsd:complexType name="CT_MetadataStrings">
	 <xsd:sequence>
	   <xsd:element name="s" type="CT_MetadataString" minOccurs="0" maxOccurs="unbounded"/>
	 </xsd:sequence>
	 <xsd:attribute name="count" type="xsd:unsignedInt"/>
   </xsd:complexType>
*/
class MetadataStrings : CompositeSchemaElement
{
	public MetadataStrings()
	{
	}

	public MetadataStrings(params XmlNode[] Children) : base(Children)
	{
	}

	public MetadataStrings(System.Collections.Generic.IEnumerable<XmlNode> Children) : base(Children)
	{
	}

	public MetadataStrings(string InnerText) : base(InnerText)
	{
	}

	internal override ChildElement CreateAttribute(byte Prefix, string Name)
	{
		if (Prefix == (byte)0 && "count" == Name)
			return new UIntValue();

		return base.CreateAttribute(Prefix, Name);
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<MetadataStrings>(Deep);
	}

	internal override XmlNode CreateNamespacedChild(byte Prefix, string LocalName)
	{
		if (22 == Prefix)
		{
			// Matching is exact and case-sensitive: only a local name of s under namespace id 22
			// gives a SharedStringItem2, and anything else gives null.
			if ("s" == LocalName)
				return new SharedStringItem2();
		}

		return null;
	}

	internal override bool IsValidFor(Options State)
	{
		return (3 & (int)State) > 0;
	}

	internal override byte[] AttributeFlags
	{
		// Returns the shared static array itself, so callers must treat it as read-only.
		get { return __attrPrefixes; }
	}

	internal override string[] AttributeNames
	{
		get { return __attrLocalNames; }
	}

	public UIntValue Count
	{
		get { return (UIntValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	internal override int ElementId
	{
		get { return 11232; }
	}

	public override string ElementName
	{
		get { return "metadataStrings"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "count" };
}

/*
 * Defines the measureGroups element in namespace id 22, a container of measureGroup children built
 * as MeasureGroup, with an optional unprefixed count attribute. Reading takes two paths:
 * CreateAttribute turns count into a UIntValue, and CreateNamespacedChild turns a child name into
 * a node. Count reads slot 0 of Attributes, matching the single entry of the static tables.
 */
using System.Collections.Generic;
using System.Xml;

/*
   <xsd:complexType name="CT_MeasureGroups">
	 <xsd:sequence>
	   <xsd:element name="measureGroup" type="CT_MeasureGroup" minOccurs="0" maxOccurs="unbounded"/>
	 </xsd:sequence>
	 <xsd:attribute name="count" type="xsd:unsignedInt"/>
   </xsd:complexType>
*/
class MeasureGroups : CompositeSchemaElement
{
	public MeasureGroups()
	{
	}

	public MeasureGroups(params XmlNode[] Children) : base(Children)
	{
	}

	public MeasureGroups(System.Collections.Generic.IEnumerable<XmlNode> Children) : base(Children)
	{
	}

	public MeasureGroups(string InnerText) : base(InnerText)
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
		return this.CloneElement<MeasureGroups>(Deep);
	}

	internal override XmlNode CreateNamespacedChild(byte Prefix, string LocalName)
	{
		// Returns null for any other prefix or name, including a measureGroup under a different
		// namespace id.
		if (22 == Prefix)
		{
			if ("measureGroup" == LocalName)
				return new MeasureGroup();
		}

		return null;
	}

	internal override bool IsValidFor(Options State)
	{
		return (3 & (int)State) > 0;
	}

	internal override byte[] AttributeFlags
	{
		get { return __attrPrefixes; }
	}

	internal override string[] AttributeNames
	{
		get { return __attrLocalNames; }
	}

	public UIntValue Count
	{
		// The cast throws if slot 0 holds anything other than a UIntValue.
		get { return (UIntValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	internal override int ElementId
	{
		get { return 11453; }
	}

	public override string ElementName
	{
		get { return "measureGroups"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "count" };
}

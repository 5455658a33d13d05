/*
 * Defines the members element in namespace id 22, a container of member children built as Member,
 * with optional unprefixed count and level attributes. CreateAttribute gives both names a
 * UIntValue, and CreateNamespacedChild turns a member child name into a node. Count and Level read
 * slots 0 and 1 of Attributes, following the order of the static name table.
 */
using System.Collections.Generic;
using System.Xml;

/*
   <xsd:complexType name="CT_Members">
	 <xsd:sequence>
	   <xsd:element name="member" type="CT_Member" minOccurs="0" maxOccurs="unbounded"/>
	 </xsd:sequence>
	 <xsd:attribute name="count" type="xsd:unsignedInt"/>
	 <xsd:attribute name="level" type="xsd:unsignedInt"/>
   </xsd:complexType>
*/
class Members : CompositeSchemaElement
{
	public Members()
	{
	}

	public Members(params XmlNode[] Children) : base(Children)
	{
	}

	public Members(System.Collections.Generic.IEnumerable<XmlNode> Children) : base(Children)
	{
	}

	public Members(string InnerText) : base(InnerText)
	{
	}

	internal override ChildElement CreateAttribute(byte Prefix, string Name)
	{
		// A prefixed count or level, or any other name, falls through to the base CreateAttribute.
		if (Prefix == (byte)0)
		{
			if ("count" == Name)
				return new UIntValue();

			if ("level" == Name)
				return new UIntValue();
		}

		return base.CreateAttribute(Prefix, Name);
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<Members>(Deep);
	}

	internal override XmlNode CreateNamespacedChild(byte Prefix, string LocalName)
	{
		if (22 == Prefix)
		{
			if ("member" == LocalName)
				return new Member();
		}

		// Any other child name or namespace id yields null.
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
		get { return (UIntValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	public UIntValue Level
	{
		// Level is slot 1 because level is second in __attrLocalNames.
		get { return (UIntValue)this.Attributes[1]; }
		set { this.Attributes[1] = value; }
	}

	internal override int ElementId
	{
		get { return 11411; }
	}

	public override string ElementName
	{
		get { return "members"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0, (byte)0 };
	private static string[] __attrLocalNames = { "count", "level" };
}

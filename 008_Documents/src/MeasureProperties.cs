/*
 * Defines the mps element in namespace id 22, a container of mp children built as MeasureProperty,
 * with an optional unprefixed count attribute. When the element is read, CreateAttribute gives
 * count a UIntValue and CreateNamespacedChild gives each mp child its node. Count is stored in
 * slot 0 of Attributes, the position of count in the static name table.
 */
using System.Collections.Generic;
using System.Xml;

/*
   <xsd:complexType name="CT_MemberProperties">
	 <xsd:sequence>
	   <xsd:element name="mp" type="CT_MemberProperty" minOccurs="0" maxOccurs="unbounded"/>
	 </xsd:sequence>
	 <xsd:attribute name="count" type="xsd:unsignedInt"/>
   </xsd:complexType>
*/
class MeasureProperties : CompositeSchemaElement
{
	public MeasureProperties()
	{
	}

	public MeasureProperties(params XmlNode[] Children) : base(Children)
	{
	}

	public MeasureProperties(System.Collections.Generic.IEnumerable<XmlNode> Children) : base(Children)
	{
	}

	public MeasureProperties(string InnerText) : base(InnerText)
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
		return this.CloneElement<MeasureProperties>(Deep);
	}

	internal override XmlNode CreateNamespacedChild(byte Prefix, string LocalName)
	{
		// The name test is an exact, case-sensitive string comparison, so MP or a prefixed mp
		// under another id yields null.
		if (22 == Prefix)
		{
			if ("mp" == LocalName)
				return new MeasureProperty();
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
		get { return (UIntValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	internal override int ElementId
	{
		get { return 11410; }
	}

	public override string ElementName
	{
		get { return "mps"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	/// <summary>
	/// A single unprefixed entry; adding an attribute means extending both tables in the same
	/// order.
	/// </summary>
	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "count" };
}

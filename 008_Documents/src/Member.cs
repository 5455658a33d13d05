/*
 * Defines the member element in namespace id 22 with one unprefixed string attribute, name.
 * CreateChild builds a StringValue for it, and the Name property reads and writes slot 0 of
 * Attributes.
 */
using System.Xml;

/*
   <xsd:complexType name="CT_Member">
	 <xsd:attribute name="name" type="ST_Xstring" use="required"/>
   </xsd:complexType>
*/
class Member : ContainerElement
{
	internal override ChildElement CreateChild(byte Prefix, string Name)
	{
		if (Prefix == (byte)0 && "name" == Name)
			return new StringValue();

		return base.CreateChild(Prefix, Name);
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<Member>(Deep);
	}

	internal override bool IsValidFor(Options State)
	{
		// Valid when State has bit 0 or bit 1 set: for State 1, 1 & 3 = 1, so true; for State 8, 8
		// & 3 = 0, so false.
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

	internal override int ElementId
	{
		get { return 11115; }
	}

	public StringValue Name
	{
		get { return (StringValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	public override string ElementName
	{
		get { return "member"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "name" };
}

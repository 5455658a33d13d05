/*
 * Defines the rc element in namespace id 22, which holds two unprefixed unsigned-integer
 * attributes, t and v. CreateChild builds a UIntValue for either name. TypeCode and Value read and
 * write slots 0 and 1 of Attributes, which line up with the order of the static name and prefix
 * tables.
 */
using System;
using System.Xml;

/*
   <xsd:complexType name="CT_MetadataRecord">
	 <xsd:attribute name="t" type="xsd:unsignedInt" use="required"/>
	 <xsd:attribute name="v" type="xsd:unsignedInt" use="required"/>
   </xsd:complexType>
*/
class CellValue : ContainerElement
{
	internal override ChildElement CreateChild(byte Prefix, string Name)
	{
		// Only unprefixed names are matched, so a prefixed t or any other name goes to the base
		// CreateChild.
		if (Prefix == (byte)0)
		{
			if ("t" == Name)
				return new UIntValue();

			if ("v" == Name)
				return new UIntValue();
		}

		return base.CreateChild(Prefix, Name);
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<CellValue>(Deep);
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

	internal override int ElementId
	{
		get { return 11239; }
	}

	public UIntValue TypeCode
	{
		get { return (UIntValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	public UIntValue Value
	{
		get { return (UIntValue)this.Attributes[1]; }
		set { this.Attributes[1] = value; }
	}

	public override string ElementName
	{
		get { return "rc"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0, (byte)0 };
	private static string[] __attrLocalNames = { "t", "v" };
}

/*
 * Defines the mergeCell element in namespace id 22, which carries one unprefixed ref attribute
 * kept as a StringValue. CreateChild builds that value when ref is read, and Reference maps to
 * slot 0 of Attributes. The two a overloads set and get the same slot through Reference.
 */
using System.Xml;

/*
   <xsd:complexType name="CT_MergeCell">
	 <xsd:attribute name="ref" type="ST_Ref" use="required"/>
   </xsd:complexType>
*/
class MergeCellNode : ContainerElement
{
	internal override ChildElement CreateChild(byte Prefix, string Name)
	{
		if (Prefix == (byte)0 && "ref" == Name)
			return new StringValue();

		return base.CreateChild(Prefix, Name);
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<MergeCellNode>(Deep);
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
		get { return 11217; }
	}

	public StringValue Reference
	{
		get { return (StringValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	public override string ElementName
	{
		get { return "mergeCell"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "ref" };

	/// <summary>Reference under the converter's spellings.</summary>
	public void a(StringValue value)
	{
		// Goes through the Reference setter, so it has exactly the effect of assigning Reference.
		this.Reference = value;
	}

	public StringValue a()
	{
		return this.Reference;
	}
}

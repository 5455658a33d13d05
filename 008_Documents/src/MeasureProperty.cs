/*
 * Defines the mp element in namespace id 22, a leaf with nine unprefixed attributes: a string
 * name, three boolean display switches and five unsigned integers. CreateChild picks the value
 * type for an attribute from its local name, and each typed property reads or writes one fixed
 * slot of Attributes. The slot numbers are positions in __attrLocalNames, so the getters, that
 * table and __attrPrefixes must all keep one order.
 */
using System.Xml;

/*
   <xsd:complexType name="CT_MemberProperty">
	 <xsd:attribute name="name" type="ST_Xstring" use="required"/>
	 <xsd:attribute name="showCell" type="xsd:boolean" default="true"/>
	 <xsd:attribute name="showTip" type="xsd:boolean" default="true"/>
	 <xsd:attribute name="showAsCaption" type="xsd:boolean" default="true"/>
     <xsd:attribute name="nameLen" type="s:ST_XStringLength"/>
	 <xsd:attribute name="pPos" type="xsd:unsignedInt"/>
	 <xsd:attribute name="pLen" type="xsd:unsignedInt"/>
	 <xsd:attribute name="level" type="xsd:unsignedInt"/>
	 <xsd:attribute name="field" type="xsd:unsignedInt" use="required"/>
   </xsd:complexType>
*/
class MeasureProperty : ContainerElement
{
	internal override ChildElement CreateChild(byte Prefix, string Name)
	{
		// Only unprefixed names are matched; a prefixed attribute, or a name not listed here, is
		// passed to the base CreateChild.
		if (Prefix == (byte)0)
		{
			if ("name" == Name)
				return new StringValue();

			if ("showCell" == Name)
				return new BoolValue();

			if ("showTip" == Name)
				return new BoolValue();

			if ("showAsCaption" == Name)
				return new BoolValue();

			// All five integer attributes get a UIntValue; which property reads each one depends
			// only on its position in __attrLocalNames.
			if ("nameLen" == Name)
				return new UIntValue();

			if ("pPos" == Name)
				return new UIntValue();

			if ("pLen" == Name)
				return new UIntValue();

			if ("level" == Name)
				return new UIntValue();

			if ("field" == Name)
				return new UIntValue();
		}

		return base.CreateChild(Prefix, Name);
	}

	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<MeasureProperty>(Deep);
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
		get { return 11114; }
	}

	public StringValue Name
	{
		get { return (StringValue)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	public BoolValue ShowCell
	{
		get { return (BoolValue)this.Attributes[1]; }
		set { this.Attributes[1] = value; }
	}

	public BoolValue ShowTip
	{
		get { return (BoolValue)this.Attributes[2]; }
		set { this.Attributes[2] = value; }
	}

	public BoolValue ShowAsCaption
	{
		get { return (BoolValue)this.Attributes[3]; }
		set { this.Attributes[3] = value; }
	}

	/// <summary>
	/// NameLength, PositionIndex and PositionLength use slots 4, 5 and 6, which hold nameLen, pPos
	/// and pLen in the name table.
	/// </summary>
	public UIntValue NameLength
	{
		get { return (UIntValue)this.Attributes[4]; }
		set { this.Attributes[4] = value; }
	}

	public UIntValue PositionIndex
	{
		get { return (UIntValue)this.Attributes[5]; }
		set { this.Attributes[5] = value; }
	}

	public UIntValue PositionLength
	{
		get { return (UIntValue)this.Attributes[6]; }
		set { this.Attributes[6] = value; }
	}

	public UIntValue Level
	{
		get { return (UIntValue)this.Attributes[7]; }
		set { this.Attributes[7] = value; }
	}

	/// <summary>
	/// Field is the last slot, 8; an attribute added after it needs a matching entry in both static
	/// tables.
	/// </summary>
	public UIntValue Field
	{
		get { return (UIntValue)this.Attributes[8]; }
		set { this.Attributes[8] = value; }
	}

	public override string ElementName
	{
		get { return "mp"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	/// <summary>
	/// Nine zeros, one per name in the next table, so every attribute is unprefixed.
	/// </summary>
	private static byte[] __attrPrefixes = { (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 };
	private static string[] __attrLocalNames = { "name", "showCell", "showTip", "showAsCaption", "nameLen", "pPos", "pLen", "level", "field" };
}

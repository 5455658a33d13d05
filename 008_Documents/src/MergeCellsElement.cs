/*
 * Defines the mergeCells element in namespace id 22, a container of mergeCell children built as
 * MergeCellNode, with an optional unprefixed count attribute. CreateAttribute turns count into a
 * UIntValue, and CreateNamespacedChild turns a mergeCell child name into a node. Count and the
 * one-argument a both write slot 0 of Attributes. The count value is stored as given, and the code
 * never compares it with the number of children.
 */
using System.Collections.Generic;
using System.Xml;

/*
   <xsd:complexType name="CT_MergeCells">
	 <xsd:sequence>
	   <xsd:element name="mergeCell" type="CT_MergeCell" minOccurs="0" maxOccurs="unbounded"/>
	 </xsd:sequence>
	 <xsd:attribute name="count" type="xsd:unsignedInt"/>
   </xsd:complexType>
*/
class MergeCellsElement : CompositeSchemaElement
{
	public MergeCellsElement()
	{
	}

	public MergeCellsElement(params XmlNode[] Children) : base(Children)
	{
	}

	public MergeCellsElement(System.Collections.Generic.IEnumerable<XmlNode> Children) : base(Children)
	{
	}

	public MergeCellsElement(string InnerText) : base(InnerText)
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
		return this.CloneElement<MergeCellsElement>(Deep);
	}

	internal override XmlNode CreateNamespacedChild(byte Prefix, string LocalName)
	{
		if (22 == Prefix)
		{
			if ("mergeCell" == LocalName)
				return new MergeCellNode();
		}

		// Null for any name other than mergeCell, or for any namespace id other than 22.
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
		get { return 11398; }
	}

	public override string ElementName
	{
		get { return "mergeCells"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}

	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "count" };

	/// <summary>Count under the converter's spelling.</summary>
	public void a(UIntValue value)
	{
		// Same as assigning Count, so it replaces whatever slot 0 held.
		this.Count = value;
	}
}

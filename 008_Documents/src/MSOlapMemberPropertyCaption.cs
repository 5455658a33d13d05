/*
 * Holds ValueBase, a shared base for elements whose only attribute is an unprefixed v read as an
 * IntConverter. It also holds MeasurePropertyMap, the mpMap element in namespace id 22 built on
 * that base. Subclasses supply only identity, cloning and the State check.
 */
using System.Xml;

abstract class ValueBase : ContainerElement
{
	protected ValueBase()
	{
	}

	internal override ChildElement CreateChild(byte Prefix, string Name)
	{
		if (Prefix == (byte)0 && "v" == Name)
			return new IntConverter();

		return base.CreateChild(Prefix, Name);
	}

	internal override byte[] AttributeFlags
	{
		get { return __attrPrefixes; }
	}

	internal override string[] AttributeNames
	{
		get { return __attrLocalNames; }
	}

	public IntConverter Value
	{
		get { return (IntConverter)this.Attributes[0]; }
		set { this.Attributes[0] = value; }
	}

	/// <summary>
	/// One entry each, so slot 0 used by Value is the v attribute.
	/// </summary>
	private static byte[] __attrPrefixes = { (byte)0 };
	private static string[] __attrLocalNames = { "v" };
}

class MeasurePropertyMap : ValueBase
{
	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<MeasurePropertyMap>(Deep);
	}

	internal override bool IsValidFor(Options State)
	{
		return (3 & (int)State) > 0;
	}

	internal override int ElementId
	{
		get { return 11443; }
	}

	public override string ElementName
	{
		get { return "mpMap"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}
}

/*
 * Defines the x element in namespace id 22. Its single v attribute and how it is read come from
 * ValueBase, and this class adds only identity, cloning and the State check.
 */
using System.Xml;

class ExtraNode : ValueBase
{
	public override XmlNode Clone(bool Deep)
	{
		return this.CloneElement<ExtraNode>(Deep);
	}

	internal override bool IsValidFor(Options State)
	{
		return (3 & (int)State) > 0;
	}

	internal override int ElementId
	{
		get { return 11082; }
	}

	public override string ElementName
	{
		get { return "x"; }
	}

	internal override byte NamespaceId
	{
		get { return (byte)22; }
	}
}

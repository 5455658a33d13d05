/*
 * Represents cNvGrpSpPr, the element GroupNonVisualProperties creates for that name. It carries
 * grpSpLocks and extLst children in namespace 10, while the element itself reports namespace id
 * 18. FindChild maps those two names to fresh GroupShapeLocksElement and AudioSourceType
 * instances, and the properties use their table positions 0 and 1.
 */
using System.Collections.Generic;

internal class GroupShapeDrawingProperties : CompositeSchemaElement
{
	/// <summary>
	/// Each entry is the namespace id of the child at the same position in childNames; both are 10.
	/// </summary>
	private static readonly byte[] childKinds = new byte[2]
	{
		(byte)10,
		(byte)10
	};

	private static readonly string[] childNames = new string[2]
	{
		"grpSpLocks",
		"extLst"
	};

	public GroupShapeDrawingProperties()
	{
	}

	public GroupShapeDrawingProperties(params XmlNode[] nodes)
		: base(nodes)
	{
	}

	public GroupShapeDrawingProperties(IEnumerable<XmlNode> nodes)
		: base(nodes)
	{
	}

	public GroupShapeDrawingProperties(string outerXml)
		: base(outerXml)
	{
	}

	public override XmlNode Clone(bool deep)
	{
		return this.TypedClone<GroupShapeDrawingProperties>(deep);
	}

	internal override XmlNode FindChild(byte namespaceId, string name)
	{
		if (namespaceId != 10)
		{
			return null;
		}
		// Comparison is ordinal, so a name that differs only in case falls through to null.
		if ("grpSpLocks" == name)
		{
			return new GroupShapeLocksElement();
		}
		if ("extLst" == name)
		{
			return new AudioSourceType();
		}
		return null;
	}

	internal override bool SupportsScope(Options options)
	{
		return (3 & (int)options) > 0;
	}

	internal override byte[] ChildKinds
	{
		get { return childKinds; }
	}

	internal override string[] ChildNames
	{
		get { return childNames; }
	}

	internal override int TypeId
	{
		get { return 10753; }
	}

	public AudioSourceType ExtensionList
	{
		get { return this.a<AudioSourceType>(1); }
		set { this.a<AudioSourceType>(1, value); }
	}

	public GroupShapeLocksElement GroupShapeLocks
	{
		get { return this.a<GroupShapeLocksElement>(0); }
		set { this.a<GroupShapeLocksElement>(0, value); }
	}

	public override string XmlName
	{
		get { return "cNvGrpSpPr"; }
	}

	internal override byte NamespaceId
	{
		get { return 18; }
	}

	internal override Quadrant2 Namespace
	{
		get { return Quadrant2.b; }
	}
}

/*
 * Represents nvGrpSpPr, which pairs a cNvPr element with the group-specific cNvGrpSpPr element,
 * both read in namespace id 18. FindChild creates NonVisualDrawingProperties or
 * GroupShapeDrawingProperties for those names. NonVisualDrawing and GroupShapeDrawing reach them
 * through positions 0 and 1 of the child tables.
 */
using System.Collections.Generic;

internal class GroupNonVisualProperties : CompositeSchemaElement
{
	private static readonly byte[] childKinds = new byte[2]
	{
		(byte)18,
		(byte)18
	};

	private static readonly string[] childNames = new string[2]
	{
		"cNvPr",
		"cNvGrpSpPr"
	};

	public GroupNonVisualProperties()
	{
	}

	public GroupNonVisualProperties(params XmlNode[] nodes)
		: base(nodes)
	{
	}

	public GroupNonVisualProperties(IEnumerable<XmlNode> nodes)
		: base(nodes)
	{
	}

	public GroupNonVisualProperties(string outerXml)
		: base(outerXml)
	{
	}

	public override XmlNode Clone(bool deep)
	{
		return this.TypedClone<GroupNonVisualProperties>(deep);
	}

	internal override XmlNode FindChild(byte namespaceId, string name)
	{
		// Any id other than 18 gives null before the name is looked at, so a correctly named child
		// in the wrong namespace is not created.
		if (namespaceId != 18)
		{
			return null;
		}
		if ("cNvPr" == name)
		{
			return new NonVisualDrawingProperties();
		}
		if ("cNvGrpSpPr" == name)
		{
			return new GroupShapeDrawingProperties();
		}
		return null;
	}

	internal override bool SupportsScope(Options options)
	{
		// Same scope test as the other property classes here: 3 & options must be nonzero, so
		// options 2 passes and 4 does not.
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
		get { return 10754; }
	}

	public override string XmlName
	{
		get { return "nvGrpSpPr"; }
	}

	internal override byte NamespaceId
	{
		get { return 18; }
	}

	public NonVisualDrawingProperties NonVisualDrawing
	{
		get { return this.a<NonVisualDrawingProperties>(0); }
		set { this.a<NonVisualDrawingProperties>(0, value); }
	}

	public GroupShapeDrawingProperties GroupShapeDrawing
	{
		get { return this.a<GroupShapeDrawingProperties>(1); }
		set { this.a<GroupShapeDrawingProperties>(1, value); }
	}

	internal override Quadrant2 Namespace
	{
		get { return Quadrant2.b; }
	}
}

/*
 * Represents grpSpPr, an element with one attribute, bwMode, and eleven children in namespace 10
 * covering transform, several fill kinds, effects, a 3D scene and extensions. FindAttribute and
 * FindChild turn names met while reading into fresh typed value or element objects. The attribute
 * and child tables fix the positions those objects are addressed by. Only bwMode and the transform
 * at child position 0 have typed properties in this class.
 */
using System.Collections.Generic;

internal class GroupShapeProperties : CompositeSchemaElement
{
	/// <summary>
	/// One entry per name in attributeNames, in the same order.
	/// </summary>
	private static byte[] attributeKinds = new byte[1];

	private static string[] attributeNames = new string[1]
	{
		"bwMode"
	};

	private static readonly byte[] childKinds = new byte[11]
	{
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10
	};

	private static readonly string[] childNames = new string[11]
	{
		"xfrm",
		"noFill",
		"solidFill",
		"gradFill",
		"blipFill",
		"pattFill",
		"grpFill",
		"effectLst",
		"effectDag",
		"scene3d",
		"extLst"
	};

	public GroupShapeProperties()
	{
	}

	public GroupShapeProperties(params XmlNode[] nodes)
		: base(nodes)
	{
	}

	public GroupShapeProperties(IEnumerable<XmlNode> nodes)
		: base(nodes)
	{
	}

	public GroupShapeProperties(string outerXml)
		: base(outerXml)
	{
	}

	internal override ChildElement FindAttribute(byte namespaceId, string name)
	{
		// bwMode is recognised only with no namespace (id 0); any other id or name is left to the
		// base lookup instead of returning null.
		if (namespaceId == 0 && "bwMode" == name)
		{
			return new EnumConverter<PatternColorMode>();
		}
		return base.FindAttribute(namespaceId, name);
	}

	public override XmlNode Clone(bool deep)
	{
		return this.TypedClone<GroupShapeProperties>(deep);
	}

	internal override XmlNode FindChild(byte namespaceId, string name)
	{
		if (namespaceId != 10)
		{
			return null;
		}
		// Each case must agree with childNames, since the name at each position and the type built
		// here are what positional access relies on, as with xfrm at 0 for Transform.
		switch (name)
		{
		case "xfrm":
			return new Transform2DElement2();
		case "noFill":
			return new NoFillElement();
		case "solidFill":
			return new SolidFillElement();
		case "gradFill":
			return new GradientFillElement();
		case "blipFill":
			return new BlipFillElement();
		case "pattFill":
			return new PatternFillElement2();
		case "grpFill":
			return new FillStyleElement();
		case "effectLst":
			return new EffectListElement();
		case "effectDag":
			return new EffectDagElement();
		case "scene3d":
			return new Scene3DNode();
		case "extLst":
			return new AudioSourceType();
		default:
			return null;
		}
	}

	internal override bool SupportsScope(Options options)
	{
		return (3 & (int)options) > 0;
	}

	internal override byte[] AttributeKinds
	{
		get { return attributeKinds; }
	}

	internal override string[] AttributeNames
	{
		get { return attributeNames; }
	}

	public EnumConverter<PatternColorMode> BwMode
	{
		// Slot 0 is the position of bwMode in attributeNames; the getter casts whatever that slot
		// holds to EnumConverter<PatternColorMode>.
		get { return (EnumConverter<PatternColorMode>)(object)this.AttributeSlots()[0]; }
		set { this.AttributeSlots()[0] = value; }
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
		get { return 10755; }
	}

	public override string XmlName
	{
		get { return "grpSpPr"; }
	}

	internal override byte NamespaceId
	{
		get { return 18; }
	}

	internal override Quadrant2 Namespace
	{
		get { return Quadrant2.b; }
	}

	public Transform2DElement2 Transform
	{
		get { return this.a<Transform2DElement2>(0); }
		set { this.a<Transform2DElement2>(0, value); }
	}
}

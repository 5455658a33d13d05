/*
 * Represents cNvPr, the drawing properties element that the shape, picture, group, connector and
 * graphic frame containers here all create for their first child. It carries four attributes, id,
 * name, descr and hidden, which FindAttribute turns into UIntValue, StringValue and BoolValue
 * objects. It also has two children in namespace 10, hlinkClick and extLst. Attribute properties
 * index the attribute slots by position in attributeNames, and child properties pass positions in
 * childNames, so each table's order is a contract with its properties.
 */
using System.Collections.Generic;

internal class NonVisualDrawingProperties : CompositeSchemaElement
{
	private static byte[] attributeKinds = new byte[4];

	private static string[] attributeNames = new string[4]
	{
		"id",
		"name",
		"descr",
		"hidden"
	};

	private static readonly byte[] childKinds = new byte[2]
	{
		(byte)10,
		(byte)10
	};

	private static readonly string[] childNames = new string[2]
	{
		"hlinkClick",
		"extLst"
	};

	public NonVisualDrawingProperties()
	{
	}

	public NonVisualDrawingProperties(params XmlNode[] nodes)
		: base(nodes)
	{
	}

	public NonVisualDrawingProperties(IEnumerable<XmlNode> nodes)
		: base(nodes)
	{
	}

	public NonVisualDrawingProperties(string outerXml)
		: base(outerXml)
	{
	}

	internal override ChildElement FindAttribute(byte namespaceId, string name)
	{
		// Known attribute names are matched only with no namespace (id 0); a prefixed id or an
		// unlisted name drops through to the base lookup.
		if (namespaceId == 0)
		{
			switch (name)
			{
			case "id":
				return new UIntValue();
			case "name":
				return new StringValue();
			case "descr":
				return new StringValue();
			case "hidden":
				return new BoolValue();
			}
		}
		return base.FindAttribute(namespaceId, name);
	}

	public override XmlNode Clone(bool deep)
	{
		return this.TypedClone<NonVisualDrawingProperties>(deep);
	}

	internal override XmlNode FindChild(byte namespaceId, string name)
	{
		if (namespaceId != 10)
		{
			return null;
		}
		if ("hlinkClick" == name)
		{
			return new FillSourceAlt();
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

	internal override byte[] AttributeKinds
	{
		get { return attributeKinds; }
	}

	internal override string[] AttributeNames
	{
		get { return attributeNames; }
	}

	public StringValue Description
	{
		// Slot 2 is descr in attributeNames; the property name differs from the XML name.
		get { return (StringValue)(object)this.AttributeSlots()[2]; }
		set { this.AttributeSlots()[2] = value; }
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
		get { return 10748; }
	}

	public AudioSourceType ExtensionList
	{
		get { return this.a<AudioSourceType>(1); }
		set { this.a<AudioSourceType>(1, value); }
	}

	public BoolValue Hidden
	{
		get { return (BoolValue)(object)this.AttributeSlots()[3]; }
		set { this.AttributeSlots()[3] = value; }
	}

	public FillSourceAlt HyperlinkClick
	{
		get { return this.a<FillSourceAlt>(0); }
		set { this.a<FillSourceAlt>(0, value); }
	}

	public UIntValue Id
	{
		// Slot 0 holds id, and the cast here matches the UIntValue type that FindAttribute creates
		// for id.
		get { return (UIntValue)(object)this.AttributeSlots()[0]; }
		set { this.AttributeSlots()[0] = value; }
	}

	public override string XmlName
	{
		get { return "cNvPr"; }
	}

	public StringValue Name
	{
		get { return (StringValue)(object)this.AttributeSlots()[1]; }
		set { this.AttributeSlots()[1] = value; }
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

/*
 * Represents nvCxnSpPr, the container for a connector's cNvPr and cNvCxnSpPr children, both read
 * in namespace id 18. FindChild returns a new NonVisualDrawingProperties or
 * ConnectorNonVisualDrawingProperties for those names. The properties address them at positions 0
 * and 1, whatever order the properties are declared in.
 */
using System.Collections.Generic;

internal class NonVisualConnectorProperties : CompositeSchemaElement
{
	private static readonly byte[] childKinds = new byte[2]
	{
		(byte)18,
		(byte)18
	};

	private static readonly string[] childNames = new string[2]
	{
		"cNvPr",
		"cNvCxnSpPr"
	};

	public NonVisualConnectorProperties()
	{
	}

	public NonVisualConnectorProperties(params XmlNode[] nodes)
		: base(nodes)
	{
	}

	public NonVisualConnectorProperties(IEnumerable<XmlNode> nodes)
		: base(nodes)
	{
	}

	public NonVisualConnectorProperties(string outerXml)
		: base(outerXml)
	{
	}

	public override XmlNode Clone(bool deep)
	{
		return this.TypedClone<NonVisualConnectorProperties>(deep);
	}

	internal override XmlNode FindChild(byte namespaceId, string name)
	{
		// Rejects every namespace id but 18, the value listed for both children in childKinds.
		if (namespaceId != 18)
		{
			return null;
		}
		if ("cNvPr" == name)
		{
			return new NonVisualDrawingProperties();
		}
		if ("cNvCxnSpPr" == name)
		{
			return new ConnectorNonVisualDrawingProperties();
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
		get { return 10734; }
	}

	public override string XmlName
	{
		get { return "nvCxnSpPr"; }
	}

	internal override byte NamespaceId
	{
		get { return 18; }
	}

	public ConnectorNonVisualDrawingProperties ConnectorDrawingProperties
	{
		// Index 1 is cNvCxnSpPr in childNames, so this property and FindChild must both keep
		// ConnectorNonVisualDrawingProperties for that position.
		get { return this.a<ConnectorNonVisualDrawingProperties>(1); }
		set { this.a<ConnectorNonVisualDrawingProperties>(1, value); }
	}

	public NonVisualDrawingProperties NonVisualDrawing
	{
		get { return this.a<NonVisualDrawingProperties>(0); }
		set { this.a<NonVisualDrawingProperties>(0, value); }
	}

	internal override Quadrant2 Namespace
	{
		get { return Quadrant2.b; }
	}
}

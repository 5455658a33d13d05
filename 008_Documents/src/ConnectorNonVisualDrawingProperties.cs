/*
 * Models the cNvCxnSpPr element as a composite node whose four children, cxnSpLocks, stCxn, endCxn
 * and extLst, are declared by position in two parallel static tables and reached through typed
 * properties at the same positions. FindChild turns a child name read in namespace 10 into a
 * fresh, empty instance of the matching class. The properties pass fixed indices 0 to 3 to `a`, so
 * the name table, the switch and those indices must be kept in step.
 */
using System.Collections.Generic;

internal class ConnectorNonVisualDrawingProperties : CompositeSchemaElement
{
	/// <summary>
	/// Namespace id for each child, indexed like childNames; every entry is 10, the only id
	/// FindChild accepts.
	/// </summary>
	private static readonly byte[] childKinds = new byte[4]
	{
		(byte)10,
		(byte)10,
		(byte)10,
		(byte)10
	};

	private static readonly string[] childNames = new string[4]
	{
		"cxnSpLocks",
		"stCxn",
		"endCxn",
		"extLst"
	};

	public ConnectorNonVisualDrawingProperties()
	{
	}

	public ConnectorNonVisualDrawingProperties(params XmlNode[] nodes)
		: base(nodes)
	{
	}

	public ConnectorNonVisualDrawingProperties(IEnumerable<XmlNode> nodes)
		: base(nodes)
	{
	}

	public ConnectorNonVisualDrawingProperties(string outerXml)
		: base(outerXml)
	{
	}

	public override XmlNode Clone(bool deep)
	{
		return this.TypedClone<ConnectorNonVisualDrawingProperties>(deep);
	}

	internal override XmlNode FindChild(byte namespaceId, string name)
	{
		if (namespaceId != 10)
		{
			return null;
		}
		// Matching is ordinal and case-sensitive, so "StCxn" falls to the default case and returns
		// null.
		switch (name)
		{
		case "cxnSpLocks":
			return new BoolPropertySource();
		case "stCxn":
			return new RectangleElementModel();
		case "endCxn":
			return new EndConnectionElement();
		case "extLst":
			return new AudioSourceType();
		default:
			return null;
		}
	}

	internal override bool SupportsScope(Options options)
	{
		// True when either of the two low bits of options is set: 1, 2 or 6 give true, while 4 or
		// 8 give false.
		return (3 & (int)options) > 0;
	}

	public BoolPropertySource ConnectorLocks
	{
		get { return this.a<BoolPropertySource>(0); }
		set { this.a<BoolPropertySource>(0, value); }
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
		get { return 10750; }
	}

	public EndConnectionElement EndConnection
	{
		get { return this.a<EndConnectionElement>(2); }
		set { this.a<EndConnectionElement>(2, value); }
	}

	public AudioSourceType ExtensionList
	{
		get { return this.a<AudioSourceType>(3); }
		set { this.a<AudioSourceType>(3, value); }
	}

	public override string XmlName
	{
		get { return "cNvCxnSpPr"; }
	}

	internal override byte NamespaceId
	{
		get { return 18; }
	}

	internal override Quadrant2 Namespace
	{
		get { return Quadrant2.b; }
	}

	public RectangleElementModel StartConnection
	{
		get { return this.a<RectangleElementModel>(1); }
		set { this.a<RectangleElementModel>(1, value); }
	}
}

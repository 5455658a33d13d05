/// <summary>
/// The grpSpLocks element (GroupShapeLocks, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GroupShapeLocksElement : CompositeSchemaElement
{
    /// <summary>
    /// Seven lock flags in slot order, from noGrp at 0 to noResize at 6. Unlike graphicFrameLocks,
    /// this list includes noUngrp and noRot and omits noDrilldown, so the same flag sits at
    /// different indices in the two classes.
    /// </summary>
    private static readonly string[] attributeNames = { "noGrp", "noUngrp", "noSelect", "noRot", "noChangeAspect", "noMove", "noResize" };
    /// <summary>
    /// All seven ids are 0, so each name matches only under namespace id 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0 };
    private static readonly string[] childNames = { "extLst" };
    /// <summary>
    /// extLst is the single declared child, in namespace 10.
    /// </summary>
    private static readonly byte[] childNamespaces = { 10 };

    public GroupShapeLocksElement()
    {
    }

    public GroupShapeLocksElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GroupShapeLocksElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GroupShapeLocksElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "grpSpLocks"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            // Both the name and the namespace id must agree before the index is used.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // Every index from 0 to 6 yields a BoolValue, because every attribute here is
                    // a flag.
                    case 0: case 1: case 2: case 3: case 4: case 5: case 6: return new BoolValue();
                }
            }
        }
        // Unlisted names, or names under a nonzero namespace id, go to the base.
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                // extLst under namespace 10 is built as an AudioSourceType, as in
                // GraphicFrameLocksElement.
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GroupShapeLocksElement>(deep);
    }

    /// <summary>Sets noGrp.</summary>
    public void g(BoolValue value)
    {
        // g(BoolValue) writes noGrp in slot 0, but the parameterless g() reads noChangeAspect from
        // slot 4. Setters and getters sharing a letter do not address the same attribute.
        this.Attributes[0] = value;
    }

    /// <summary>Sets noUngrp.</summary>
    public void b(BoolValue value)
    {
        // b(BoolValue) sets noUngrp (slot 1), while b() returns noResize (slot 6).
        this.Attributes[1] = value;
    }

    /// <summary>Sets noSelect.</summary>
    public void d(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets noRot.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets noChangeAspect.</summary>
    public void e(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets noMove.</summary>
    public void f(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets noResize.</summary>
    public void c(BoolValue value)
    {
        // c(BoolValue) writes slot 6 (noResize), and c() reads slot 0 (noGrp).
        this.Attributes[6] = value;
    }

    /// <summary>The noGrp attribute.</summary>
    public BoolValue c()
    {
        // The getters return null when the slot is empty or holds a non-BoolValue.
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The noUngrp attribute.</summary>
    public BoolValue j()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The noSelect attribute.</summary>
    public BoolValue p()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The noRot attribute.</summary>
    public BoolValue o()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The noChangeAspect attribute.</summary>
    public BoolValue g()
    {
        // g() reads slot 4, the slot that e(BoolValue) writes.
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The noMove attribute.</summary>
    public BoolValue n()
    {
        return this.Attributes[5] as BoolValue;
    }

    /// <summary>The noResize attribute.</summary>
    public BoolValue b()
    {
        // b() reads noResize, which c(BoolValue) sets.
        return this.Attributes[6] as BoolValue;
    }
}

/// <summary>
/// The normAutofit element (NormalAutoFit, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class AutoFitSource : ContainerElement
{
    /// <summary>
    /// The arrays line up by index: fontScale is slot 0 and lnSpcReduction is slot 1, both
    /// unprefixed (namespace id 0).
    /// </summary>
    private static readonly string[] attributeNames = { "fontScale", "lnSpcReduction" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public AutoFitSource()
    {
    }

    public override string ElementName
    {
        get { return "normAutofit"; }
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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            // The name and the namespace id must match at the same index, so a prefixed fontScale
            // or lnSpcReduction does not match.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // The stacked case labels send both attributes to an IntConverter, because
                    // both hold integer values.
                    case 0: case 1: return new IntConverter();
                }
            }
        }
        // Undeclared attributes are resolved by the base class.
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoFitSource>(deep);
    }

    /// <summary>Sets fontScale.</summary>
    public void b(IntConverter value)
    {
        // The b overloads handle slot 0 (fontScale) and the a overloads handle slot 1
        // (lnSpcReduction). Each name is overloaded: the version with a parameter sets the slot,
        // and the version without one reads it.
        this.Attributes[0] = value;
    }

    /// <summary>Sets lnSpcReduction.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The fontScale attribute.</summary>
    public IntConverter b()
    {
        // Gives null if slot 0 is empty or not an IntConverter.
        return this.Attributes[0] as IntConverter;
    }

    /// <summary>The lnSpcReduction attribute.</summary>
    public IntConverter a()
    {
        // Reads slot 1, lnSpcReduction. Like b(), it gives null rather than throwing when the slot
        // is empty or holds another type.
        return this.Attributes[1] as IntConverter;
    }
}

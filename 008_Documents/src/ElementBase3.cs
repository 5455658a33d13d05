using System.Collections.Generic;

/// <summary>
/// Base of the root elements of package parts.
/// </summary>
internal abstract class ElementBase3 : CompositeSchemaElement
{
    protected ElementBase3()
    {
    }

    protected ElementBase3(params XmlNode[] children)
        : base(children)
    {
    }

    protected ElementBase3(IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ElementBase3(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>A new element bound to the part it is the root of.</summary>
    protected ElementBase3(Entity part)
    {
        this.container = part;
    }

    private Entity container;

    /// <summary>Loads this element from the part and becomes the part's root.</summary>
    internal void Load(ElementContainer2 part)
    {
        this.LoadEntity(part);
        part.Root = this;
    }

    /// <summary>Loads this element from the bytes of the part.</summary>
    internal void LoadEntity(Entity part)
    {
        using (System.IO.Stream stream = part.GetDataStream())
        {
            this.Load(stream);
        }
        this.container = part;
    }

    internal Entity GetContainer()
    {
        return this.container;
    }

    internal void SetContainer(Entity part)
    {
        this.container = part;
    }
}

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A read-only list view over a run of elements (NodeChain: an element's direct children).
/// </summary>
internal abstract class ChainedProperties : IEnumerable<XmlNode>
{
    public abstract IEnumerator<XmlNode> GetEnumerator();

    public abstract XmlNode GetAt(int index);

    public abstract int Count();

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}

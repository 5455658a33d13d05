/*
 * Presents the direct children of one XmlNode as an enumerable, indexable and countable sequence,
 * walking FirstChild and NextSibling links on every call instead of storing them.
 */
using System;
using System.Collections.Generic;

internal class NodeChain : ChainedProperties
{
    private XmlNode owner;

    public NodeChain(XmlNode node)
    {
        this.owner = node;
    }

    public override IEnumerator<XmlNode> GetEnumerator()
    {
        // With no children the enumeration is simply empty.
        if (!this.owner.HasChildNodes() || this.owner.FirstChild() == null)
            yield break;
        for (XmlNode node = this.owner.FirstChild(); node != null; node = node.NextSibling())
        {
            yield return node;
        }
    }

    public override XmlNode GetAt(int index)
    {
        if (this.owner.HasChildNodes())
        {
            for (XmlNode node = this.owner.FirstChild(); node != null; node = node.NextSibling())
            {
                // Each step moves one sibling along and decrements index, so index 2 returns the
                // third child; a negative or too-large index runs past the last sibling and
                // throws.
                if (index == 0)
                    return node;
                index--;
            }
        }

        throw new ArgumentOutOfRangeException("index");
    }

    public override int Count()
    {
        // The count is rebuilt by a full sibling walk on each call.
        int num = 0;
        if (this.owner.HasChildNodes())
        {
            XmlNode node = this.owner.FirstChild();
            while (node != null)
            {
                num++;
                node = node.NextSibling();
            }
        }
        return num;
    }
}

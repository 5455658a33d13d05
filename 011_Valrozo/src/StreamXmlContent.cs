/*
 * Copies XML from a stream into an XmlWriter. WriteMembers reads the layout's stream and
 * WriteTypeName reads the constructor's stream. Both rewind first, so each call copies the whole
 * content again, and both read with a null XmlResolver so external resources named in the XML are
 * not fetched.
 */
using System;
using System.Web;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

internal class StreamXmlContent : XmlTypeWriter
{
    internal override void WriteMembers(System.Xml.XmlWriter writer, ChartLayoutCore layout, CommentsWriter comments)
    {
        if (writer == null)
            throw new System.ArgumentNullException(Module.Decode("", 18));
        if (layout == null)
            throw new System.ArgumentNullException(Module.Decode("", 18));
        if (comments == null)
            throw new System.ArgumentNullException(Module.Decode("", 18));
        System.IO.Stream content = layout.ey();
        // Setting Position needs a seekable stream; one that cannot seek throws
        // NotSupportedException here.
        content.Position = 0;
        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(content);
        reader.XmlResolver = null;
        writer.WriteNode(reader, false);
        writer.Flush();
    }
    internal override void WriteTypeName(System.Xml.XmlWriter writer, System.Type type)
    {
        if (writer == null)
            throw new System.ArgumentNullException(Module.Decode("", 6));
        stream.Position = 0;
        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
        reader.XmlResolver = null;
        writer.WriteNode(reader, false);
        writer.Flush();
    }
    public StreamXmlContent(System.IO.Stream content)
    {
        if (content == null)
            throw new System.ArgumentOutOfRangeException(Module.Decode("", 0));
        if (content.Length == 0)
            throw new System.ArgumentOutOfRangeException(Module.Decode("", 0));
        this.stream = content;
    }
    private System.IO.Stream stream;
}

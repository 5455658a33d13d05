/*
 * Passes a buffered element to a reader chosen by key. ReadObject buffers an element carrying an
 * "Id" attribute, keeps the stream under that Id and returns a ChartLayoutCore sourced from it.
 * ReadContent buffers its own element, takes a key attribute from a matching child and picks the
 * registered reader. That reader creates a new object in the layout's parent sheet, and the
 * buffered element is then replayed into its ReadContent.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

internal class ResourceReader : XmlElementReaderBase
{
    /// <summary>
    /// Buffered elements by Id; a repeated Id replaces the earlier stream.
    /// </summary>
    private Dictionary<string, Stream> streams = new Dictionary<string, Stream>();
    private static Dictionary<string, XmlElementReaderBase> readers;

    static ResourceReader()
    {
        readers = new Dictionary<string, XmlElementReaderBase>();
        readers.Add("AlternateContent", new ItemListReader());
        readers.Add("Chart", new ShapeReader());
    }

    internal override bool ReadContent(XmlReader reader, ChartLayoutCore layout, ItemRegistry registry, string name)
    {
        if (reader == null)
            throw new ArgumentNullException("A_0");
        // WriteNode consumes the element from the caller's reader, so all further reading uses a
        // fresh reader over the buffer, which must first be rewound from its end.
        Stream st = XmlElementReaderBase.CopyToStream(reader);
        st.Position = 0L;
        reader = new XmlTextReader(st);
        reader.Read();
        reader.MoveToAttribute("Ignorable");
        string str = reader.Value;
        reader.MoveToElement();
        reader.Read();
        string key = null;
        while (reader.NodeType != XmlNodeType.EndElement && key == null)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName != Module.Decode("", 6))
            {
                reader.Skip();
                continue;
            }
            if (reader.MoveToAttribute(Module.Decode("", 6)))
                key = reader.Value;
            else
                reader.Skip();
        }
        XmlElementReaderBase handler;
        if (key == null || !readers.TryGetValue(key, out handler))
            return false;
        // The Ignorable value, minus its first character, must match an Id stored by an earlier
        // ReadObject call, or the dictionary lookup throws KeyNotFoundException.
        str = InteropHelpers.TrimFirstCharacter(str);
        Stream stored = this.streams[str];
        stored.Position = 0L;
        layout = handler.ReadObject(reader, layout.GetParentSheet());
        // Rewinding lets the handler read the buffered element from its root.
        st.Position = 0L;
        reader = new XmlTextReader(st);
        reader.Read();
        return handler.ReadContent(reader, layout, registry, name);
    }

    internal override ChartLayoutCore ReadObject(XmlReader reader, SheetBase sheet)
    {
        if (!reader.MoveToAttribute("Id"))
            throw new XmlException();
        string relId = reader.Value;
        reader.MoveToElement();
        Stream stream = XmlElementReaderBase.CopyToStream(reader);
        this.streams[relId] = stream;
        ChartLayoutCore layout = new ChartLayoutCore(sheet.Owner(), sheet.GetShapes());
        layout.SetSource(stream);
        return layout;
    }
}

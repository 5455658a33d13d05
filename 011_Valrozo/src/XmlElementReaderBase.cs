/*
 * Base for element readers. Subclasses create an object with ReadObject and fill it with
 * ReadContent. The helpers parse comma-separated cell bounds and semicolon-separated key:value
 * styles, and copy XML subtrees to and from memory streams.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

internal abstract class XmlElementReaderBase
{
    internal abstract bool ReadContent(XmlReader reader, ChartLayoutCore layout, ItemRegistry registry, string name);

    internal abstract ChartLayoutCore ReadObject(XmlReader reader, SheetBase sheet);

    internal XmlElementReaderBase()
    {
    }

    internal void ReadBounds(XmlReader reader, ChartLayoutCore layout)
    {
        if (reader == null)
            throw new ArgumentNullException("A_0");
        if (layout == null)
            throw new ArgumentNullException("A_1");
        // Exactly eight comma-separated integers are required, read as four pairs. The first value
        // of each pair is stored directly, and the second goes to ComputeOffset with the first
        // value plus one, alternating true and false. For "2,10,..." FirstIndex gets 2 and
        // SecondIndex gets ComputeOffset(3, 10, true).
        string[] xp = reader.ReadElementContentAsString().Split(',');
        if (xp.Length != 8)
            throw new XmlException("SXM001_Xml_InvalidPageMargoin_Value");
        for (int i = 0; i < xp.Length; i++)
            xp[i] = xp[i].Trim();
        LayoutRecord record = layout.GetLayoutRecord();
        // int.Parse uses the current culture and throws FormatException on non-integers.
        int num2 = int.Parse(xp[0]);
        int num3 = int.Parse(xp[1]);
        record.FirstIndex(num2);
        record.SecondIndex(layout.ComputeOffset(num2 + 1, num3, true));
        num2 = int.Parse(xp[2]);
        num3 = int.Parse(xp[3]);
        record.OffsetX(num2);
        record.OffsetY(layout.ComputeOffset(num2 + 1, num3, false));
        num2 = int.Parse(xp[4]);
        num3 = int.Parse(xp[5]);
        record.RangeStart(num2);
        record.RangeEnd(layout.ComputeOffset(num2 + 1, num3, true));
        num2 = int.Parse(xp[6]);
        num3 = int.Parse(xp[7]);
        record.SizeX(num2);
        record.SizeY(layout.ComputeOffset(num2 + 1, num3, false));
        layout.RecalculateBounds();
        layout.RefreshLayout();
    }

    internal static Stream CopyToStream(XmlReader reader)
    {
        if (reader == null)
            throw new ArgumentNullException("A_0");
        // The stream is returned positioned at its end, so callers must rewind it before reading.
        MemoryStream stream = new MemoryStream();
        XmlWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
        writer.WriteNode(reader, false);
        writer.Flush();
        return stream;
    }

    internal Dictionary<string, string> ParseKeyValues(string text)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        if (text == null)
            return dictionary;
        string[] xp = text.Split(';');
        for (int i = 0; i < xp.Length; i++)
        {
            string str = xp[i];
            // Segments without a colon are skipped and only the first colon splits, so "a: 1; b:
            // x:y" gives a="1" and b="x:y"; a repeated key makes Add throw ArgumentException.
            int index = str.IndexOf(':');
            if (index < 0)
                continue;
            string key = str.Substring(0, index).Trim();
            string str3 = str.Substring(index + 1, (str.Length - index) - 1).Trim();
            dictionary.Add(key, str3);
        }
        return dictionary;
    }

    internal static void WriteStreamNode(XmlWriter writer, Stream stream)
    {
        if (writer == null)
            throw new ArgumentNullException("A_0");
        if (stream == null)
            throw new ArgumentNullException("A_1");
        // Reading starts at the stream's current position, which the caller must set; a null
        // XmlResolver stops external resources from being resolved.
        XmlTextReader reader = new XmlTextReader(stream);
        reader.XmlResolver = null;
        reader.Read();
        writer.WriteNode(reader, false);
        writer.Flush();
    }
}

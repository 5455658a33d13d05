/*
 * Serializes a layout that must be a CaptureBuffer into an anchored XML element. WriteNode writes
 * the from and to anchors, then calls WriteFrame, which nests WriteFrameBody, WriteReferences and
 * WriteShape in that order. ResolvePath maps the buffer's page to a key in the comments writer's
 * relation registry. That key travels down through WriteFrame to WriteReferences, which writes it
 * into an attribute. Each method opens and closes its own elements, so the order of the calls
 * fixes the order of the child elements.
 */
using System;
using System.Xml;

internal class PageSerializer : ElementSerializer {

    internal override void WriteNode(XmlWriter writer, ChartLayoutCore layout, CommentsWriter commentsWriter) {

        CaptureBuffer buffer;

        if (writer == null) throw new ArgumentNullException(Module.Decode("67721", 0));

        // The as-cast yields null for any layout that is not a CaptureBuffer, and the next check
        // turns that into an exception; layout itself is still used below for the anchor
        // coordinates.
        buffer = (layout as CaptureBuffer);

        if (buffer == null) throw new ArgumentOutOfRangeException(Module.Decode("67735", 0));

        commentsWriter.PackageContext();

        // The key is resolved before any element is written and is later passed through WriteFrame
        // to WriteReferences.
        string relationId = ResolvePath(commentsWriter, buffer);

        writer.WriteStartElement(Module.Decode("67792", 0), Module.Decode("67800", 0));
        writer.WriteAttributeString(Module.Decode("67830", 0), ElementSerializer.GetElementId(buffer));

        // The from anchor and the to anchor both read the same sheet, cast to Worksheet, so a
        // sheet of another type throws InvalidCastException here.
        WriteAnchor(writer, Module.Decode("194021", 0), layout.GetFromColumn(), layout.GetFromColumnOffset(), layout.GetFromRow(), layout.GetFromRowOffset(), (Worksheet)layout.GetSheet(), Module.Decode("785905413", 0));
        WriteAnchor(writer, Module.Decode("31875088", 0), layout.GetToColumn(), layout.GetToColumnOffset(), layout.GetToRow(), layout.GetToRowOffset(), (Worksheet)layout.GetSheet(), Module.Decode("12498528", 0));

        WriteFrame(writer, buffer, relationId, commentsWriter);

        writer.WriteEndElement();
    }

    private void WriteReferences(XmlWriter writer, CaptureBuffer buffer, string relationId) {

        if (writer == null) throw new ArgumentNullException(Module.Decode("69854", 10));
        if (buffer == null) throw new ArgumentNullException(Module.Decode("69868", 10));
        // Null and empty keys are both rejected before any element is opened, so a failure leaves
        // no partly written element from this method.
        if (relationId == null) throw new ArgumentOutOfRangeException(Module.Decode("69881", 10));
        if (relationId.Length == 0) throw new ArgumentOutOfRangeException(Module.Decode("69881", 10));

        writer.WriteStartElement(Module.Decode("69931", 10), Module.Decode("69941", 10));
        writer.WriteStartElement(Module.Decode("69991", 10), Module.Decode("67130", 10));
        writer.WriteAttributeString(Module.Decode("69365", 10), Module.Decode("69912", 10), relationId);

        // First content, when present, goes inside the inner element before it closes; second
        // content is written after it as a sibling.
        if (buffer.GetFirstContent() != null) XmlBoolWriter.Write(writer, buffer.GetFirstContent(), Module.Decode("70022", 10));

        writer.WriteEndElement();

        if (buffer.GetSecondContent() != null) XmlBoolWriter.Write(writer, buffer.GetSecondContent(), Module.Decode("126320100", 10));

        writer.WriteStartElement(Module.Decode("70072", 10), Module.Decode("70082", 10));
        // WriteElementString with string.Empty emits the element with no text content.
        writer.WriteElementString(Module.Decode("5256780", 10), Module.Decode("47276478", 10), string.Empty);

        writer.WriteEndElement();
        writer.WriteEndElement();

    }

    private void WriteFrameBody(XmlWriter writer, CaptureBuffer buffer, CommentsWriter commentsWriter) {
        if (writer == null) throw new ArgumentNullException(Module.Decode("70123", 10));
        if (buffer == null) throw new ArgumentNullException(Module.Decode("71093", 10));

        writer.WriteStartElement(Module.Decode("70134", 10), Module.Decode("70142", 10));

        // Node properties come first inside the body element, followed by the extension elements.
        WriteNodeProperties(writer, buffer, commentsWriter, Module.Decode("35891929", 10));

        WriteExtensions(writer, buffer);

        writer.WriteEndElement();
    }

    private void WriteExtensions(XmlWriter writer, CaptureBuffer buffer) {

        if (writer == null) throw new ArgumentNullException(Module.Decode("70153", 3));
        if (buffer == null) throw new ArgumentNullException(Module.Decode("71117", 3));

        writer.WriteStartElement(Module.Decode("70194", 3), Module.Decode("70159", 3));
        writer.WriteStartElement(Module.Decode("70206", 3), Module.Decode("70217", 3));
        // The same fixed pair of elements and attribute is written for every buffer.
        writer.WriteAttributeString(Module.Decode("24302924", 3), Module.Decode("6822061", 3));
        writer.WriteEndElement();
        writer.WriteEndElement();

    }

    private void WriteFrame(XmlWriter writer, CaptureBuffer buffer, string relationId, CommentsWriter commentsWriter) {

        if (writer == null) throw new ArgumentNullException(Module.Decode("71023", 5));
        if (buffer == null) throw new ArgumentNullException(Module.Decode("71259", 5));
        if (relationId == null) throw new ArgumentNullException(Module.Decode("71061", 5));
        if (relationId.Length == 0) throw new ArgumentNullException(Module.Decode("71061", 5));

        writer.WriteStartElement(Module.Decode("71292", 5), Module.Decode("71297", 5));

        // Body, references and shape become the frame element's children in exactly this order.
        WriteFrameBody(writer, buffer, commentsWriter);
        WriteReferences(writer, buffer, relationId);
        WriteShape(writer, buffer);

        writer.WriteEndElement();

        // This empty element follows the closed frame as its sibling, inside the outer element
        // that WriteNode opened.
        writer.WriteStartElement(Module.Decode("20560332", 5), Module.Decode("133033191", 5));
        writer.WriteEndElement();
    }

    public string ResolvePath(CommentsWriter commentsWriter, CaptureBuffer buffer) {

        if (commentsWriter == null) throw new ArgumentNullException(Module.Decode("71345", 19));
        if (buffer == null) throw new ArgumentNullException(Module.Decode("71368", 19));

        ItemRegistry registry = commentsWriter.CommentRelations();

        // GetIndex is treated as one-based: an index of 3 reads the page name at position 2, and a
        // slash is prefixed to build the lookup path.
        string path = "/" + commentsWriter.PackageContext().GetPageNameAt((int)buffer.GetIndex() - 1);
        string key = registry.FindKey(path);

        // A new key is generated only when the path is missing, so repeated calls for the same
        // page return the same key and add no duplicate entry.
        if (key == null) {
            key = registry.GenerateKey();
            registry.Add(key, new Descriptor(path, Module.Decode("-1", 19)));
        }

        return key;

    }

    private void WriteShape(XmlWriter writer, CaptureBuffer buffer) {
        if (writer == null) throw new ArgumentNullException(Module.Decode("71379", 3));
        if (buffer == null) throw new ArgumentNullException(Module.Decode("71396", 3));

        // Stored shape properties replace the default shape entirely, and the early return skips
        // the fallback element.
        if (buffer.GetShapeProperties() != null) {
            XmlBoolWriter.Write(writer, buffer.GetShapeProperties(), null);
            return;
        }

        writer.WriteStartElement(Module.Decode("71417", 3), Module.Decode("71421", 3));
        // The fallback shape gets a fixed transform, followed by default properties inside the
        // same element.
        ElementSerializer.WriteTransform(writer, Module.Decode("", 3), Module.Decode("", 3), 0, 1, 2076450, 1557338);
        WriteDefaultProperties(writer);
        writer.WriteEndElement();

    }
}

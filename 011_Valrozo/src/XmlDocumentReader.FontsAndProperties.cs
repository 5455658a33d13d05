/*
 * Reads document-level XML into the model. This covers a key/property data block, user-defined XML
 * kept as raw bytes, hyperlink values of a format, the Styles root with its Font entries, typed
 * properties, worksheet properties and a series style. The methods share one pattern: the
 * arguments are null-checked with nested ifs, the current element's name is verified, an empty
 * element returns early, and the child elements are walked until the enclosing end tag. Most then
 * step past that end tag so the caller continues at the next sibling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

partial class XmlDocumentReader
{
    /// <summary>
    /// Skips to the first element, which must be "Data" in the expected namespace. Every child must
    /// be Key or Property, and each goes into its own dictionary through ReadAttributePair. Any
    /// other child name throws NotImplementedException.
    /// </summary>
    public void ReadDictionaries(XmlReader reader, IDictionary<string, string> values, 
    IDictionary<string, string> properties)
    {
        if (reader != null)
        {
            if (values != null)
            {
                if (properties != null)
                {
                    reader.Read();
                    // The EOF test ends the search if the input has no element at all, and the
                    // check below turns that case into an XmlException.
                    while (reader.NodeType != XmlNodeType.Element && !reader.EOF)
                    {
                        reader.Read();
                    }

                    if (reader.EOF)
                    {
                        throw new XmlException(Module.Decode("", 15));
                    }

                    // Name is the qualified name, so a prefixed root such as "d:Data" fails this
                    // test even in the right namespace.
                    if (reader.Name != "Data" || reader.NamespaceURI != Module.Decode("", 15))
                    {
                        throw new XmlException(Module.Decode("", 15));
                    }

                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        if (reader.NodeType != XmlNodeType.Element)
                        {
                            reader.Read();
                            continue;
                        }

                        switch (reader.Name)
                        {
                            case "Key":
                                this.ReadAttributePair(reader, values, "Value", "Type");
                                break;
                            case "Property":
                                this.ReadAttributePair(reader, properties, Module.Decode("", 15), Module.Decode("", 15));
                                break;
                            default:
                                throw new NotImplementedException(reader.Name);
                        }

                        // Skip is called after every handled child, so the handler's final
                        // position does not matter to the loop.
                        reader.Skip();
                    }
                }
                else
                {
                    throw new ArgumentNullException("Properties");
                }
            }
            else
            {
                throw new ArgumentNullException("values");
            }
        }
        else
        {
            throw new ArgumentNullException("reader");
        }
    }

    /// <summary>
    /// Copies the whole UserDefined element, including its subtree, into a UTF-8 memory stream and
    /// gives that stream to the worksheet's comments writer. Any other element name throws
    /// XmlException.
    /// </summary>
    private void CaptureNode(XmlReader reader, Worksheet userDefine)
    {
        CommentsWriter writer;

        if (userDefine != null)
        {
            if (reader != null)
            {
                if (reader.LocalName == "UserDefined")
                {
                    writer = userDefine.GetCommentsWriter();
                    MemoryStream stream;
                    XmlWriter xmlWriter;
                    (xmlWriter = new XmlTextWriter(stream = new MemoryStream(), 
                    System.Text.Encoding.UTF8)).WriteNode(reader, false);
                    // Flush writes the buffered output into the stream before it is handed over.
                    // The stream's position is then at the end of the written data.
                    xmlWriter.Flush(); writer.OutputStream = stream;
                    return;
                }

                throw new XmlException();
            }
            else
            {
                throw new ArgumentNullException("reader");
            }
        }
        else
        {
            throw new ArgumentNullException("userDefine");
        }
    }

    /// <summary>
    /// The value to fill comes from l() when font.c() is true and from i() otherwise.
    /// </summary>
    private void ReadAttributeValue(XmlReader reader, CellFormat6 font)
    {
        TypedValue value;

        if (reader != null)
        {
            if (font != null)
            {
                if (font.c())
                {
                    value = font.l();
                }
                else
                {
                    value = font.i();
                }

                // Body is reset first, so a format without a hyperlink attribute loses any body it
                // had before.
                value.Body = Message2.None2;

                if (reader.MoveToAttribute("hyperlink"))
                {
                    value.Body = this.ParseMode(reader.Value);
                }

                // MoveToAttribute with one argument matches the qualified name, so the link is
                // found only under the literal prefix "xlink".
                if (reader.MoveToAttribute("xlink:href"))
                {
                    value.Text = reader.Value;
                    value.Kind = ItemStatus.c;
                }
            }
            else
            {
                throw new ArgumentNullException("font");
            }
        }
        else
        {
            throw new ArgumentNullException("reader");
        }
    }

    /// <summary>
    /// An optional "italic" attribute is parsed with XmlConvert.ToBoolean, which accepts "true",
    /// "false", "1" and "0". Font child elements are then read and every child is skipped. The
    /// reader ends on this element's end tag, which ReadEntry consumes with its own Skip.
    /// </summary>
    private void ReadBooleanAttribute(XmlReader reader, CellFormat6 font)
    {
        if (reader != null)
        {
            if (font != null)
            {
                if (reader.MoveToAttribute("italic"))
                {
                    font.f(XmlConvert.ToBoolean(reader.Value));
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.LocalName == "Font")
                    {
                        ReadAttributeValue(reader, font);
                    }

                    reader.Skip();
                }
            }
            else
            {
                throw new ArgumentNullException("font");
            }
        }
        else
        {
            throw new ArgumentNullException("reader");
        }
    }

    /// <summary>
    /// Moves to the first element, which must be "Styles", and passes each Font child to
    /// ReadProperties with the document's font collection. Other children are skipped. The reader
    /// is left on the Styles end tag, not past it.
    /// </summary>
    public void ReadRoot(XmlReader reader)
    {
        if (reader != null)
        {
            while (reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
            }

            if (reader.LocalName != "Styles")
            {
                throw new XmlException("XmlNotSupport : " + reader.LocalName);
            }

            if (reader.IsEmptyElement)
            {
                return;
            }

            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();
                    continue;
                }

                switch (reader.LocalName)
                {
                    case "Font":
                        ReadProperties(reader, documentContext.GetFonts());
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            return;
        }
        throw new ArgumentNullException("reader");
    }

    /// <summary>
    /// Reads one named property. The name comes from an attribute and is "" if that attribute is
    /// missing. Each typed child element adds a converted value under that same name, so several
    /// children add several entries, and unknown children are skipped. The method ends past the
    /// property's end tag.
    /// </summary>
    public void ReadProperties(XmlReader reader, NodeCollection target)
    {
        string name;
        string elementName;

        if (reader != null)
        {
            if (target != null)
            {
                if (reader.LocalName != Module.Decode("", 14))
                {
                    throw new XmlException(Module.Decode("", 14) + reader.LocalName);
                }

                name = "";
                if (reader.MoveToAttribute(Module.Decode("", 14)))
                {
                    name = reader.Value;
                }

                reader.MoveToElement();
                if (reader.IsEmptyElement)
                {
                    reader.Read();
                    return;
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    elementName = reader.LocalName;
                    if (elementName == "De")
                    {
                        // ReadElementText consumes the whole child, including its end tag, so no
                        // extra Skip is needed in these branches.
                        target.Add(name, ReadElementText(reader));
                    }
                    else if (elementName == Module.Decode("", 14))
                    {
                        // DateTime.Parse uses the current culture, so the same date text can parse
                        // differently, or fail, on machines with different regional settings.
                        target.Add(name, DateTime.Parse(ReadElementText(reader)));
                    }
                    else if (elementName == Module.Decode("", 14))
                    {
                        target.Add(name, XmlConvert.ToDouble(ReadElementText(reader)));
                    }
                    else if (elementName == "Num")
                    {
                        target.Add(name, XmlConvert.ToInt32(ReadElementText(reader)));
                    }
                    else if (elementName == Module.Decode("", 14))
                    {
                        target.Add(name, XmlConvert.ToInt32(ReadElementText(reader)));
                    }
                    else if (elementName == "Bool")
                    {
                        // bool.Parse accepts only "True" or "False" in any letter case. "1" and
                        // "0" throw FormatException.
                        target.Add(name, bool.Parse(ReadElementText(reader)));
                    }
                    else
                    {
                        reader.Skip();
                    }
                }

                reader.Read();
                return;
            }

            throw new ArgumentNullException("target");
        }

        throw new ArgumentNullException("reader");
    }

    /// <summary>
    /// Requires a Property element with a name attribute and a type attribute. A missing element
    /// name or a missing attribute throws XmlException. The type value is used as a relation key in
    /// ReadEmbeddedText, and the resulting text is stored under the name in the worksheet's cell
    /// collection.
    /// </summary>
    private void ReadNamedValue(XmlReader reader, Worksheet property)
    {
        string name;
        string type;

        if (reader != null)
        {
            if (property != null)
            {
                if (reader.LocalName != "Property")
                {
                    throw new XmlException();
                }

                if (reader.MoveToAttribute("ss:Name"))
                {
                    name = reader.Value;
                    if (reader.MoveToAttribute("ss", "Type"))
                    {
                        type = reader.Value;
                        property.CellCollectionAccess().a(name).a(this.ReadEmbeddedText(type, property.GetCommentsWriter()));

                        // Returning to the element first makes Skip move past the entire Property
                        // element and not just stop at the attribute.
                        reader.MoveToElement();
                        reader.Skip();
                        return;
                    }
                    throw new XmlException();
                }

                throw new XmlException();
            }
            else
            {
                throw new ArgumentNullException("property");
            }
        }
        else
        {
            throw new ArgumentNullException("reader");
        }
    }

    /// <summary>
    /// Reads a container whose Property children go to ReadNamedValue. Non-element nodes and
    /// children with other names are skipped. The final Read steps past the container's end tag.
    /// </summary>
    private void ReadEntries(XmlReader reader, Worksheet property)
    {
        if (reader != null)
        {
            if (property != null)
            {
                if (reader.LocalName != Module.Decode("", 1))
                {
                    throw new XmlException();
                }

                if (reader.IsEmptyElement)
                {
                    reader.Read();
                    return;
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Skip();
                        continue;
                    }

                    if (reader.LocalName != "Property")
                    {
                        reader.Skip();
                        continue;
                    }

                    ReadNamedValue(reader, property);
                }

                reader.Read();
                return;
            }

            throw new ArgumentNullException("property");
        }

        throw new ArgumentNullException("reader");
    }

    /// <summary>
    /// A style that SeriesStyle.ValuesEqual considers equal to null is rejected. Three optional
    /// integer or boolean attributes set spacing, rotation and enabled state, and then the child
    /// elements are read. The reader ends past the Style end tag.
    /// </summary>
    private void ReadNested(XmlReader reader, SeriesStyle currentStyle, Document2 document)
    {
        int count;
        string elementName;

        if (reader != null)
        {
            if (!SeriesStyle.ValuesEqual(currentStyle, null))
            {
                if (reader.LocalName != "Style")
                {
                    throw new XmlException();
                }

                if (reader.MoveToAttribute("href"))
                {
                    currentStyle.Spacing = XmlConvert.ToInt32(reader.Value);
                }

                if (reader.MoveToAttribute(Module.Decode("", 3)))
                {
                    currentStyle.Rotation = XmlConvert.ToInt32(reader.Value);
                }

                if (reader.MoveToAttribute(Module.Decode("", 3)))
                {
                    currentStyle.IsEnabled = XmlConvert.ToBoolean(reader.Value);
                }

                reader.MoveToElement();
                if (reader.IsEmptyElement)
                {
                    reader.Read();
                    return;
                }

                reader.Read();
                count = 0;
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    switch (elementName = reader.LocalName)
                    {
                        case "Alignment":
                            OwnerKey key;
                            this.ReadAttributes(reader, document, key = new OwnerKey());
                            // The first Alignment child becomes EndCap and the second StartCap. A
                            // third Alignment throws XmlException.
                            switch (count)
                            {
                                case 0:
                                    currentStyle.EndCap = key;
                                    break;
                                case 1:
                                    currentStyle.StartCap = key;
                                    break;
                                default:
                                    throw new XmlException();
                            }
                            count++;
                            break;
                        case "Interior":
                            // The color comes from ReadStyle resolved against the document through
                            // b.
                            currentStyle.FillColor = ReadStyle(reader).b(document);
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                }

                reader.Read();
                return;
            }

            throw new ArgumentNullException("currentStyle");
        }

        throw new ArgumentNullException("reader");
    }
}

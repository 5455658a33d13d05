/*
 * Walks an XmlReader forward through a text-box element and copies what it finds onto an
 * IStyledNode: enablement, alignment and text placement, paragraph mode, runs of text with their
 * font settings, shape fill and line, and text body content. ReadDocumentElement is the entry
 * point and dispatches by local name to ReadRichText, ReadShapeProperties or ReadTextBody.
 * ReadRichText in turn calls the body, list style and paragraph readers, and a paragraph calls the
 * run readers. Most readers start on their own start tag and leave the reader past that element,
 * so the calling loop can go on to the next sibling. Text and formats accumulate in the
 * RichTextDocument from node.Storage(), whose buffer is compacted after all paragraphs are read.
 */
using System;
using System.Drawing;
using System.Xml;

/// <summary>
/// Обеспечивает распознавание разметки в строках.
/// </summary>
internal partial class XmlElementReader
{
    public XmlElementReader()
    {
    }

    /// <summary>
    /// Считывает элемент документа.
    /// </summary>
    internal static void ReadDocumentElement(IStyledNode node, System.Xml.XmlReader reader, XmlDocumentReader documentReader)
    {
        if (node == null) throw new ArgumentNullException(Module.Decode("", 2));
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 2));

        // The first Read moves onto the first node, and the loop stops only when the reader
        // reaches the end of input (NodeType None). It relies on every branch moving the reader
        // forward; a branch that left the reader in place would loop forever.
        reader.Read();

        while (reader.NodeType != XmlNodeType.None)
        {
            // Whitespace, comments, end tags and other non-element nodes are stepped over one node
            // at a time.
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
                continue;
            }

            string name = reader.LocalName;

            if (name == Module.Decode("", 2)) ReadRichText(reader, documentReader, node);
            else if (name == Module.Decode("", 2)) ReadShapeProperties(node, reader, documentReader);
            else if (name == Module.Decode("", 2)) ReadTextBody(node as IDeepCopyable, reader, documentReader);
            else reader.Skip();
        }
    }

    /// <summary>
    /// Считывает тело формата текста.
    /// </summary>
    private static void ReadTextBody(IDeepCopyable body, System.Xml.XmlReader reader, XmlDocumentReader documentReader)
    {
        if (body == null) throw new ArgumentNullException(Module.Decode("", 6));
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 6));
        if (documentReader == null) throw new ArgumentNullException(Module.Decode("", 6));

        // A self-closing body has no children and no end tag, so a single Read moves past it.
        // Entering the loop here would look for an EndElement that never comes.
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

            string name = reader.LocalName;

            if (name == Module.Decode("", 6)) XmlDocumentReader.ReadTextContent(reader, body);
            else reader.Skip();
        }

        // Moves past this element's end tag so the caller continues with the next sibling.
        reader.Read();
    }

    /// <summary>
    /// Считывает заливку и границу фигуры.
    /// </summary>
    private static void ReadShapeProperties(IStyledNode node, System.Xml.XmlReader reader, XmlDocumentReader documentReader)
    {
        reader.Read();
        // The direct cast throws InvalidCastException when the node is not a TextBoxControl, so
        // this branch only suits nodes of that type.
        TextBoxControl control = (TextBoxControl)node;

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;

            if (name == Module.Decode("", 3))
            {
                // The fill is read into the BackColor value obtained from the control's fill host,
                // and ReadRefList is left to consume the element.
                IFillHost fill = control.GetFill() as IFillHost;
                XmlHelper.ReadRefList(reader, documentReader, fill.BackColor());
            }
            else if (name == Module.Decode("", 3))
            {
                ShapeFormat line = control.GetLine();
                // The false argument is passed through to ReadLine unchanged for this shape
                // border.
                ReadLine(reader, line, false, documentReader);
            }
            else reader.Skip();
        }
    }

    /// <summary>
    /// Считывает форматированный текст.
    /// </summary>
    private static void ReadRichText(System.Xml.XmlReader reader, XmlDocumentReader documentReader, IStyledNode node)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 9));
        if (node == null) throw new ArgumentNullException(Module.Decode("", 9));

        // The as cast yields null if storage is not a RichTextDocument. Child readers receive that
        // value as is.
        RichTextDocument text = node.Storage() as RichTextDocument;

        // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" and throws FormatException on
        // any other value.
        if (reader.MoveToAttribute(Module.Decode("", 9)))
        {
            node.SetIsEnabled(XmlConvert.ToBoolean(reader.Value));
        }

        // Read from an attribute position moves to the next node after the start tag, so the loop
        // below begins on the first child.
        reader.Read();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;

            if (name == Module.Decode("", 9)) ReadBodyProperties(reader, text, node);
            else if (name == Module.Decode("", 9)) ReadListStyle(reader, text);
            else if (name == Module.Decode("", 9)) ReadParagraph(reader, node, documentReader);
            else reader.Skip();
        }

        // Compacting happens once, after all paragraphs and runs have been added, and before the
        // end tag is passed.
        text.GetBuffer().Compact();
        reader.Read();
    }

    /// <summary>
    /// Считывает свойства тела текста.
    /// </summary>
    private static void ReadBodyProperties(System.Xml.XmlReader reader, RichTextDocument text, IStyledNode node)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 7));
        if (text == null) throw new ArgumentNullException(Module.Decode("", 7));
        // The name check makes this reader fail fast with XmlException if a caller dispatches it
        // on the wrong element.
        if (reader.LocalName != Module.Decode("", 7)) throw new XmlException(Module.Decode("", 7));

        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            ApplyAlignment(reader.Value, node);
        }

        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            ApplyPattern(reader.Value, node);
        }

        // MoveToElement returns from the attribute to the element itself, so the following Skip
        // passes over the whole element, children included, instead of acting on an attribute
        // node.
        reader.MoveToElement();
        reader.Skip();
    }

    /// <summary>
    /// Пропускает стиль списка.
    /// </summary>
    private static void ReadListStyle(System.Xml.XmlReader reader, RichTextDocument text)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 10));
        if (text == null) throw new ArgumentNullException(Module.Decode("", 10));
        if (reader.LocalName != Module.Decode("", 10)) throw new XmlException(Module.Decode("", 10));

        // The list style content is not read. Skip moves the reader past the whole element so the
        // paragraph loop can continue.
        reader.Skip();
    }

    /// <summary>
    /// Считывает абзац.
    /// </summary>
    private static void ReadParagraph(System.Xml.XmlReader reader, IStyledNode node, XmlDocumentReader documentReader)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 9));
        if (node == null) throw new ArgumentNullException(Module.Decode("", 9));
        if (reader.LocalName != Module.Decode("", 9)) throw new XmlException(Module.Decode("", 9));

        RichTextDocument text = node.Storage() as RichTextDocument;
        string raw = text.RawText();

        // Text that already holds content gets a decoded separator string carrying the format of
        // its last character before the new runs are added. For example, with raw text "ab" the
        // segment at index 1 supplies the format. The first paragraph, read while the text is
        // empty, adds nothing.
        if (!string.IsNullOrEmpty(raw))
        {
            text.Add(Module.Decode("", 9), text.GetSegment(raw.Length - 1));
        }

        reader.Read();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;

            // Children are matched by plain local names, so the namespace prefix of "pPr" and "r"
            // is ignored.
            if (name == "pPr") ReadParagraphProperties(reader, node);
            else if (name == "r") ReadRun(reader, text, documentReader);
            else reader.Skip();
        }

        reader.Read();
    }

    /// <summary>
    /// Считывает свойства абзаца.
    /// </summary>
    private static void ReadParagraphProperties(System.Xml.XmlReader reader, IStyledNode node)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 9));
        if (node == null) throw new ArgumentNullException(Module.Decode("", 9));

        if (reader.MoveToAttribute(Module.Decode("", 9)))
        {
            // The attribute string is mapped through ScaleTextMapper to a LineCap, and that value
            // is then cast to ColumnKind2 for SetMode. An unmapped string therefore depends on
            // what the mapper returns.
            LineCap cap = (LineCap)ScaleTextMapper.Instance.Get(reader.Value);
            node.SetMode((ColumnKind2)cap);
        }

        reader.MoveToElement();
        reader.Skip();
    }

    /// <summary>
    /// Считывает текст.
    /// </summary>
    private static void ReadRun(System.Xml.XmlReader reader, RichTextDocument text, XmlDocumentReader documentReader)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 0));
        if (text == null) throw new ArgumentNullException(Module.Decode("", 0));
        if (reader.LocalName != Module.Decode("", 0)) throw new XmlException(Module.Decode("", 0));

        reader.Read();

        // Both start as null. A run without "rPr" is added with a null format, and a run without
        // "t" gets the default string below.
        string value = null;
        IVisualElement format = null;

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;

            // ReadElementString consumes the "t" element and its end tag, which moves the reader
            // forward as the loop requires.
            if (name == "rPr") format = ReadRunProperties(reader, text, documentReader);
            else if (name == "t") value = reader.ReadElementString();
            else reader.Skip();
        }

        // An empty or missing text value is replaced by a decoded default, so every run adds
        // something to the text.
        if (string.IsNullOrEmpty(value))
        {
            value = Module.Decode("", 0);
        }

        text.Add(value, format);
        reader.Read();
    }

    /// <summary>
    /// Считывает свойства текста.
    /// </summary>
    private static FontItem ReadRunProperties(System.Xml.XmlReader reader, RichTextDocument text, XmlDocumentReader documentReader)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("", 19));
        if (text == null) throw new ArgumentNullException(Module.Decode("", 19));

        Document2 document = text.GetHost();
        // Each run gets a new font based on the document's first font (index 0). The attributes
        // below override only what they name, and everything else is inherited.
        FontItem font = (FontItem)document.AddFont(document.GetFonts().GetItem(0), false);

        if (reader.MoveToAttribute(Module.Decode("", 19)))
        {
            font.Enabled(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 19)))
        {
            font.Selected(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 19)))
        {
            // Hidden is true for any value other than the single decoded one, including an empty
            // value.
            font.Hidden(reader.Value != Module.Decode("", 19));
        }

        if (reader.MoveToAttribute(Module.Decode("", 19)))
        {
            // For example, "1100" gives 1100 / 100 = 11.0 points. A non-numeric value makes
            // int.Parse throw FormatException.
            font.Size(int.Parse(reader.Value) / 100d); //Размер задаётся в сотых долях пункта.
        }

        // Only two recognised values change the underline, to Both2 or Horizontal. Any other value
        // leaves the inherited underline as it is.
        if (reader.MoveToAttribute(Module.Decode("", 19)))
        {
            if (reader.Value == Module.Decode("", 19))
            {
                font.Underline(Direction2.Both2);
            }
            else if (reader.Value == Module.Decode("", 19))
            {
                font.Underline(Direction2.Horizontal);
            }
        }

        reader.MoveToElement();

        // A self-closing property element has no children, and Skip moves past it after
        // MoveToElement has returned from the attributes.
        if (reader.IsEmptyElement)
        {
            reader.Skip();
            return font;
        }

        reader.Read();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;

            if (name == "latin")
            {
                if (reader.MoveToAttribute("typeface"))
                {
                    font.FamilyName(reader.Value);
                    // MoveToElement runs only when the attribute was found. Skip then passes the
                    // whole "latin" element either way.
                    reader.MoveToElement();
                }

                reader.Skip();
            }
            else if (name == "solidFill")
            {
                // The fill colour is read into the font's cache object.
                XmlHelper.ReadRefList(reader, documentReader, font.Cache()); //Заливка.
            }
            else reader.Skip();
        }

        reader.Skip();
        return font;
    }

    /// <summary>
    /// Считывает выравнивание.
    /// </summary>
    private static void ApplyAlignment(string value, IStyledNode node)
    {
        // The registry maps the attribute string to a value that is cast to Alignment5 and then to
        // Precision, which is the type SetFormat takes.
        Alignment5 alignment = (Alignment5)KnownTypeRegistry.Instance.Get(value);
        node.SetFormat((Precision)alignment);
    }

    /// <summary>
    /// Считывает способ размещения текста.
    /// </summary>
    private static void ApplyPattern(string value, IStyledNode node)
    {
        // The placement string is resolved through ArwRegistry, and the result is cast to
        // PatternStyle and then to Pattern for SetSource.
        PatternStyle style = (PatternStyle)ArwRegistry.Instance.Get(value);
        node.SetSource((Pattern)style);
    }
}

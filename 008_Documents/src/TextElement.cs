/*
 * Stores an element's text either as one raw string or, for mixed content, as a child ElementGroup
 * that also holds that text in its original position. ReadXml chooses the form, and Value and Text
 * return the raw string. Setting a value replaces the raw text and drops the group. WriteXml
 * writes the group when present; otherwise it writes the raw text, encoding it with
 * XmlConvert.EncodeName when any code point falls outside the accepted ranges.
 */
using System;
using System.Globalization;
using System.IO;

[System.Diagnostics.DebuggerDisplay("{Text}")]
internal abstract class TextElement : ContainerElement {

    private string rawText;

    protected TextElement() { }

    protected TextElement(string value) {

        rawText = value;
    }

    internal override T Finish<T>(bool isDeep) {

        // SetText goes through SetValueCore, so any child group the base copy carried is dropped
        // and only the text survives.
        T copy = base.Finish<T>(isDeep);
        (copy as TextElement).SetText(this.Text);
        return copy;
    }

    internal virtual ChildElement CreateValue(string value) {

        return null;
    }

    internal override void ReadXml(System.Xml.XmlReader reader, Toggle4 mode) {

        this.ReadAttributes(reader);

        if (!reader.IsEmptyElement) {

            reader.Read();
            // Set to empty rather than null, so an element with only an end tag reads back as
            // empty text rather than unset.
            this.SetRawText(string.Empty);

            int count = 0;
            int textIndex = -1;
            System.Xml.XmlNodeType textType = System.Xml.XmlNodeType.Text;

            if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                while (!reader.EOF) {
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement) {
                        break;
                    }

                    // Only the first text, CDATA or whitespace node becomes RawText; once it is
                    // non-empty, later text is loaded as child nodes. For <a>x<b/>y</a>, x gets
                    // textIndex 0, then <b/> and y are appended and count becomes 2.
                    if (string.IsNullOrEmpty(this.RawText)) {
                        if (reader.NodeType == System.Xml.XmlNodeType.Text || reader.NodeType == System.Xml.XmlNodeType.CDATA || reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace || reader.NodeType == System.Xml.XmlNodeType.Whitespace) {
                            this.SetRawText(reader.Value);
                            textIndex = count;
                            textType = reader.NodeType;
                            reader.Read();
                            continue;
                        }
                    }

                    XmlNode node = this.CreateChildNode(reader);
                    // The loop depends on Load moving the reader past the node; otherwise it would
                    // meet the same node again.
                    node.Load(reader, Toggle4.Default);
                    count++;

                    if (this.GetChild() == null) {
                        this.SetChild(new ElementGroup(this.Prefix, this.ElementName, this.NamespaceUri));
                    }
                    this.GetChild().AppendChild<XmlNode>(node);
                }
            }

            // With child nodes present, the captured text is also inserted into the group at
            // textIndex, so writing the group keeps the source order. With text only, no group
            // exists and RawText alone is written.
            if (count != 0 && textIndex > -1) {

                TextContent content = null;

                switch (textType) {
                    case System.Xml.XmlNodeType.Text:
                        content = TextContent.CreateText(this.RawText);
                        break;
                    case System.Xml.XmlNodeType.CDATA:
                        content = TextContent.CreateCData(this.RawText);
                        break;
                    case System.Xml.XmlNodeType.SignificantWhitespace:
                    case System.Xml.XmlNodeType.Whitespace:
                        content = TextContent.CreateSignificantWhitespace(this.RawText);
                        break;
                }

                this.GetChild().InsertChild<TextContent>(content, textIndex);
            }
        }

        // Moves past the end tag, or past the whole element when it was empty.
        reader.Skip();
        this.SetReadContext(string.Empty);
    }

    public override void Reset() {

        this.SetRawText(null);
    }

    public static bool IsXmlChar(int c) {

        if (c == 9 || c == 10 || c == 13) {
            return true;
        }
        // Accepts tab, line feed, carriage return and the ranges 32 to 55295, 57344 to 65533 and
        // 65536 to 1114111; 55296 to 57343, 65534, 65535 and negatives are rejected.
        if (c >= 32 && c <= 55295) {
            return true;
        }
        if (c >= 57344 && c <= 65533) {
            return true;
        }
        if (c < 65536) {
            return false;
        }
        return c <= 1114111;
    }

    internal override void WriteXml(System.Xml.XmlWriter writer) {

        if (this.GetChild() != null) {
            this.GetChild().WriteXml(writer);
            return;
        }

        bool hasInvalidChars = false;
        // Text is checked one code point at a time, so a valid surrogate pair is read as one
        // character; any invalid character sends the whole string through EncodeName.
        for (int i = 0; i < this.Text.Length; i++) {
            int c = this.Text[i];
            if (IsHighSurrogate(c) && i + 1 < this.Text.Length && IsLowSurrogate(this.Text[i + 1])) {
                // A high surrogate followed by a low one is combined, so 55357 and 56832 give
                // 128512, which passes IsXmlChar; a lone surrogate stays in 55296 to 57343 and
                // fails.
                c = char.ConvertToUtf32(this.Text[i], this.Text[i + 1]);
                i++;
            }
            if (!IsXmlChar(c)) {
                hasInvalidChars = true;
                break;
            }
        }

        if (hasInvalidChars) {
            string encoded = System.Xml.XmlConvert.EncodeName(this.Text);
            writer.WriteString(encoded);
            return;
        }

        writer.WriteString(this.Text);
    }

    internal static bool IsHighSurrogate(int c) {

        return IsInRange(c, 55296, 56319);
    }

    private static bool IsInRange(int value, int min, int max) {

        // Casting to uint makes one comparison cover both bounds: for 55295 against 55296 to
        // 56319, -1 wraps to 4294967295, which exceeds 1023.
        return (uint)(value - min) <= (uint)(max - min);
    }

    internal static bool IsLowSurrogate(int c) {

        return IsInRange(c, 56320, 57343);
    }

    public override bool IsNil { get { return false; } }

    public override string Value {
        get {
            this.EnsureLoaded();
            if (this.RawText != null) {
                return rawText;
            }
            return string.Empty;
        }
    }

    protected override void SetValueCore(string value) {

        this.EnsureLoaded();
        this.SetRawText(value);
        // Clearing the group makes WriteXml and InnerXml use the new raw text.
        base.SetChild(null);
    }

    public override string InnerXml {
        get {
            if (this.GetChild() != null) {
                return this.GetChild().InnerXml;
            }

            // Without a group, InnerXml renders the raw text through WriteXml, so invalid
            // characters come back encoded here too.
            StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            MetadataXmlWriter xmlWriter = new MetadataXmlWriter(stringWriter);
            try {
                this.WriteXml(xmlWriter);
            } finally {
                xmlWriter.Close();
            }
            return stringWriter.ToString();
        }
        set {
            if (!string.IsNullOrEmpty(value)) {
                throw new InvalidOperationException(Messages.InnerXmlNotSupported);
            }
            base.SetChild(null);
        }
    }

    internal string RawText { get { return rawText; } }

    internal void SetRawText(string value) {

        rawText = value;
    }

    public virtual string Text { get { return this.Value; } }

    public virtual void SetText(string value) {

        this.SetValueCore(value);
    }
}

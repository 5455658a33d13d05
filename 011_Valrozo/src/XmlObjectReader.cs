/*
 * Reads one XML element into a PropertyStore taken from the layout. ReadContent handles two
 * optional attributes, then walks the children: a settings element goes to ReadSettings, a source
 * element goes to ReadSourceElement and on through ReadCaptions to ReadCaption, and others are
 * skipped. If ReadSettings returns false the walk stops and the store is not attached; otherwise
 * ResolveOwner adds it to its worksheet's container. Subclasses can change attribute handling,
 * unknown settings children and the final attach through the virtual methods.
 */
using System;
using System.Web;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

internal abstract class XmlObjectReader : XmlElementReaderBase
{
    internal XmlObjectReader()
    {
    }
    /// <summary>
    /// Returns defaultValue for an empty element or empty text. Otherwise
    /// ReadElementContentAsString consumes the element, and bool.Parse throws FormatException for
    /// anything but true or false in any letter case.
    /// </summary>
    private bool ReadFlag(System.Xml.XmlReader reader, bool defaultValue)
    {
        if (reader == null)
            throw new System.ArgumentNullException(Module.Decode("", 0));
        bool result = defaultValue;
        if (!reader.IsEmptyElement)
        {
            string text = reader.ReadElementContentAsString();
            if (text.Length > 0)
            {
                result = bool.Parse(text);
            }
        }
        return result;
    }
    /// <summary>
    /// Returns false, leaving the element unread, when the checked attribute holds the checked
    /// value; ReadContent then ends its loop. Otherwise it reads all children, moves past the
    /// closing tag and returns true.
    /// </summary>
    private bool ReadSettings(System.Xml.XmlReader reader, PropertyStore store)
    {
        if (reader == null)
            throw new System.ArgumentNullException(Module.Decode("", 9));
        if (store == null)
            throw new System.ArgumentNullException(Module.Decode("", 9));
        if (reader.LocalName != Module.Decode("", 9))
            throw new System.Xml.XmlException(Module.Decode("", 9));
        if (reader.MoveToAttribute(Module.Decode("", 9)))
        {
            if (reader.Value == Module.Decode("", 9))
            {
                return false;
            }
        }
        reader.Read();
        // Both flags start as true, so a missing flag element leaves true. Each flag element
        // passes the inverse of ReadFlag: an empty element gives false, and one holding false
        // gives true.
        store.r(true);
        ((ChartLayoutCore)store).l(true);
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                string name = reader.LocalName;
                if ((name == Module.Decode("", 9)))
                {
                    store.r(!this.ReadFlag(reader, true));
                }
                else if ((name == Module.Decode("", 9)))
                {
                    ((ChartLayoutCore)store).l(!this.ReadFlag(reader, true));
                }
                else if ((name == Module.Decode("", 9)))
                {
                    base.ReadBounds(reader, (ChartLayoutCore)store);
                }
                else if ((name == Module.Decode("", 9)))
                {
                    store.SetMode((ColumnKind2)NumberFormat2.a.a(reader.ReadElementContentAsString()));
                }
                else if ((name == Module.Decode("", 9)))
                {
                    store.SetFormat((Precision)ValueKindRegistry.Instance.Get(reader.ReadElementContentAsString()));
                }
                else if ((name == Module.Decode("", 9)))
                {
                    // XmlConvert.ToBoolean accepts only lower-case true and false (or 1 and 0), so
                    // the text is lowered first, turning True into true.
                    store.SetIsEnabled(System.Xml.XmlConvert.ToBoolean(reader.ReadElementContentAsString().ToLower()));
                }
                else
                {
                    // Unknown children go to the virtual SkipElement, whose default discards the
                    // element.
                    this.SkipElement(reader, store);
                }
            }
            reader.Read();
        }
        reader.Read();
        return true;
    }
    /// <summary>
    /// Has no null checks of its own and relies on its caller. For an empty element only the final
    /// Read runs, moving past it.
    /// </summary>
    private void ReadCaptions(System.Xml.XmlReader reader, PropertyStore store)
    {
        if (!reader.IsEmptyElement)
        {
            reader.Read();
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                {
                    reader.Skip();
                    continue;
                }
                string name = reader.LocalName;
                // ReadCaption consumes the whole element, so the loop advances without a separate
                // Read.
                if ((name == Module.Decode("", 19))) this.ReadCaption(reader, store);
                else reader.Skip();
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Only throws when either argument is null; it has no other effect.
    /// </summary>
    private void CheckArguments(System.Xml.XmlReader reader, PropertyStore store)
    {
        if (reader != null)
        {
            if (store == null)
                throw new System.ArgumentNullException(Module.Decode("", 7));
        }
        else
        {
            throw new System.ArgumentNullException(Module.Decode("", 7));
        }
    }
    /// <summary>
    /// Builds a visual element from the store and takes two optional attributes as its title and
    /// weight. It then adds the element's text content, paired with that element, to the store's
    /// storage.
    /// </summary>
    private void ReadCaption(System.Xml.XmlReader reader, PropertyStore store)
    {
        if (reader == null)
            throw new System.ArgumentNullException(Module.Decode("", 14));
        if (store == null)
            throw new System.ArgumentNullException(Module.Decode("", 14));
        IVisualElement element = store.f().di();
        if (reader.MoveToAttribute(Module.Decode("", 14)))
        {
            element.Title(reader.Value);
        }
        if (reader.MoveToAttribute(Module.Decode("", 14)))
        {
            // Parsed as an integer and divided by 20, so 240 becomes 12.0; a non-integer value
            // throws FormatException.
            element.Weight(XmlConvert.ToInt32(reader.Value) / 20d);
        }
        // The reader may still sit on an attribute, and ReadElementContentAsString needs it back
        // on the element.
        reader.MoveToElement();
        var text = reader.ReadElementContentAsString();
        var part = store.Storage();
        _ = part.Name.Length;
        part.Add(text, element);
    }
    internal override bool ReadContent(System.Xml.XmlReader reader, ChartLayoutCore layout, ItemRegistry registry, string path)
    {
        if (reader == null)
            throw new System.ArgumentNullException(Module.Decode("", 10));
        if (layout == null)
            throw new System.ArgumentNullException(Module.Decode("", 10));
        // The store comes from the layout, not the reader. ReadSettings and ResolveOwner later
        // cast it to ChartLayoutCore.
        PropertyStore store = (PropertyStore)(layout.a(((ProxyWrapper)layout).GetTargetProxy(), null, null, false));
        if (reader.MoveToAttribute(Module.Decode("", 10)))
        {
            this.ReadAttributeMap(reader, store);
        }
        // This attribute's presence only triggers the null checks in CheckArguments; its value is
        // not read.
        if (reader.MoveToAttribute(Module.Decode("", 10)))
        {
            this.CheckArguments(reader, store);
        }
        reader.Read();
        bool result = true;
        // Ends at the closing tag or as soon as ReadSettings returns false.
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement && result)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string name = reader.LocalName;
            if ((name == Module.Decode("", 10)))
            {
                result = this.ReadSettings(reader, store);
            }
            else if ((name == Module.Decode("", 10)))
            {
                this.ReadSourceElement(reader, store);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
        // The store is attached only when no settings element returned false.
        if (result)
        {
            ResolveOwner(store);
        }
        return result;
    }
    /// <summary>
    /// Hook for the key/value pairs parsed from the first attribute of the content element; the
    /// default ignores them.
    /// </summary>
    internal virtual void OnAttributeMap(PropertyStore store, System.Collections.Generic.Dictionary<string, string> attributes)
    {
    }
    private void ReadAttributeMap(System.Xml.XmlReader reader, PropertyStore store)
    {
        if (reader == null)
            throw new System.ArgumentNullException(Module.Decode("", 9));
        if (store == null)
            throw new System.ArgumentNullException(Module.Decode("", 9));
        // ReadContent has positioned the reader on the attribute, so Value is that attribute's
        // text, which ParseKeyValues turns into a dictionary.
        string text = reader.Value;
        System.Collections.Generic.Dictionary<string, string> attributes = this.ParseKeyValues(text);
        this.OnAttributeMap(store, attributes);
    }
    private void ReadSourceElement(System.Xml.XmlReader reader, PropertyStore store)
    {
        if (reader != null)
        {
            if (store != null)
            {
                if (reader.LocalName != Module.Decode("", 9))
                {
                    throw new System.Xml.XmlException(Module.Decode("", 9));
                }
                if (reader.MoveToAttribute(Module.Decode("", 9)))
                {
                    string text = reader.Value;
                    System.Collections.Generic.Dictionary<string, string> attributes = this.ParseKeyValues(text);
                    this.ApplySource(store, attributes);
                }
                // Needed because IsEmptyElement reports false while the reader sits on an
                // attribute.
                reader.MoveToElement();
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        if (reader.NodeType != System.Xml.XmlNodeType.Element)
                        {
                            reader.Skip();
                            continue;
                        }
                        string name = reader.LocalName;
                        if ((name == Module.Decode("", 9)))
                        {
                            this.ReadCaptions(reader, store);
                        }
                        else reader.Skip();
                    }
                }
                // Moves past the closing tag of a non-empty element, or past the whole element
                // when it is empty.
                reader.Skip();
            }
            else
            {
                throw new System.ArgumentNullException(Module.Decode("", 9));
            }
        }
        else
        {
            throw new System.ArgumentNullException(Module.Decode("", 9));
        }
    }
    /// <summary>
    /// Leaves the store unchanged when the first key is missing and the second key lacks the
    /// checked value. Otherwise the first key's value picks Pattern.b or Pattern.c, and anything
    /// else, including a missing first key, gives Pattern.d.
    /// </summary>
    private void ApplySource(PropertyStore store, System.Collections.Generic.Dictionary<string, string> attributes)
    {
        if (store != null)
        {
            if (attributes != null)
            {
                string kind, fallback;
                Pattern pattern;
                // TryGetValue sets the out value to null for an absent key, which the test below
                // relies on.
                attributes.TryGetValue(Module.Decode("", 17), out kind);
                attributes.TryGetValue(Module.Decode("", 17), out fallback);
                if (kind == null && (fallback != Module.Decode("", 17)))
                {
                    return;
                }
                if ((kind == Module.Decode("", 17)))
                {
                    pattern = Pattern.b;
                }
                else if ((kind == Module.Decode("", 17)))
                {
                    pattern = Pattern.c;
                }
                else
                {
                    pattern = Pattern.d;
                }
                store.SetSource(pattern);
            }
            else
            {
                throw new System.ArgumentNullException(Module.Decode("", 17));
            }
        }
        else
        {
            throw new System.ArgumentNullException(Module.Decode("", 17));
        }
    }
    internal virtual void SkipElement(System.Xml.XmlReader reader, PropertyStore store)
    {
        reader.Skip();
    }
    /// <summary>
    /// Takes the worksheet from store.e9() and adds the store, cast to ChartLayoutCore, as a child
    /// of the ContainerNode from sheet.gy(). A wrong type at any cast throws InvalidCastException.
    /// </summary>
    internal virtual void ResolveOwner(PropertyStore store)
    {
        if (store == null)
            throw new System.ArgumentNullException(Module.Decode("", 4));
        Worksheet sheet = (Worksheet)store.e9();
        ((ContainerNode)sheet.gy()).AddChild((ChartLayoutCore)store);
    }
}

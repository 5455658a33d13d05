using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

/// <summary>
/// Base of every element of the package XML layer. An element knows its type id, local name and
/// namespace id, holds its known attributes in a slot array laid out by its attribute name table,
/// keeps unknown attributes and namespace declarations aside, and holds its child elements in
/// order. Subclasses give their schema facts by overriding any one of the spellings below; the
/// schema of a class is looked up once and kept.
/// </summary>
internal abstract partial class XmlNode : IEnumerable<XmlNode>
{
    private ChildElement[] attributeSlots;
    private List<ExtraAttribute> extraAttributes;
    private List<KeyValuePair<string, string>> namespaceDeclarations;
    private List<XmlNode> childList;
    private XmlNode parent;
    private string readContext;

    protected XmlNode()
    {
    }

    protected XmlNode(string outerXml)
    {
        if (!string.IsNullOrEmpty(outerXml))
        {
            this.OuterXml = outerXml;
        }
    }

    #region Schema facts, one value under many spellings

    internal virtual int TypeId { get { return this.Schema.TypeId; } }
    internal virtual int ElementId { get { return this.Schema.TypeId; } }
    internal virtual int SortOrder { get { return this.Schema.TypeId; } }
    internal virtual int PropertyId { get { return this.Schema.TypeId; } }
    internal virtual int Id() { return this.Schema.TypeId; }
    internal virtual int Code() { return this.Schema.TypeId; }

    public virtual string ElementName { get { return this.Schema.LocalName; } }
    public virtual string TypeName { get { return this.Schema.LocalName; } }
    public virtual string EffectName { get { return this.Schema.LocalName; } }
    public virtual string XmlName { get { return this.Schema.LocalName; } }
    public virtual string LocalName { get { return this.Schema.LocalName; } }
    public virtual string Name { get { return this.Schema.LocalName; } }
    public virtual string AccentName { get { return this.Schema.LocalName; } }
    public virtual string RowSortMap { get { return this.Schema.LocalName; } }
    public virtual string XmlTagName() { return this.Schema.LocalName; }
    public virtual string Mode() { return this.Schema.LocalName; }

    internal virtual byte NamespaceId { get { return this.Schema.NamespaceId; } }
    internal virtual byte NamespaceIndex { get { return this.Schema.NamespaceId; } }
    internal virtual byte TypeCode { get { return this.Schema.NamespaceId; } }
    internal virtual byte MenuCategory { get { return this.Schema.NamespaceId; } }
    internal virtual byte VariantType { get { return this.Schema.NamespaceId; } }
    internal virtual byte ValueKind { get { return this.Schema.NamespaceId; } }
    internal virtual byte ValueType { get { return this.Schema.NamespaceId; } }
    internal virtual byte Rank { get { return this.Schema.NamespaceId; } }
    internal virtual byte SchemaId() { return this.Schema.NamespaceId; }
    internal virtual byte TypeIndex() { return this.Schema.NamespaceId; }
    internal virtual byte Priority() { return this.Schema.NamespaceId; }

    internal virtual Quadrant2 Namespace { get { return this.Schema.Kind; } }
    internal virtual Quadrant2 SchemaKind { get { return this.Schema.Kind; } }
    internal virtual Quadrant2 DefaultMode { get { return this.Schema.Kind; } }
    internal virtual Quadrant2 Kind { get { return this.Schema.Kind; } }
    internal virtual Quadrant2 ElementKind() { return this.Schema.Kind; }

    internal virtual string[] AttributeNames { get { return this.Schema.AttributeNames; } }
    internal virtual string[] PropertyNames { get { return this.Schema.AttributeNames; } }
    internal virtual string[] FieldNames { get { return this.Schema.AttributeNames; } }
    internal virtual string[] KeyNames { get { return this.Schema.AttributeNames; } }
    internal virtual string[] ColorNames() { return this.Schema.AttributeNames; }

    internal virtual byte[] AttributeFlags { get { return this.Schema.AttributeNamespaces; } }
    internal virtual byte[] PropertyTypes { get { return this.Schema.AttributeNamespaces; } }
    internal virtual byte[] FieldTypes { get { return this.Schema.AttributeNamespaces; } }
    internal virtual byte[] KeyCodes { get { return this.Schema.AttributeNamespaces; } }
    internal virtual byte[] AttributeKinds { get { return this.Schema.AttributeNamespaces; } }
    internal virtual byte[] AttributeTypeCodes() { return this.Schema.AttributeNamespaces; }
    internal virtual byte[] ColorKinds() { return this.Schema.AttributeNamespaces; }

    internal virtual string[] ChildNames { get { return this.Schema.ChildNames; } }
    internal virtual string[] ElementNames { get { return this.Schema.ChildNames; } }
    internal virtual string[] TypeNames { get { return this.Schema.ChildNames; } }
    internal virtual string[] ChildNameList() { return this.Schema.ChildNames; }

    internal virtual byte[] ChildKinds { get { return this.Schema.ChildNamespaces; } }
    internal virtual byte[] ElementKinds { get { return this.Schema.ChildNamespaces; } }
    internal virtual byte[] TypeCodes { get { return this.Schema.ChildNamespaces; } }
    internal virtual byte[] ChildTypeCodes() { return this.Schema.ChildNamespaces; }

    /// <summary>The version checks: an element tells whether it exists in the given file format.</summary>
    internal virtual bool IsValidFor(Options options) { return this.InVersion(options); }
    internal virtual bool HasAccess(Options options) { return this.InVersion(options); }
    internal virtual Boolean SupportsFlags(Options options) { return this.InVersion(options); }
    internal virtual bool HasValidFlags(Options options) { return this.InVersion(options); }
    internal virtual bool IsSupportedIn(Options options) { return this.InVersion(options); }
    internal virtual bool MatchesFlags(Options options) { return this.InVersion(options); }
    internal virtual bool IsFlagSet(Options options) { return this.InVersion(options); }
    internal virtual bool SupportsScope(Options options) { return this.InVersion(options); }
    internal virtual bool IsAvailable(Options options) { return this.InVersion(options); }
    internal virtual bool SupportsVersion(Options options) { return this.InVersion(options); }
    internal virtual bool HasAccessFlags(Options options) { return this.InVersion(options); }
    internal virtual bool CheckFlags(Options options) { return this.InVersion(options); }
    internal virtual bool HasAnyFlag(Options options) { return this.InVersion(options); }
    internal virtual bool HasFlag(Options options) { return this.InVersion(options); }

    /// <summary>The attribute value factories: a typed empty value for a known attribute, else null.</summary>
    internal virtual ChildElement CreateAttributeElement(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement ResolveChild(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement CreateAttribute(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement GetProperty(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement CreateColorChild(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement FindAttribute(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement CreateItem(byte namespaceId, string localName) { return null; }
    internal virtual ChildElement CreateByKeyName(byte namespaceId, string localName) { return null; }

    /// <summary>The child element factories: a typed empty child for a known child, else null.</summary>
    internal virtual XmlNode CreateChild(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode FindChild(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateChildElement(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateNamespacedChild(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateNestedChild(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateElement(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateRow(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateByTypeName(byte namespaceId, string localName) { return null; }
    internal virtual XmlNode CreateHeaderChild(byte namespaceId, string localName) { return null; }

    /// <summary>The copies: a new element of the same class, with the children when deep.</summary>
    public virtual XmlNode CloneNode(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode Clone(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode Duplicate(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode Copy(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode CreateProperties(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode CreateElement(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode Create(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode CloneElement(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode BuildDescriptor(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode CreateItem(bool deep) { return this.DispatchClone(deep); }
    public virtual XmlNode CreateClone(bool deep) { return this.DispatchClone(deep); }

    #endregion

    #region Schema lookup

    private ElementSchema schema;

    internal ElementSchema Schema
    {
        get
        {
            if (this.schema == null)
            {
                this.schema = ElementSchema.Get(this);
            }
            return this.schema;
        }
    }

    /// <summary>
    /// True when any version check that the class overrides accepts the options; a class that
    /// overrides none exists in every version.
    /// </summary>
    private bool InVersion(Options options)
    {
        MethodInfo check = this.Schema.VersionCheck;
        if (check == null)
        {
            return true;
        }
        return (bool)check.Invoke(this, new object[] { options });
    }

    internal bool IsInVersion(Options options)
    {
        return this.InVersion(options);
    }

    /// <summary>
    /// The typed value for an attribute, asked from every factory spelling in turn.
    /// </summary>
    internal virtual ChildElement NewAttributeValue(byte namespaceId, string localName)
    {
        return this.CreateAttributeElement(namespaceId, localName)
            ?? this.ResolveChild(namespaceId, localName)
            ?? this.CreateAttribute(namespaceId, localName)
            ?? this.GetProperty(namespaceId, localName)
            ?? this.CreateColorChild(namespaceId, localName)
            ?? this.FindAttribute(namespaceId, localName)
            ?? this.CreateItem(namespaceId, localName)
            ?? this.CreateByKeyName(namespaceId, localName);
    }

    /// <summary>
    /// The typed child for an element, asked from every factory spelling in turn.
    /// </summary>
    internal virtual XmlNode NewChildElement(byte namespaceId, string localName)
    {
        return this.CreateChild(namespaceId, localName)
            ?? this.FindChild(namespaceId, localName)
            ?? this.CreateChildElement(namespaceId, localName)
            ?? this.CreateNamespacedChild(namespaceId, localName)
            ?? this.CreateNestedChild(namespaceId, localName)
            ?? this.CreateElement(namespaceId, localName)
            ?? this.CreateRow(namespaceId, localName)
            ?? this.CreateByTypeName(namespaceId, localName)
            ?? this.CreateHeaderChild(namespaceId, localName);
    }

    private XmlNode DispatchClone(bool deep)
    {
        MethodInfo clone = this.Schema.CloneMethod;
        if (clone != null)
        {
            return (XmlNode)clone.Invoke(this, new object[] { deep });
        }
        XmlNode copy = (XmlNode)Activator.CreateInstance(this.GetType(), true);
        copy.CopyFrom(this, deep);
        return copy;
    }

    #endregion

    #region Names

    /// <summary>The local name (the callers' spellings).</summary>
    public string ElementLocalName()
    {
        return this.Schema.LocalName;
    }

    public string GetLocalName()
    {
        return this.Schema.LocalName;
    }

    public string GetName()
    {
        return this.Schema.LocalName;
    }

    /// <summary>
    /// True for the few element classes that serve the same content in more than one namespace
    /// (spPr of a chart, a drawing shape or a theme): they stand in their parent's namespace.
    /// </summary>
    internal virtual bool FollowsParentNamespace
    {
        get { return false; }
    }

    /// <summary>The namespace the element stands in: its own, or its parent's (see above).</summary>
    internal byte ContextNamespaceId
    {
        get
        {
            if (this.FollowsParentNamespace && this.parent != null)
            {
                return this.parent.ContextNamespaceId;
            }
            return this.Schema.NamespaceId;
        }
    }

    internal virtual string Prefix
    {
        get { return NamespaceTable.GetPrefix(this.ContextNamespaceId); }
    }

    internal virtual string NamespaceUri
    {
        get { return NamespaceTable.GetUri(this.ContextNamespaceId); }
    }

    #endregion

    #region Attributes

    /// <summary>
    /// The attribute slots, one per entry of the attribute name table, in table order.
    /// </summary>
    internal ChildElement[] AttributeSlots()
    {
        if (this.attributeSlots == null)
        {
            string[] names = this.Schema.AttributeNames;
            this.attributeSlots = new ChildElement[names == null ? 0 : names.Length];
        }
        return this.attributeSlots;
    }

    internal ChildElement[] GetAttributes()
    {
        return this.AttributeSlots();
    }

    internal ChildElement[] GetAttributeValues()
    {
        return this.AttributeSlots();
    }

    internal ChildElement[] Attributes
    {
        get { return this.AttributeSlots(); }
    }

    /// <summary>True when an attribute is set (the converters' spelling of HasAttributes).</summary>
    internal bool c3()
    {
        return this.HasAttributes;
    }

    internal bool HasAttributes
    {
        get
        {
            foreach (ChildElement value in this.AttributeSlots())
            {
                if (value != null)
                {
                    return true;
                }
            }
            return this.extraAttributes != null && this.extraAttributes.Count > 0;
        }
    }

    private int AttributeIndex(byte namespaceId, string localName)
    {
        string[] names = this.Schema.AttributeNames;
        byte[] namespaces = this.Schema.AttributeNamespaces;
        if (names == null)
        {
            return -1;
        }
        for (int i = 0; i < names.Length; i++)
        {
            byte id = namespaces != null && i < namespaces.Length ? namespaces[i] : (byte)0;
            if (id == namespaceId && names[i] == localName)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reads the attributes of the element the reader stands on: namespace declarations are kept,
    /// known attributes fill their slot with a typed value, others are kept as they are.
    /// </summary>
    internal void ReadAttributes(XmlReader reader)
    {
        if (!reader.HasAttributes)
        {
            return;
        }
        while (reader.MoveToNextAttribute())
        {
            if (reader.NamespaceURI == "http://www.w3.org/2000/xmlns/")
            {
                string prefix = reader.Prefix.Length == 0 ? string.Empty : reader.LocalName;
                this.AddNamespaceDeclaration(prefix, reader.Value);
                continue;
            }
            byte namespaceId;
            int index = -1;
            if (NamespaceTable.TryGetId(reader.NamespaceURI, out namespaceId))
            {
                index = this.AttributeIndex(namespaceId, reader.LocalName);
            }
            if (index >= 0)
            {
                ChildElement value = this.NewAttributeValue(namespaceId, reader.LocalName) ?? new StringValue();
                value.SetXmlText(reader.Value);
                this.AttributeSlots()[index] = value;
            }
            else
            {
                this.ExtraAttributes.Add(new ExtraAttribute(reader.Prefix, reader.LocalName, reader.NamespaceURI, reader.Value));
            }
        }
        reader.MoveToElement();
    }

    internal List<ExtraAttribute> ExtraAttributes
    {
        get
        {
            if (this.extraAttributes == null)
            {
                this.extraAttributes = new List<ExtraAttribute>();
            }
            return this.extraAttributes;
        }
    }

    internal IList<KeyValuePair<string, string>> NamespaceDeclarations
    {
        get
        {
            if (this.namespaceDeclarations == null)
            {
                this.namespaceDeclarations = new List<KeyValuePair<string, string>>();
            }
            return this.namespaceDeclarations;
        }
    }

    internal void AddNamespaceDeclaration(string prefix, string uri)
    {
        foreach (KeyValuePair<string, string> declaration in this.NamespaceDeclarations)
        {
            if (declaration.Key == prefix)
            {
                return;
            }
        }
        this.NamespaceDeclarations.Add(new KeyValuePair<string, string>(prefix, uri));
    }

    /// <summary>
    /// Writes the namespace declarations, the filled attribute slots in table order, then the
    /// attributes kept as they were read.
    /// </summary>
    internal virtual void WriteAttributes(XmlWriter writer)
    {
        if (this.namespaceDeclarations != null)
        {
            foreach (KeyValuePair<string, string> declaration in this.namespaceDeclarations)
            {
                if (writer.LookupPrefix(declaration.Value) == declaration.Key)
                {
                    continue;
                }
                if (declaration.Key.Length == 0)
                {
                    writer.WriteAttributeString("xmlns", declaration.Value);
                }
                else
                {
                    writer.WriteAttributeString("xmlns", declaration.Key, "http://www.w3.org/2000/xmlns/", declaration.Value);
                }
            }
        }
        this.WriteCompatibility(writer);
        ChildElement[] slots = this.AttributeSlots();
        string[] names = this.Schema.AttributeNames;
        byte[] namespaces = this.Schema.AttributeNamespaces;
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i] == null)
            {
                continue;
            }
            byte id = namespaces != null && i < namespaces.Length ? namespaces[i] : (byte)0;
            string text = slots[i].ToString() ?? string.Empty;
            if (id == 0)
            {
                writer.WriteAttributeString(names[i], text);
            }
            else
            {
                writer.WriteAttributeString(NamespaceTable.GetPrefix(id), names[i], NamespaceTable.GetUri(id), text);
            }
        }
        if (this.extraAttributes != null)
        {
            foreach (ExtraAttribute attribute in this.extraAttributes)
            {
                if (string.IsNullOrEmpty(attribute.NamespaceUri))
                {
                    writer.WriteAttributeString(attribute.LocalName, attribute.Value);
                }
                else
                {
                    writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceUri, attribute.Value);
                }
            }
        }
    }

    #endregion

    #region Children

    internal XmlNode Parent
    {
        get { return this.parent; }
    }

    /// <summary>The part whose root this element is (set by the part), else null.</summary>
    internal object OwnerPart { get; set; }

    internal List<XmlNode> Children
    {
        get
        {
            if (this.childList == null)
            {
                this.childList = new List<XmlNode>();
            }
            return this.childList;
        }
    }

    /// <summary>The child elements in order (the callers' spellings).</summary>
    public IEnumerable<XmlNode> ChildNodeArray()
    {
        return this.childList == null ? (IEnumerable<XmlNode>)new XmlNode[0] : this.childList.ToArray();
    }

    public IEnumerable<XmlNode> GetChildren()
    {
        return this.ChildNodeArray();
    }

    public IEnumerable<XmlNode> ChildNodes
    {
        get { return this.ChildNodeArray(); }
    }

    public IEnumerable<XmlNode> ChildElements
    {
        get { return this.ChildNodeArray(); }
    }

    public bool HasChildNodes()
    {
        return this.childList != null && this.childList.Count > 0;
    }

    public XmlNode FirstChild()
    {
        return this.HasChildNodes() ? this.childList[0] : null;
    }

    public XmlNode NextSibling()
    {
        if (this.parent == null)
        {
            return null;
        }
        int index = this.parent.childList.IndexOf(this);
        return index + 1 < this.parent.childList.Count ? this.parent.childList[index + 1] : null;
    }

    public IEnumerable<T> Elements<T>() where T : XmlNode
    {
        foreach (XmlNode child in this.ChildNodeArray())
        {
            if (child is T)
            {
                yield return (T)child;
            }
        }
    }

    public T GetFirstChild<T>() where T : XmlNode
    {
        foreach (XmlNode child in this.ChildNodeArray())
        {
            if (child is T)
            {
                return (T)child;
            }
        }
        return null;
    }

    public T AppendChild<T>(T node) where T : XmlNode
    {
        if (node == null)
        {
            return null;
        }
        node.Detach();
        node.parent = this;
        this.Children.Add(node);
        return node;
    }

    public T InsertChild<T>(T node, int index) where T : XmlNode
    {
        if (node == null)
        {
            return null;
        }
        node.Detach();
        node.parent = this;
        this.Children.Insert(Math.Min(Math.Max(index, 0), this.Children.Count), node);
        return node;
    }

    public void Append(params XmlNode[] nodes)
    {
        this.Append((IEnumerable<XmlNode>)nodes);
    }

    public void Append(IEnumerable<XmlNode> nodes)
    {
        if (nodes == null)
        {
            return;
        }
        foreach (XmlNode node in new List<XmlNode>(nodes))
        {
            this.AppendChild(node);
        }
    }

    public void AddChildren(params XmlNode[] nodes)
    {
        this.Append((IEnumerable<XmlNode>)nodes);
    }

    public void AddChildren(IEnumerable<XmlNode> nodes)
    {
        this.Append(nodes);
    }

    public bool RemoveChild(XmlNode node)
    {
        if (node == null || node.parent != this)
        {
            return false;
        }
        node.parent = null;
        return this.childList.Remove(node);
    }

    public void RemoveAllChildren()
    {
        if (this.childList != null)
        {
            foreach (XmlNode child in this.childList)
            {
                child.parent = null;
            }
            this.childList.Clear();
        }
    }

    private void Detach()
    {
        if (this.parent != null)
        {
            this.parent.RemoveChild(this);
        }
    }

    /// <summary>
    /// The place of a child in the child name table, or -1 for a child the table does not name.
    /// </summary>
    internal int ChildIndex(XmlNode child)
    {
        string[] names = this.Schema.ChildNames;
        byte[] namespaces = this.Schema.ChildNamespaces;
        if (names == null || child is TextContent)
        {
            return -1;
        }
        string localName = child.Schema.LocalName;
        byte namespaceId = child.FollowsParentNamespace ? this.ContextNamespaceId : child.Schema.NamespaceId;
        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] == localName && (namespaces == null || i >= namespaces.Length || namespaces[i] == namespaceId))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The child that fills the given place of the child name table, or null.
    /// </summary>
    internal T GetElement<T>(int index) where T : XmlNode
    {
        foreach (XmlNode child in this.ChildNodeArray())
        {
            if (child is T && this.ChildIndex(child) == index)
            {
                return (T)child;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts the child at the given place of the child name table: an earlier child of that place
    /// goes, the new one stands before the first child of a later place. Null only removes.
    /// </summary>
    internal void SetElement<T>(int index, T value) where T : XmlNode
    {
        foreach (XmlNode child in this.ChildNodeArray())
        {
            if (this.ChildIndex(child) == index)
            {
                this.RemoveChild(child);
            }
        }
        if (value == null)
        {
            return;
        }
        if (this.Schema.Kind == Quadrant2.c)
        {
            // A choice holds one child of its table at a time.
            foreach (XmlNode child in this.ChildNodeArray())
            {
                if (this.ChildIndex(child) >= 0)
                {
                    this.RemoveChild(child);
                }
            }
        }
        int position = this.Children.Count;
        for (int i = 0; i < this.Children.Count; i++)
        {
            if (this.ChildIndex(this.Children[i]) > index)
            {
                position = i;
                break;
            }
        }
        this.InsertChild(value, position);
    }

    /// <summary>
    /// Puts a typed child at its place of the child name table, in place of an earlier child of
    /// that place; a child the table does not name is appended.
    /// </summary>
    public void SetChild<T>(T node) where T : XmlNode
    {
        int index = this.ChildIndex(node);
        if (index < 0)
        {
            this.AppendChild(node);
            return;
        }
        this.SetElement(index, node);
    }

    internal T a<T>(byte index) where T : XmlNode
    {
        return this.GetElement<T>(index);
    }

    internal void a<T>(byte index, T value) where T : XmlNode
    {
        this.SetElement<T>(index, value);
    }

    /// <summary>
    /// Builds the node for the child element the reader stands on: the typed child its parent
    /// names, or a group that keeps an unknown element as it is.
    /// </summary>
    internal XmlNode CreateChildNode(XmlReader reader)
    {
        byte namespaceId;
        XmlNode node = null;
        if (NamespaceTable.TryGetId(reader.NamespaceURI, out namespaceId))
        {
            node = this.NewChildElement(namespaceId, reader.LocalName);
        }
        if (node == null)
        {
            node = new ElementGroup(reader.Prefix, reader.LocalName, reader.NamespaceURI);
        }
        return node;
    }

    public IEnumerator<XmlNode> GetEnumerator()
    {
        return this.ChildNodeArray().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    #endregion

    #region Reading

    /// <summary>
    /// Loads the element the reader stands on, with its attributes and children, and leaves the
    /// reader after its end.
    /// </summary>
    public void Load(XmlReader reader, Toggle4 mode)
    {
        if (reader.ReadState == ReadState.Initial)
        {
            reader.Read();
        }
        reader.MoveToContent();
        this.ReadXml(reader, mode);
    }

    public void Load(XmlReader reader)
    {
        this.Load(reader, Toggle4.Default);
    }

    public void Load(Stream stream)
    {
        using (XmlReader reader = XmlReader.Create(stream, NodeReaderSettings()))
        {
            this.Load(reader, Toggle4.Default);
        }
    }

    internal static XmlReaderSettings NodeReaderSettings()
    {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.IgnoreWhitespace = false;
        settings.CloseInput = false;
        return settings;
    }

    /// <summary>
    /// Reads attributes, then the child nodes through the factories; whitespace between elements
    /// is dropped, other text, comments and processing instructions are kept as they are.
    /// </summary>
    internal virtual void ReadXml(XmlReader reader, Toggle4 mode)
    {
        this.ReadAttributes(reader);
        if (reader.IsEmptyElement)
        {
            reader.Skip();
            this.SetReadContext(string.Empty);
            return;
        }
        reader.Read();
        while (!reader.EOF && reader.NodeType != XmlNodeType.EndElement)
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    XmlNode child = this.CreateChildNode(reader);
                    this.AppendChild(child);
                    child.ReadXml(reader, mode);
                    break;
                case XmlNodeType.Text:
                    this.AppendChild(TextContent.CreateText(reader.Value));
                    reader.Read();
                    break;
                case XmlNodeType.CDATA:
                    this.AppendChild(TextContent.CreateCData(reader.Value));
                    reader.Read();
                    break;
                case XmlNodeType.Comment:
                    this.AppendChild(TextContent.CreateComment(reader.Value));
                    reader.Read();
                    break;
                default:
                    reader.Read();
                    break;
            }
        }
        if (reader.NodeType == XmlNodeType.EndElement)
        {
            reader.Read();
        }
        this.SetReadContext(string.Empty);
    }

    internal void SetReadContext(string value)
    {
        this.readContext = value;
    }

    internal string GetReadContext()
    {
        return this.readContext;
    }

    /// <summary>Elements are always read whole, so there is nothing left to load.</summary>
    internal void EnsureLoaded()
    {
    }

    #endregion

    #region Writing

    /// <summary>
    /// Writes the whole element: start tag, attributes, content, end tag.
    /// </summary>
    public virtual void WriteTo(XmlWriter writer)
    {
        string uri = this.NamespaceUri;
        string prefix = string.IsNullOrEmpty(uri) ? string.Empty : (writer.LookupPrefix(uri) ?? this.Prefix);
        writer.WriteStartElement(prefix, this.Schema.LocalName, uri);
        this.WriteAttributes(writer);
        this.WriteXml(writer);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the content: the children, each whole.
    /// </summary>
    internal virtual void WriteXml(XmlWriter writer)
    {
        if (this.childList != null)
        {
            foreach (XmlNode child in this.childList)
            {
                child.WriteTo(writer);
            }
        }
    }

    public virtual string InnerXml
    {
        get
        {
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            using (XmlWriter writer = new MetadataXmlWriter(text))
            {
                this.WriteXml(writer);
            }
            return text.ToString();
        }
        set
        {
            this.RemoveAllChildren();
            if (!string.IsNullOrEmpty(value))
            {
                string uri = this.NamespaceUri;
                string wrapped = "<" + (string.IsNullOrEmpty(this.Prefix) ? "" : this.Prefix + ":") + this.Schema.LocalName
                    + (string.IsNullOrEmpty(uri) ? "" : " xmlns" + (string.IsNullOrEmpty(this.Prefix) ? "" : ":" + this.Prefix) + "=\"" + uri + "\"")
                    + ">" + value + "</" + (string.IsNullOrEmpty(this.Prefix) ? "" : this.Prefix + ":") + this.Schema.LocalName + ">";
                XmlNode holder = (XmlNode)Activator.CreateInstance(this.GetType(), true);
                using (XmlReader reader = XmlReader.Create(new StringReader(wrapped), NodeReaderSettings()))
                {
                    holder.Load(reader, Toggle4.Default);
                }
                foreach (XmlNode child in holder.ChildNodeArray())
                {
                    this.AppendChild(child);
                }
            }
        }
    }

    public string OuterXml
    {
        get
        {
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            using (XmlWriter writer = new MetadataXmlWriter(text))
            {
                this.WriteTo(writer);
            }
            return text.ToString();
        }
        set
        {
            this.RemoveAllChildren();
            this.attributeSlots = null;
            this.extraAttributes = null;
            this.namespaceDeclarations = null;
            using (XmlReader reader = XmlReader.Create(new StringReader(value), NodeReaderSettings()))
            {
                this.Load(reader, Toggle4.Default);
            }
        }
    }

    public virtual string Value
    {
        get
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (XmlNode child in this.ChildNodeArray())
            {
                text.Append(child.Value);
            }
            return text.ToString();
        }
    }

    protected virtual void SetValueCore(string value)
    {
        throw new InvalidOperationException(Messages.NotImplemented);
    }

    /// <summary>True when the element has children (leaf elements override it with false).</summary>
    public virtual bool IsNil
    {
        get { return this.HasChildNodes(); }
    }

    public virtual void Reset()
    {
    }

    #endregion

    #region Copies

    /// <summary>
    /// A new element of type T with this element's attributes, and its children when deep (the
    /// callers' spellings follow).
    /// </summary>
    internal virtual T Finish<T>(bool deep) where T : XmlNode, new()
    {
        T copy = new T();
        copy.CopyFrom(this, deep);
        return copy;
    }

    internal T TypedClone<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    internal T CloneElement<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    internal T CloneAs<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    internal T CopyAs<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    internal T CloneImp<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    internal T CloneImpl<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    internal T CloneTo<T>(bool deep) where T : XmlNode, new()
    {
        return this.Finish<T>(deep);
    }

    private void CopyFrom(XmlNode source, bool deep)
    {
        ChildElement[] from = source.AttributeSlots();
        ChildElement[] to = this.AttributeSlots();
        for (int i = 0; i < from.Length && i < to.Length; i++)
        {
            to[i] = from[i] == null ? null : from[i].CloneValue();
        }
        if (source.extraAttributes != null)
        {
            this.extraAttributes = new List<ExtraAttribute>(source.extraAttributes);
        }
        if (source.namespaceDeclarations != null)
        {
            this.namespaceDeclarations = new List<KeyValuePair<string, string>>(source.namespaceDeclarations);
        }
        if (deep)
        {
            foreach (XmlNode child in source.ChildNodeArray())
            {
                this.AppendChild(child.CloneNode(true));
            }
        }
    }

    #endregion

    public override string ToString()
    {
        return this.OuterXml;
    }
}

/// <summary>
/// An attribute given by prefix, local name, namespace and value: one that no slot of its element
/// names, kept to be written back as it was read, or one set by name.
/// </summary>
internal sealed class ExtraAttribute
{
    public ExtraAttribute(string prefix, string localName, string namespaceUri, string value)
    {
        this.Prefix = prefix;
        this.LocalName = localName;
        this.NamespaceUri = namespaceUri;
        this.Value = value;
    }

    public string Prefix { get; private set; }

    public string LocalName { get; private set; }

    public string NamespaceUri { get; private set; }

    public string Value { get; private set; }
}

/// <summary>
/// The markup compatibility attributes of an element (mc:Ignorable).
/// </summary>
internal sealed class MarkupCompatibilityAttributes
{
    private StringValue ignorable;

    /// <summary>The mc:Ignorable attribute: the prefixes a reader may ignore.</summary>
    public StringValue d()
    {
        return this.ignorable;
    }

    public void d(StringValue value)
    {
        this.ignorable = value;
    }
}

internal abstract partial class XmlNode
{
    private MarkupCompatibilityAttributes compatibility;

    /// <summary>Appends the nodes as children (the callers' short spelling).</summary>
    public void a(params XmlNode[] nodes)
    {
        this.Append((IEnumerable<XmlNode>)nodes);
    }

    /// <summary>Declares a namespace prefix on this element.</summary>
    public void e(string prefix, string uri)
    {
        this.AddNamespaceDeclaration(prefix, uri);
    }

    /// <summary>Sets an attribute by name, in place of one of the same name.</summary>
    public void a(ExtraAttribute attribute)
    {
        this.ExtraAttributes.RemoveAll(item => item.LocalName == attribute.LocalName && item.NamespaceUri == attribute.NamespaceUri);
        this.ExtraAttributes.Add(attribute);
    }

    /// <summary>Sets the markup compatibility attributes.</summary>
    public void c(MarkupCompatibilityAttributes value)
    {
        this.compatibility = value;
    }

    /// <summary>Writes mc:Ignorable when it is set.</summary>
    private void WriteCompatibility(XmlWriter writer)
    {
        if (this.compatibility != null && this.compatibility.d() != null)
        {
            writer.WriteAttributeString("mc", "Ignorable", NamespaceTable.GetUri(31), this.compatibility.d().Text ?? string.Empty);
        }
    }
}

/// <summary>
/// The method spellings of the element properties that some converters call (ChildElements(),
/// LocalName(), Name()…); the properties of XmlNode stay the ones most callers use.
/// </summary>
internal static class NodeSpellings
{
    public static IEnumerable<XmlNode> ChildElements(this XmlNode node)
    {
        return node.ChildElements;
    }

    public static IEnumerable<XmlNode> ChildNodes(this XmlNode node)
    {
        return node.ChildNodes;
    }

    public static IEnumerable<XmlNode> Children(this XmlNode node)
    {
        return node.ChildNodes;
    }

    public static IEnumerable<XmlNode> GetChildNodes(this XmlNode node)
    {
        return node.ChildNodes;
    }

    public static IEnumerable<XmlNode> GetChildElements(this XmlNode node)
    {
        return node.ChildElements;
    }

    /// <summary>The text content (the method spelling of Value).</summary>
    public static string Value(this XmlNode node)
    {
        return node.Value;
    }

    public static bool IsNil(this XmlNode node)
    {
        return node.IsNil;
    }

    public static string LocalName(this XmlNode node)
    {
        return node.LocalName;
    }

    public static string Name(this XmlNode node)
    {
        return node.Name;
    }

    /// <summary>Appends the nodes as children (the spelling of a(params XmlNode[]) in the VML copiers).</summary>
    public static void AppendChildren(this XmlNode node, params XmlNode[] children)
    {
        node.a(children);
    }
}

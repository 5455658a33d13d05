/*
 * Builds and caches, per runtime element type, the schema facts of an XmlNode by reflection. Get
 * checks the cache; on a miss it calls Find once per fact with that fact's spellings and value
 * type, then FindMethod for the version check and clone method, and stores the result. Both
 * searches walk from the node's type towards its bases, stopping before any core type, and take
 * the first match at the lowest level.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The schema facts of one element class (type id, local name, namespace id, attribute and child
/// name tables, composite kind), read once from whichever spelling the class overrides and kept.
/// Element classes name one fact under several spellings; the core classes below only pass the
/// fact on, so the search stops at them; a member of another base that only passes a fact on is
/// marked [SchemaDefault].
/// </summary>
internal sealed class ElementSchema
{
    /// <summary>
    /// Keyed by the node's runtime type; every access goes through lock(cache).
    /// </summary>
    private static readonly Dictionary<Type, ElementSchema> cache = new Dictionary<Type, ElementSchema>();

    /// <summary>
    /// The walk stops at these types and at object, so their own members are never read as schema
    /// facts.
    /// </summary>
    private static readonly HashSet<Type> coreTypes = new HashSet<Type>
    {
        typeof(XmlNode), typeof(CompositeSchemaElement), typeof(ContainerElement), typeof(TextElement),
        typeof(ElementGroup), typeof(TextContent)
    };

    private static readonly string[] typeIdNames = { "TypeId", "ElementId", "SortOrder", "PropertyId", "Id", "Code" };
    private static readonly string[] localNameNames = { "ElementName", "TypeName", "EffectName", "XmlName", "LocalName", "Name", "AccentName", "RowSortMap", "XmlTagName", "Mode" };
    private static readonly string[] namespaceNames = { "NamespaceId", "NamespaceIndex", "TypeCode", "MenuCategory", "VariantType", "ValueKind", "ValueType", "Rank", "SchemaId", "TypeIndex", "Priority", "Category" };
    /// <summary>
    /// Category and Mode also appear in other lists; the required value type (byte, string or
    /// Quadrant2) decides which fact a member answers.
    /// </summary>
    private static readonly string[] kindNames = { "Namespace", "SchemaKind", "DefaultMode", "Kind", "ElementKind", "Category", "Mode" };
    private static readonly string[] attributeNameNames = { "AttributeNames", "PropertyNames", "FieldNames", "KeyNames", "ColorNames" };
    private static readonly string[] attributeNamespaceNames = { "AttributeFlags", "PropertyTypes", "FieldTypes", "KeyCodes", "AttributeKinds", "AttributeTypeCodes", "ColorKinds" };
    private static readonly string[] childNameNames = { "ChildNames", "ElementNames", "TypeNames", "ChildNameList" };
    private static readonly string[] childNamespaceNames = { "ChildKinds", "ElementKinds", "TypeCodes", "ChildTypeCodes" };
    private static readonly string[] versionNames = { "IsValidFor", "HasAccess", "SupportsFlags", "HasValidFlags", "IsSupportedIn", "MatchesFlags", "IsFlagSet", "SupportsScope", "IsAvailable", "SupportsVersion", "HasAccessFlags", "CheckFlags", "HasAnyFlag", "HasFlag" };
    private static readonly string[] cloneNames = { "CloneNode", "Clone", "Duplicate", "Copy", "CreateProperties", "CreateElement", "Create", "CloneElement", "BuildDescriptor", "CreateItem", "CreateClone" };

    public int TypeId;
    public string LocalName;
    public byte NamespaceId;
    public Quadrant2 Kind;
    public string[] AttributeNames;
    public byte[] AttributeNamespaces;
    public string[] ChildNames;
    public byte[] ChildNamespaces;
    public MethodInfo VersionCheck;
    public MethodInfo CloneMethod;

    public static ElementSchema Get(XmlNode node)
    {
        Type type = node.GetType();
        ElementSchema schema;
        // Lookup and store take the lock separately, so two threads missing at once both build a
        // schema and the later store replaces the earlier.
        lock (cache)
        {
            if (cache.TryGetValue(type, out schema))
            {
                return schema;
            }
        }
        // Facts are read from this one node and reused for every later node of the same type.
        schema = new ElementSchema();
        object value;
        if (Find(node, typeIdNames, typeof(int), out value)) schema.TypeId = (int)value;
        if (Find(node, localNameNames, typeof(string), out value)) schema.LocalName = (string)value;
        if (Find(node, namespaceNames, typeof(byte), out value)) schema.NamespaceId = (byte)value;
        if (Find(node, kindNames, typeof(Quadrant2), out value)) schema.Kind = (Quadrant2)value;
        if (Find(node, attributeNameNames, typeof(string[]), out value)) schema.AttributeNames = (string[])value;
        if (Find(node, attributeNamespaceNames, typeof(byte[]), out value)) schema.AttributeNamespaces = (byte[])value;
        if (Find(node, childNameNames, typeof(string[]), out value)) schema.ChildNames = (string[])value;
        if (Find(node, childNamespaceNames, typeof(byte[]), out value)) schema.ChildNamespaces = (byte[])value;
        // A ContainerElement subclass that declares only ChildNames and ChildKinds ends up with
        // them as attribute tables and null child tables; ElementBase2, which declares
        // AttributeNames, is left as found.
        if (schema.AttributeNames == null && node is ContainerElement)
        {
            // Leaf elements have no children, and some name their attribute tables ChildNames/ChildKinds.
            schema.AttributeNames = schema.ChildNames;
            schema.AttributeNamespaces = schema.ChildNamespaces;
            schema.ChildNames = null;
            schema.ChildNamespaces = null;
        }
        // Any instance method from the list that takes one Options argument and returns bool
        // qualifies.
        schema.VersionCheck = FindMethod(type, versionNames, typeof(bool), typeof(Options));
        schema.CloneMethod = FindMethod(type, cloneNames, typeof(XmlNode), typeof(bool));
        // A class with no name spelling gets an empty local name rather than null.
        if (schema.LocalName == null)
        {
            schema.LocalName = string.Empty;
        }
        lock (cache)
        {
            cache[type] = schema;
        }
        return schema;
    }

    private static bool IsCore(Type type)
    {
        return coreTypes.Contains(type) || type == typeof(object);
    }

    /// <summary>
    /// The value of the first spelling that the class or a base below the core declares, as a
    /// property or as a method without arguments of the given type.
    /// </summary>
    private static bool Find(XmlNode node, string[] names, Type valueType, out object value)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // Members are read with DeclaredOnly per level, so a spelling on a derived class wins over
        // one on a base; within a level the names are tried in list order, a property before a
        // method of the same name.
        for (Type type = node.GetType(); type != null && !IsCore(type); type = type.BaseType)
        {
            foreach (string name in names)
            {
                PropertyInfo property = type.GetProperty(name, flags, null, valueType, Type.EmptyTypes, null);
                // A property counts only with the value type, no index parameters, a getter of any
                // visibility and no SchemaDefault mark.
                if (property != null && property.GetGetMethod(true) != null && !property.IsDefined(typeof(SchemaDefaultAttribute), false))
                {
                    value = property.GetValue(node, null);
                    return true;
                }
                MethodInfo method = type.GetMethod(name, flags, null, Type.EmptyTypes, null);
                // A method counts only with no parameters, exactly the value type as return type,
                // and not generic; its value comes from invoking it on the node.
                if (method != null && method.ReturnType == valueType && !method.IsGenericMethod && !method.IsDefined(typeof(SchemaDefaultAttribute), false))
                {
                    value = method.Invoke(node, null);
                    return true;
                }
            }
        }
        // No match leaves the fact at its default in Get.
        value = null;
        return false;
    }

    private static MethodInfo FindMethod(Type start, string[] names, Type returnType, Type argumentType)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type type = start; type != null && !IsCore(type); type = type.BaseType)
        {
            foreach (string name in names)
            {
                MethodInfo method = type.GetMethod(name, flags, null, new Type[] { argumentType }, null);
                // Unlike Find, the return type only has to be assignable to the wanted type, so a
                // CloneNode returning a subclass of XmlNode also counts.
                if (method != null && returnType.IsAssignableFrom(method.ReturnType) && !method.IsGenericMethod && !method.IsDefined(typeof(SchemaDefaultAttribute), false))
                {
                    return method;
                }
            }
        }
        return null;
    }
}

/// <summary>
/// Marks a schema spelling of a base element class that only passes on the fact found elsewhere.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
internal sealed class SchemaDefaultAttribute : Attribute
{
}

/*
 * Holds a loaded flag and separate hashtables of names for types, properties, fields, events,
 * methods, constants and nested types.
 */
using System.Collections;
using System.Xml.Schema;

internal class SymbolTables
{
    internal bool IsLoaded;
    public Hashtable TypeNames;
    internal Hashtable PropertyNames;
    internal Hashtable FieldNames;
    internal Hashtable EventNames;
    public Hashtable MethodNames;
    public Hashtable ConstantNames;
    public Hashtable NestedNames;
}

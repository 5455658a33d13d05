/*
 * Keeps named settings in a collection and creates missing ones on demand from a fixed table of
 * known settings. Every lookup goes through the string indexer. It first rewrites a name through a
 * case-insensitive alias table and then asks the base collection. Only if that returns null does
 * it add a new item built from the matching table entry, with that entry's default value. The many
 * typed get and set methods are thin wrappers over that indexer, so reading a setting that was
 * never set creates it. The static constructor fills both tables once, before any instance or
 * static member is used.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

internal class SettingsStore : NamedItemCollection
{
    /// <summary>
    /// Maps an alias to the name the base collection is searched with; several aliases share one
    /// target, such as Alias-offset and Alias-index both giving Index.
    /// </summary>
    private static Hashtable aliases;
    /// <summary>
    /// Table of SettingEntry items searched front to back, so where a name occurs twice the earlier
    /// entry wins.
    /// </summary>
    private static ArrayList offsets;

    internal SettingsStore()
    {
    }

    static SettingsStore()
    {
        // Names repeat across the BIFF8 and BIFF7 scopes, and ids are unique only within a scope;
        // a lookup by name alone gets the BIFF8 entry, so BIFF version resolves to the BIFF8 entry
        // with id 2 and kind String.
        offsets = new ArrayList()
        {
            new SettingEntry(ColumnKind.BIFF8, 2, "BIFF version", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 3, "BIFF type", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 4, "BIFF creator build", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 5, "BIFF creator version", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 6, "Creator history flags", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 7, "Lowest biff compatibility required", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 8, "File creation date", ChartType.String),
            new SettingEntry(ColumnKind.BIFF8, 9, "First sheet number offset", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF8, 10, "Total unique string count", ChartType.Float),
            new SettingEntry(ColumnKind.BIFF8, 11, "Count of all string", ChartType.Date),
            new SettingEntry(ColumnKind.BIFF8, 12, "Padding Field", ChartType.Date),
            new SettingEntry(ColumnKind.BIFF8, 13, "Unique string character type", ChartType.Date),
            new SettingEntry(ColumnKind.BIFF8, 14, "sheet index", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF8, 15, "last sheet modification date", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF8, 16, "current sheet offset", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF8, 19, "workspace file", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF8, 18, "current sheet", ChartType.String),
            new SettingEntry(ColumnKind.BIFF7, 2, "BIFF version", ChartType.String),
            new SettingEntry(ColumnKind.BIFF7, 3, "BIFF type", ChartType.String),
            new SettingEntry(ColumnKind.BIFF7, 4, "BIFF creator build", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 5, "BIFF creator version", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 6, "Creator history flags", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 7, "Lowest biff compatibility required", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 8, "File creation date", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 9, "First sheet number offset", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 10, "string table offset", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 11, "Binary search offset", ChartType.Boolean),
            new SettingEntry(ColumnKind.BIFF7, 12, "Binary search length", ChartType.Unsigned),
            new SettingEntry(ColumnKind.BIFF7, 13, "font block offset", ChartType.Unsigned),
            new SettingEntry(ColumnKind.BIFF7, 14, "first shared formula offset block offset", ChartType.String),
            new SettingEntry(ColumnKind.BIFF7, 15, "formatCount shared formula offset block count", ChartType.String),
            new SettingEntry(ColumnKind.BIFF7, 16, "current sheet offset", ChartType.Boolean),
            new SettingEntry(ColumnKind.BIFF7, 21, "sheet", ChartType.Int),
            new SettingEntry(ColumnKind.BIFF7, 23, "workspace file", ChartType.Int),
        };

        // Created case-insensitive so that alias-SHEET and Alias-sheet resolve alike.
        aliases = CollectionsUtil.CreateCaseInsensitiveHashtable();
        aliases.Add("Alias", "Name");
        aliases.Add("Alias-max", "MaxOccurs");
        aliases.Add("Alias-min", "MinOccurs");
        aliases.Add("Alias-padding", "Padding");
        aliases.Add("Alias-title", "Title");
        aliases.Add("Alias-offset", "Index");
        aliases.Add("Alias-index", "Index");
        aliases.Add("Alias-bsOffset", "MaxOccurs");
        aliases.Add("Alias-bsLength", "MinOccurs");
        aliases.Add("Alias-fntOffset", "MinOccurs");
        aliases.Add("Alias-shrFmlBlock", "Title");
        aliases.Add("Alias-shrFmlCount", "MinOccurs");
        aliases.Add("Alias-sheet", "current sheet");
    }

    /// <summary>
    /// Returns the stored item for a name or alias, creating it from the table when absent, or null
    /// when neither the collection nor the table knows the name.
    /// </summary>
    internal override NamedItem this[string name]
    {
        get
        {
            // An empty name is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException();
            else
            {
                string tagname = null;
                SettingEntry off = null;
                NamedItem attr = null;

                // Names without an alias pass through unchanged.
                if (aliases.Contains(name))
                    tagname = (string)aliases[name];
                else
                    tagname = name;

                attr = base[tagname];

                // The table fallback matches the name as passed rather than the alias target;
                // Alias-sheet maps to current sheet for the base lookup, but the fallback then
                // looks for a table entry named Alias-sheet.
                if (attr == null)
                {
                    off = locateByName(name);
                    // A new item takes its scope, id and name from the entry and its value from
                    // DefaultValue, so a Binary search length item starts as null and a Total
                    // unique string count item starts as 0.0.
                    if (off != null)
                        attr = Add(off.Scope, off.Id, off.Name, off.DefaultValue(), false);
                }

                return attr;
            }
        }
    }

    /// <summary>
    /// Each accessor below reads or writes one setting through the indexer, so the first read of an
    /// unset setting stores and returns its default; several accessors target the same setting
    /// under different names.
    /// </summary>
    internal string Text11()
    {
        return this["Count of all string"].ToString();
    }

    internal void Text17(string value)
    {
        this["Alias-index"].SetValue(value);
    }

    internal int Number3()
    {
        return this["BIFF type"].AsInt();
    }

    internal void Number18(int value)
    {
        this["current sheet"].SetValue(value);
    }

    /// <summary>
    /// Count of all string is declared with kind Date, so when created here it starts as
    /// DateTime.MinValue before AsInt converts it.
    /// </summary>
    internal int Number11()
    {
        return this["Count of all string"].AsInt();
    }

    internal void Number6(int value)
    {
        this["Creator history flags"].SetValue(value);
    }

    internal int Number9()
    {
        return this["First sheet number offset"].AsInt();
    }

    internal void Number4(int value)
    {
        this["BIFF creator build"].SetValue(value);
    }

    internal string Text13()
    {
        return this["Unique string character type"].ToString();
    }

    internal void Text9(string value)
    {
        this["First sheet number offset"].SetValue(value);
    }

    internal string Text8()
    {
        return this["File creation date"].ToString();
    }

    internal void Text6(string value)
    {
        this["Creator history flags"].SetValue(value);
    }

    internal string Text16()
    {
        return this["current sheet offset"].ToString();
    }

    internal void Text16B(string value)
    {
        this["current sheet offset"].SetValue(value);
    }

    /// <summary>
    /// Alias-index resolves to Index, which has no table entry, so this works only once an item
    /// named Index is already in the collection.
    /// </summary>
    internal DateTime Date17()
    {
        return this["Alias-index"].AsDateTime();
    }

    internal void Date12(DateTime value)
    {
        this["Padding Field"].SetValue(value);
    }

    internal string Text6B()
    {
        return this["Creator history flags"].ToString();
    }

    internal void Text18(string value)
    {
        this["current sheet"].SetValue(value);
    }

    internal DateTime Date4()
    {
        return this["BIFF creator build"].AsDateTime();
    }

    /// <summary>
    /// BIFF type is a String entry in both scopes; this stores a DateTime value in it.
    /// </summary>
    internal void Date3(DateTime value)
    {
        this["BIFF type"].SetValue(value);
    }

    internal string Text2()
    {
        return this["BIFF version"].ToString();
    }

    internal void Text2B(string value)
    {
        this["BIFF version"].SetValue(value);
    }

    internal DateTime Date3B()
    {
        return this["BIFF type"].AsDateTime();
    }

    internal void Date15(DateTime value)
    {
        this["last sheet modification date"].SetValue(value);
    }

    internal int Number15()
    {
        return this["last sheet modification date"].AsInt();
    }

    internal void Number15B(int value)
    {
        this["last sheet modification date"].SetValue(value);
    }

    /// <summary>
    /// Name has no table entry either, so the item must already exist in the collection.
    /// </summary>
    internal string Text1()
    {
        return this["Name"].ToString();
    }

    internal void Text4(string value)
    {
        this["BIFF creator build"].SetValue(value);
    }

    internal string Text6C()
    {
        return this["Creator history flags"].ToString();
    }

    internal void Text13B(string value)
    {
        this["Unique string character type"].SetValue(value);
    }

    /// <summary>
    /// Reads the same Index item that Date17 reads and Text17 writes.
    /// </summary>
    internal int Number17()
    {
        return this["Alias-index"].AsInt();
    }

    /// <summary>
    /// Same write as Number15B and Number15D.
    /// </summary>
    internal void Number15C(int value)
    {
        this["last sheet modification date"].SetValue(value);
    }

    internal int Number19()
    {
        return this["workspace file"].AsInt();
    }

    internal void Number15D(int value)
    {
        this["last sheet modification date"].SetValue(value);
    }

    /// <summary>
    /// Alias resolves to Name, the same item Text1 reads.
    /// </summary>
    internal int Number0()
    {
        return this["Alias"].AsInt();
    }

    internal void Number16(int value)
    {
        this["current sheet offset"].SetValue(value);
    }

    internal int Number9B()
    {
        return this["First sheet number offset"].AsInt();
    }

    internal void Number11B(int value)
    {
        this["Count of all string"].SetValue(value);
    }

    internal string Text13C()
    {
        return this["Unique string character type"].ToString();
    }

    internal void Text4B(string value)
    {
        this["BIFF creator build"].SetValue(value);
    }

    internal string Text5()
    {
        return this["BIFF creator version"].ToString();
    }

    internal void Text4C(string value)
    {
        this["BIFF creator build"].SetValue(value);
    }

    internal string Text1B()
    {
        return this["Name"].ToString();
    }

    internal void Text4D(string value)
    {
        this["BIFF creator build"].SetValue(value);
    }

    /// <summary>
    /// BIFF creator version exists in both scopes; an item created here comes from the BIFF8 entry
    /// of kind String and starts as an empty string.
    /// </summary>
    internal double Ratio5()
    {
        return this["BIFF creator version"].AsDouble();
    }

    internal void Ratio8(double value)
    {
        this["File creation date"].SetValue(value);
    }

    internal int Number16B()
    {
        return this["current sheet offset"].AsInt();
    }

    internal void Number10(int value)
    {
        this["Total unique string count"].SetValue(value);
    }

    internal int Number19B()
    {
        return this["workspace file"].AsInt();
    }

    internal void Number14(int value)
    {
        this["sheet index"].SetValue(value);
    }

    /// <summary>
    /// Reverse lookup from an id and scope to a name, needing both to match; id 19 with BIFF8 and
    /// id 23 with BIFF7 both give workspace file, while an id absent from that scope gives null.
    /// </summary>
    internal static string FindSettingName(int offset, ColumnKind location)
    {
        foreach (SettingEntry off in offsets)
            if ((off.Id == offset && off.Scope == location))
                return off.Name;
        return null;
    }

    /// <summary>
    /// Case-insensitive name search returning the first match or null, used only by the indexer's
    /// fallback.
    /// </summary>
    private static SettingEntry locateByName(string name)
    {
        foreach (SettingEntry off in offsets)
            if (string.Compare(off.Name, name, true) == 0)
                return off;
        return null;
    }
}

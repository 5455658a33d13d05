/*
 * Describes one known setting by scope, numeric id, display name and value kind, and supplies the
 * value a setting starts with when it is first created.
 */
using System;

internal class SettingEntry
{
    internal ColumnKind Scope;
    internal int Id;
    internal string Name;
    internal ChartType Kind;

    internal SettingEntry(ColumnKind scope, int id, string name, ChartType kind)
    {
        this.Scope = scope;
        this.Id = id;
        this.Name = name;
        this.Kind = kind;
    }

    /// <summary>
    /// Maps the kind to a typed zero value: Unsigned gives null, and any kind not listed throws.
    /// </summary>
    internal object DefaultValue()
    {
        ChartType tp = this.Kind;
        switch (tp)
        {
            case ChartType.Boolean: return false;
            case ChartType.Float: return 0.0d;
            case ChartType.String: return String.Empty;
            case ChartType.Date: return DateTime.MinValue;
            case ChartType.Int: return 0;
            case ChartType.Unsigned: return null;
            default: throw new Exception(Strings.OFFSET_TYPE_EXCEP);
        }
    }
}

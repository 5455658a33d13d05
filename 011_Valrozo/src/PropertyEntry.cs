/// <summary>
/// Pairs a property id with an optional name and its value; a null or empty name counts as unnamed.
/// </summary>
internal class PropertyEntry {
    internal int Id;
    internal string Name;
    internal object Value;

    internal PropertyEntry(int id, string name, object value)
    {
        this.Id = id;
        this.Name = name;
        this.Value = value;
    }

    internal bool HasName()
    {
        return !string.IsNullOrEmpty(this.Name);
    }
}

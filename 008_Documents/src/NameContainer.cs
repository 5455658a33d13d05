/// <summary>
/// Holds a single optional name string.
/// </summary>
internal partial class NameContainer
{
    public string Name { get; set; }

    /// <summary>Name under the spelling the anchor reader uses: the chart's relationship id.</summary>
    public string RelationshipId { get { return this.Name; } }
}

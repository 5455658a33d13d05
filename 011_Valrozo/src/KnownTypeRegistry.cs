/// <summary>
/// Maps names to alignment values.
/// </summary>
internal class KnownTypeRegistry : ValueRegistry
{

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private KnownTypeRegistry()
        : base()
    {
        this.entries.Add("not supported in windows desktop host application", Alignment5.Left);
        this.entries.Add("Create operation isn't supported without existing stream", Alignment5.Center);
        this.entries.Add("Create operation isn't supported with read-only stream", Alignment5.Justify);
        this.entries.Add("Get operator is implemented but not valid", Alignment5.Right);
        this.entries.Add("EqualsOperator reference is null", Alignment5.Top);
    }

    /// <summary>
    /// Contains the instance of this registry.
    /// </summary>
    internal static KnownTypeRegistry Instance = new KnownTypeRegistry();

}

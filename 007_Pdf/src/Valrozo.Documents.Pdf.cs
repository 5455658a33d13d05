/// <summary>
/// Two abstract providers store a primary Canvas and, in the derived class, a secondary Brush2, and
/// ResolvePrimary picks the canvas to use. The base falls back to NamedColors.Black when primary is
/// null; the override does so only when secondary is null too. The properties write the fields
/// directly, so later assignments change what ResolvePrimary returns.
/// </summary>
abstract class ProviderBase : ComponentBase
{
    private Canvas primary;
    protected ProviderBase()
    {
    }
    protected ProviderBase(Canvas primary)
        : this()
    {
        this.primary = primary;
    }
    protected virtual Canvas ResolvePrimary()
    {
        // A null primary resolves to a fresh NamedColors.Black on each call; the stored field
        // stays null.
        return this.primary == null ? NamedColors.Black : this.primary;
    }
    public Canvas Primary
    {
        get
        {
            return this.primary;
        }
        set
        {
            this.primary = value;
        }
    }
}

abstract class ExtendedProviderBase : ProviderBase
{
    private Brush2 secondary;
    protected ExtendedProviderBase()
    {
    }
    protected ExtendedProviderBase(Brush2 secondary)
        : this()
    {
        this.secondary = secondary;
    }
    protected ExtendedProviderBase(Canvas primary)
        : base(primary)
    {
    }
    /// <summary>
    /// Chains through this(primary) to base(primary), so both fields are set.
    /// </summary>
    protected ExtendedProviderBase(Canvas primary, Brush2 secondary)
        : this(primary)
    {
        this.secondary = secondary;
    }
    protected override Canvas ResolvePrimary()
    {
        // With a secondary set and no primary, this returns null instead of black.
        if (this.secondary == null && this.Primary == null)
        {
            return NamedColors.Black;
        }
        return this.Primary;
    }
    public Brush2 Secondary
    {
        get
        {
            return this.secondary;
        }
        set
        {
            this.secondary = value;
        }
    }
}

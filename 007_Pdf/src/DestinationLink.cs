/// <summary>
/// A link annotation that may carry a Destination; WriteSubtype lets the base write its entries
/// first, then adds Dest when a destination is set.
/// </summary>
internal class DestinationLink : LinkAnnotation2 {
    /// <summary>
    /// With only bounds, no destination is set, so no Dest entry is written until SetDestination is
    /// called.
    /// </summary>
    public DestinationLink(System.Drawing.RectangleF bounds) : base(bounds) { }
    public DestinationLink(System.Drawing.RectangleF bounds, Destination destination) : base(bounds) {
        if (destination == null) {
            throw new System.ArgumentNullException("destination");
        }
        this.SetDestination(destination);
    }
    protected override void WriteSubtype() {
        base.WriteSubtype();
        if (this.destination != null) {
            this.Dictionary.Set("Dest", this.destination);
        }
    }
    public Destination GetDestination() {
        return this.destination;
    }
    /// <summary>
    /// Null is rejected, so once a destination is set it cannot be cleared.
    /// </summary>
    public void SetDestination(Destination value) {
        if (value == null) {
            throw new System.ArgumentNullException("Destination");
        }
        if (this.destination != value) {
            this.destination = value;
        }
    }
    private Destination destination;
}

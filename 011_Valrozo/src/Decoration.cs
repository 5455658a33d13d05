internal partial class Decoration : ICommentSettings, System.ICloneable {
    private bool visible;
    private BorderStyle owner;
    /// <summary>
    /// MemberwiseClone makes a shallow copy, so any reference-typed field, such as store if
    /// ColorValue is a class, is shared with the original.
    /// </summary>
    public object Clone() {
        return MemberwiseClone();
    }
    public Alignment2 GetMode() {
        // When Kind is anything other than its default, Alignment2.b is returned; otherwise Argb
        // is read back as the mode value.
        if (store.Kind != default(ColorKind)) {
            return Alignment2.b;
        }
        return (Alignment2)store.Argb;
    }
    public void SetMode(Alignment2 value) {
        store.SetIndex(value);
    }
    void ICommentSettings.SetValue(Alignment2 value) {
        this.SetMode(value);
    }
    public ColorValue GetStore() {
        return store;
    }
    public System.Drawing.Color GetTint() {
        // Only a store whose Kind is ColorKind.b yields a colour; any other kind gives
        // Color.Empty.
        if (store.Kind != ColorKind.b) {
            return System.Drawing.Color.Empty;
        }
        return System.Drawing.Color.FromArgb(store.Argb);
    }
    public void SetTint(System.Drawing.Color value) {
        store.SetArgb(value);
    }
    void ICommentSettings.SetTint(System.Drawing.Color value) {
        this.SetTint(value);
    }
    public BorderStyle GetOwner() {
        return owner;
    }
    public void SetOwner(BorderStyle value) {
        owner = value;
    }
    public bool GetVisible() {
        return visible;
    }
    public void SetVisible(bool value) {
        visible = value;
    }
    IContextProvider IContextProvider.GetOwnerProxy() {
        return GetSource();
    }
    IContextProvider IContextProvider.GetTargetProxy() {
        // The explicit cast throws InvalidCastException if GetValue returns an object that does
        // not implement IContextProvider.
        return (IContextProvider)this.GetValue();
    }
    /// <summary>
    /// The mode and tint accessors all use this one value, so both setters write the same state
    /// that both getters read.
    /// </summary>
    private ColorValue store = new ColorValue(Alignment2.b);
}

/// <summary>
/// Holds fifteen independent values (eight nullable flags, six strings and one nullable
/// Direction2), each behind a property whose getter and setter read and write its own field
/// directly. The constructor assigns nothing, so a new instance reports null everywhere, which
/// callers can read as not set rather than as false or empty. No property checks or derives
/// anything, so values are stored exactly as given and any order of calls gives the same result.
/// </summary>
internal class ItemRecord2 {
    /// <summary>
    /// A bool? has three states, so true, false and null stay distinct; an if test needs .Value,
    /// GetValueOrDefault() or a comparison such as == true.
    /// </summary>
    private bool? isActive;
    private bool? isVisible;
    private bool? isLocked;
    private bool? isHidden;
    private bool? isReadOnly;
    private bool? isDefault;
    private bool? isArchived;
    private string title;
    private string description;
    private Direction2? status;
    private string owner;
    private string url;
    private bool? isPublished;
    private string notes;
    private string label;
    public ItemRecord2() {
    }
    public bool? IsActive {
        get {
            return this.isActive;
        }
        set {
            this.isActive = value;
        }
    }
    public bool? IsVisible {
        get {
            return this.isVisible;
        }
        set {
            this.isVisible = value;
        }
    }
    public bool? IsLocked {
        get {
            return this.isLocked;
        }
        set {
            this.isLocked = value;
        }
    }
    public bool? IsHidden {
        get {
            return this.isHidden;
        }
        set {
            this.isHidden = value;
        }
    }
    public bool? IsReadOnly {
        get {
            return this.isReadOnly;
        }
        set {
            this.isReadOnly = value;
        }
    }
    public bool? IsDefault {
        get {
            return this.isDefault;
        }
        set {
            this.isDefault = value;
        }
    }
    public bool? IsArchived {
        get {
            return this.isArchived;
        }
        set {
            this.isArchived = value;
        }
    }
    public string Title {
        get {
            return this.title;
        }
        set {
            this.title = value;
        }
    }
    public string Description {
        get {
            return this.description;
        }
        set {
            this.description = value;
        }
    }
    /// <summary>
    /// Status is the only property that is neither bool? nor string; its null is distinct from
    /// every Direction2 member, including the enum's zero value.
    /// </summary>
    public Direction2? Status {
        get {
            return this.status;
        }
        set {
            this.status = value;
        }
    }
    public string Owner {
        get {
            return this.owner;
        }
        set {
            this.owner = value;
        }
    }
    public string Url {
        get {
            return this.url;
        }
        set {
            this.url = value;
        }
    }
    public bool? IsPublished {
        get {
            return this.isPublished;
        }
        set {
            this.isPublished = value;
        }
    }
    public string Notes {
        get {
            return this.notes;
        }
        set {
            this.notes = value;
        }
    }
    public string Label {
        get {
            return this.label;
        }
        set {
            this.label = value;
        }
    }
}

/// <summary>
/// A line of a legacy drawing (v:line): its attributes, each null until set. The writer reads
/// them by the copier's letters, the reader sets them by name.
/// </summary>
internal class QueryWriter
{
    /// <summary>allowincell.</summary>
    public bool? AutoSave { get; set; }

    public bool? az()
    {
        return this.AutoSave;
    }

    /// <summary>allowoverlap.</summary>
    public bool? ShowGrid { get; set; }

    public bool? ah()
    {
        return this.ShowGrid;
    }

    /// <summary>alt.</summary>
    public string Caption { get; set; }

    public string av()
    {
        return this.Caption;
    }

    /// <summary>bwmode.</summary>
    public Step? Alignment { get; set; }

    public Step? g()
    {
        return this.Alignment;
    }

    /// <summary>borderbottomcolor.</summary>
    public string Prefix { get; set; }

    public string aq()
    {
        return this.Prefix;
    }

    /// <summary>borderleftcolor.</summary>
    public string Suffix { get; set; }

    public string ak()
    {
        return this.Suffix;
    }

    /// <summary>borderrightcolor.</summary>
    public string Format { get; set; }

    public string ai()
    {
        return this.Format;
    }

    /// <summary>bordertopcolor.</summary>
    public string Locale { get; set; }

    public string l()
    {
        return this.Locale;
    }

    /// <summary>bullet.</summary>
    public bool? IsReadOnly { get; set; }

    public bool? u()
    {
        return this.IsReadOnly;
    }

    /// <summary>button.</summary>
    public bool? AllowEdit { get; set; }

    public bool? ao()
    {
        return this.AllowEdit;
    }

    /// <summary>class.</summary>
    public string Theme { get; set; }

    public string y()
    {
        return this.Theme;
    }

    /// <summary>clip.</summary>
    public bool? ShowHeader { get; set; }

    public bool? m()
    {
        return this.ShowHeader;
    }

    /// <summary>cliptowrap.</summary>
    public bool? ShowFooter { get; set; }

    public bool? ae()
    {
        return this.ShowFooter;
    }

    /// <summary>connectortype.</summary>
    public FourStepKind? Direction { get; set; }

    public FourStepKind? au()
    {
        return this.Direction;
    }

    /// <summary>coordorigin.</summary>
    public string Url { get; set; }

    public string al()
    {
        return this.Url;
    }

    /// <summary>coordsize.</summary>
    public string Email { get; set; }

    public string s()
    {
        return this.Email;
    }

    /// <summary>dgmlayout.</summary>
    public long? MaxSize { get; set; }

    public long? ad()
    {
        return this.MaxSize;
    }

    /// <summary>dgmlayoutmru.</summary>
    public long? MinSize { get; set; }

    public long? t()
    {
        return this.MinSize;
    }

    /// <summary>dgmnodekind.</summary>
    public long? Timeout { get; set; }

    public long? aa()
    {
        return this.Timeout;
    }

    /// <summary>doubleclicknotify.</summary>
    public bool? IsCompressed { get; set; }

    public bool? at()
    {
        return this.IsCompressed;
    }

    /// <summary>fillcolor.</summary>
    public string Version { get; set; }

    public string i()
    {
        return this.Version;
    }

    /// <summary>filled.</summary>
    public bool? IsHidden { get; set; }

    public bool? k()
    {
        return this.IsHidden;
    }

    /// <summary>forcedash.</summary>
    public bool? IsPinned { get; set; }

    public bool? d()
    {
        return this.IsPinned;
    }

    /// <summary>gfxdata.</summary>
    public string Name { get; set; }

    public string aw()
    {
        return this.Name;
    }

    /// <summary>hr.</summary>
    public bool? IsSelected { get; set; }

    public bool? r()
    {
        return this.IsSelected;
    }

    /// <summary>hralign.</summary>
    public Mode3d? Kind { get; set; }

    public Mode3d? q()
    {
        return this.Kind;
    }

    /// <summary>hrnoshade.</summary>
    public bool? IsFrozen { get; set; }

    public bool? z()
    {
        return this.IsFrozen;
    }

    /// <summary>hrpct.</summary>
    public float? Opacity { get; set; }

    public float? ac()
    {
        return this.Opacity;
    }

    /// <summary>hrstd.</summary>
    public bool? IsExpanded { get; set; }

    public bool? p()
    {
        return this.IsExpanded;
    }

    /// <summary>href.</summary>
    public string Key { get; set; }

    public string a()
    {
        return this.Key;
    }

    /// <summary>id.</summary>
    public string Token { get; set; }

    public string an()
    {
        return this.Token;
    }

    /// <summary>insetmode.</summary>
    public ToggleState3? Priority { get; set; }

    public ToggleState3? a0()
    {
        return this.Priority;
    }

    /// <summary>insetpen.</summary>
    public bool? IsDirty { get; set; }

    public bool? o()
    {
        return this.IsDirty;
    }

    /// <summary>bwnormal.</summary>
    public Step? Stage { get; set; }

    public Step? b()
    {
        return this.Stage;
    }

    /// <summary>ole.</summary>
    public bool? IsRunning { get; set; }

    public bool? e()
    {
        return this.IsRunning;
    }

    /// <summary>oleicon.</summary>
    public bool? IsQueued { get; set; }

    public bool? ap()
    {
        return this.IsQueued;
    }

    /// <summary>oned.</summary>
    public bool? IsLoaded { get; set; }

    public bool? w()
    {
        return this.IsLoaded;
    }

    /// <summary>spt.</summary>
    public int? RetryCount { get; set; }

    public int? j()
    {
        return this.RetryCount;
    }

    /// <summary>spid.</summary>
    public string Region { get; set; }

    public string ab()
    {
        return this.Region;
    }

    /// <summary>preferrelative.</summary>
    public bool? IsBackground { get; set; }

    public bool? am()
    {
        return this.IsBackground;
    }

    /// <summary>print.</summary>
    public bool? IsTransient { get; set; }

    public bool? v()
    {
        return this.IsTransient;
    }

    /// <summary>bwpure.</summary>
    public Step? Phase { get; set; }

    public Step? h()
    {
        return this.Phase;
    }

    /// <summary>regroupid.</summary>
    public long? Offset { get; set; }

    public long? c()
    {
        return this.Offset;
    }

    /// <summary>strokecolor.</summary>
    public string Subtitle { get; set; }

    public string @as()
    {
        return this.Subtitle;
    }

    /// <summary>stroked.</summary>
    public bool? IsMuted { get; set; }

    public bool? n()
    {
        return this.IsMuted;
    }

    /// <summary>strokeweight.</summary>
    public string Filter { get; set; }

    public string aj()
    {
        return this.Filter;
    }

    /// <summary>style.</summary>
    public string Sort { get; set; }

    public string ax()
    {
        return this.Sort;
    }

    /// <summary>target.</summary>
    public string Group { get; set; }

    public string x()
    {
        return this.Group;
    }

    /// <summary>title.</summary>
    public string Pattern { get; set; }

    public string f()
    {
        return this.Pattern;
    }

    /// <summary>to.</summary>
    public string Tag { get; set; }

    public string af()
    {
        return this.Tag;
    }

    /// <summary>userdrawn.</summary>
    public bool? IsRequired { get; set; }

    public bool? ag()
    {
        return this.IsRequired;
    }

    /// <summary>userhidden.</summary>
    public bool? IsOptional { get; set; }

    public bool? ay()
    {
        return this.IsOptional;
    }

    /// <summary>wrapcoords.</summary>
    public string Hint { get; set; }

    public string ar()
    {
        return this.Hint;
    }
}

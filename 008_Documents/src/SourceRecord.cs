/// <summary>
/// A rounded rectangle of a legacy drawing (v:roundrect): its attributes, each null until set. The accessors
/// carry the copier's letters.
/// </summary>
internal class SourceRecord
{
    private string _id;
    private string _style;
    private string _href;
    private string _target;
    private string _class;
    private string _title;
    private string _alt;
    private string _coordsize;
    private string _wrapcoords;
    private bool? _print;
    private string _spid;
    private bool? _oned;
    private long? _regroupid;
    private bool? _doubleclicknotify;
    private bool? _button;
    private bool? _userhidden;
    private bool? _bullet;
    private bool? _hr;
    private bool? _hrstd;
    private bool? _hrnoshade;
    private float? _hrpct;
    private Mode3d? _hralign;
    private bool? _allowincell;
    private bool? _allowoverlap;
    private bool? _userdrawn;
    private string _bordertopcolor;
    private string _borderleftcolor;
    private string _borderbottomcolor;
    private string _borderrightcolor;
    private long? _dgmlayout;
    private long? _dgmnodekind;
    private long? _dgmlayoutmru;
    private ToggleState3? _insetmode;
    private bool? _filled;
    private string _fillcolor;
    private bool? _stroked;
    private string _strokecolor;
    private string _strokeweight;
    private bool? _insetpen;
    private int? _spt;
    private FourStepKind? _connectortype;
    private Step? _bwmode;
    private Step? _bwpure;
    private Step? _bwnormal;
    private bool? _forcedash;
    private bool? _oleicon;
    private bool? _ole;
    private bool? _preferrelative;
    private bool? _cliptowrap;
    private bool? _clip;
    private string _arcsize;

    /// <summary>id.</summary>
    public string al()
    {
        return this._id;
    }

    public void k(string value)
    {
        this._id = value;
    }

    /// <summary>style.</summary>
    public string av()
    {
        return this._style;
    }

    public void n(string value)
    {
        this._style = value;
    }

    /// <summary>href.</summary>
    public string a()
    {
        return this._href;
    }

    public void r(string value)
    {
        this._href = value;
    }

    /// <summary>target.</summary>
    public string y()
    {
        return this._target;
    }

    public void f(string value)
    {
        this._target = value;
    }

    /// <summary>class.</summary>
    public string ab()
    {
        return this._class;
    }

    public void o(string value)
    {
        this._class = value;
    }

    /// <summary>title.</summary>
    public string aj()
    {
        return this._title;
    }

    public void a(string value)
    {
        this._title = value;
    }

    /// <summary>alt.</summary>
    public string at()
    {
        return this._alt;
    }

    public void c(string value)
    {
        this._alt = value;
    }

    /// <summary>coordsize.</summary>
    public string t()
    {
        return this._coordsize;
    }

    public void q(string value)
    {
        this._coordsize = value;
    }

    /// <summary>wrapcoords.</summary>
    public string ap()
    {
        return this._wrapcoords;
    }

    public void i(string value)
    {
        this._wrapcoords = value;
    }

    /// <summary>print.</summary>
    public bool? w()
    {
        return this._print;
    }

    public void p(bool? value)
    {
        this._print = value;
    }

    /// <summary>spid.</summary>
    public string f()
    {
        return this._spid;
    }

    public void j(string value)
    {
        this._spid = value;
    }

    /// <summary>oned.</summary>
    public bool? x()
    {
        return this._oned;
    }

    public void t(bool? value)
    {
        this._oned = value;
    }

    /// <summary>regroupid.</summary>
    public long? c()
    {
        return this._regroupid;
    }

    public void a(long? value)
    {
        this._regroupid = value;
    }

    /// <summary>doubleclicknotify.</summary>
    public bool? ar()
    {
        return this._doubleclicknotify;
    }

    public void a(bool? value)
    {
        this._doubleclicknotify = value;
    }

    /// <summary>button.</summary>
    public bool? am()
    {
        return this._button;
    }

    public void e(bool? value)
    {
        this._button = value;
    }

    /// <summary>userhidden.</summary>
    public bool? aw()
    {
        return this._userhidden;
    }

    public void l(bool? value)
    {
        this._userhidden = value;
    }

    /// <summary>bullet.</summary>
    public bool? v()
    {
        return this._bullet;
    }

    public void r(bool? value)
    {
        this._bullet = value;
    }

    /// <summary>hr.</summary>
    public bool? s()
    {
        return this._hr;
    }

    public void n(bool? value)
    {
        this._hr = value;
    }

    /// <summary>hrstd.</summary>
    public bool? q()
    {
        return this._hrstd;
    }

    public void d(bool? value)
    {
        this._hrstd = value;
    }

    /// <summary>hrnoshade.</summary>
    public bool? z()
    {
        return this._hrnoshade;
    }

    public void c(bool? value)
    {
        this._hrnoshade = value;
    }

    /// <summary>hrpct.</summary>
    public float? ac()
    {
        return this._hrpct;
    }

    public void a(float? value)
    {
        this._hrpct = value;
    }

    /// <summary>hralign.</summary>
    public Mode3d? r()
    {
        return this._hralign;
    }

    public void a(Mode3d? value)
    {
        this._hralign = value;
    }

    /// <summary>allowincell.</summary>
    public bool? ax()
    {
        return this._allowincell;
    }

    public void h(bool? value)
    {
        this._allowincell = value;
    }

    /// <summary>allowoverlap.</summary>
    public bool? ag()
    {
        return this._allowoverlap;
    }

    public void i(bool? value)
    {
        this._allowoverlap = value;
    }

    /// <summary>userdrawn.</summary>
    public bool? af()
    {
        return this._userdrawn;
    }

    public void u(bool? value)
    {
        this._userdrawn = value;
    }

    /// <summary>bordertopcolor.</summary>
    public string l()
    {
        return this._bordertopcolor;
    }

    public void e(string value)
    {
        this._bordertopcolor = value;
    }

    /// <summary>borderleftcolor.</summary>
    public string ai()
    {
        return this._borderleftcolor;
    }

    public void b(string value)
    {
        this._borderleftcolor = value;
    }

    /// <summary>borderbottomcolor.</summary>
    public string ao()
    {
        return this._borderbottomcolor;
    }

    public void m(string value)
    {
        this._borderbottomcolor = value;
    }

    /// <summary>borderrightcolor.</summary>
    public string ah()
    {
        return this._borderrightcolor;
    }

    public void h(string value)
    {
        this._borderrightcolor = value;
    }

    /// <summary>dgmlayout.</summary>
    public long? ad()
    {
        return this._dgmlayout;
    }

    public void d(long? value)
    {
        this._dgmlayout = value;
    }

    /// <summary>dgmnodekind.</summary>
    public long? aa()
    {
        return this._dgmnodekind;
    }

    public void c(long? value)
    {
        this._dgmnodekind = value;
    }

    /// <summary>dgmlayoutmru.</summary>
    public long? u()
    {
        return this._dgmlayoutmru;
    }

    public void b(long? value)
    {
        this._dgmlayoutmru = value;
    }

    /// <summary>insetmode.</summary>
    public ToggleState3? ay()
    {
        return this._insetmode;
    }

    public void a(ToggleState3? value)
    {
        this._insetmode = value;
    }

    /// <summary>filled.</summary>
    public bool? k()
    {
        return this._filled;
    }

    public void b(bool? value)
    {
        this._filled = value;
    }

    /// <summary>fillcolor.</summary>
    public string i()
    {
        return this._fillcolor;
    }

    public void p(string value)
    {
        this._fillcolor = value;
    }

    /// <summary>stroked.</summary>
    public bool? n()
    {
        return this._stroked;
    }

    public void j(bool? value)
    {
        this._stroked = value;
    }

    /// <summary>strokecolor.</summary>
    public string aq()
    {
        return this._strokecolor;
    }

    public void l(string value)
    {
        this._strokecolor = value;
    }

    /// <summary>strokeweight.</summary>
    public string au()
    {
        return this._strokeweight;
    }

    public void d(string value)
    {
        this._strokeweight = value;
    }

    /// <summary>insetpen.</summary>
    public bool? o()
    {
        return this._insetpen;
    }

    public void q(bool? value)
    {
        this._insetpen = value;
    }

    /// <summary>spt.</summary>
    public int? j()
    {
        return this._spt;
    }

    public void a(int? value)
    {
        this._spt = value;
    }

    /// <summary>connectortype.</summary>
    public FourStepKind? @as()
    {
        return this._connectortype;
    }

    public void a(FourStepKind? value)
    {
        this._connectortype = value;
    }

    /// <summary>bwmode.</summary>
    public Step? g()
    {
        return this._bwmode;
    }

    public void a(Step? value)
    {
        this._bwmode = value;
    }

    /// <summary>bwpure.</summary>
    public Step? h()
    {
        return this._bwpure;
    }

    public void b(Step? value)
    {
        this._bwpure = value;
    }

    /// <summary>bwnormal.</summary>
    public Step? b()
    {
        return this._bwnormal;
    }

    public void c(Step? value)
    {
        this._bwnormal = value;
    }

    /// <summary>forcedash.</summary>
    public bool? d()
    {
        return this._forcedash;
    }

    public void k(bool? value)
    {
        this._forcedash = value;
    }

    /// <summary>oleicon.</summary>
    public bool? an()
    {
        return this._oleicon;
    }

    public void m(bool? value)
    {
        this._oleicon = value;
    }

    /// <summary>ole.</summary>
    public bool? e()
    {
        return this._ole;
    }

    public void s(bool? value)
    {
        this._ole = value;
    }

    /// <summary>preferrelative.</summary>
    public bool? ak()
    {
        return this._preferrelative;
    }

    /// <summary>cliptowrap.</summary>
    public bool? ae()
    {
        return this._cliptowrap;
    }

    public void f(bool? value)
    {
        this._cliptowrap = value;
    }

    /// <summary>clip.</summary>
    public bool? m()
    {
        return this._clip;
    }

    public void g(bool? value)
    {
        this._clip = value;
    }

    /// <summary>arcsize.</summary>
    public string p()
    {
        return this._arcsize;
    }

    public void g(string value)
    {
        this._arcsize = value;
    }

    /// <summary>Sets preferrelative, under the letter of the copier from the element.</summary>
    public void o(bool? value)
    {
        this._preferrelative = value;
    }
}
